/*
 * Base for UI panels. Show activates the GameObject and logs its name, Hide deactivates it, and
 * Refresh is an overridable hook.
 */
using UnityEngine;

/// <summary>
/// UI界面基类
/// </summary>
public class UIBase : MonoBehaviour
{
    public UIType type;

    public virtual void Show()
    {
        this.gameObject.SetActive(true);
        Debug.Log("Show"+name);
    }

    public virtual void Refresh()
    {

    }
    public virtual void Hide()
    {
        this.gameObject.SetActive(false);
    }

}
