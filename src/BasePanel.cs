using DG.Tweening;
using UnityEngine;

/// <summary>
/// 面板基类：由UIPanelManager驱动生命周期(进入、暂停、恢复、退出)，显示/隐藏通过面板上的CanvasGroup
/// </summary>
public class BasePanel : MonoBehaviour
{
    [Header("面板内容")]
    public Transform Main;

    private void Awake()
    {
        MAwake();
    }

    /// <summary>
    /// The panel starts hidden; OnEnter shows it.
    /// </summary>
    protected virtual void MAwake()
    {
        HidePanel();
    }

    /// <summary>
    /// Pushed: the panel shows and its content pops in from a smaller scale.
    /// </summary>
    public virtual void OnEnter()
    {
        ShowPanel();
        if (Main != null)
        {
            Main.localScale = new Vector3(0.8f, 0.8f, 0.8f);
            Main.DOScale(Vector3.one, 0.2f).SetEase(Ease.OutBack);
        }
    }

    /// <summary>
    /// Covered by another panel: still visible, no longer clickable.
    /// </summary>
    public virtual void OnPause()
    {
        GetCanvasGroup().blocksRaycasts = false;
    }

    /// <summary>
    /// On top again: visible and clickable.
    /// </summary>
    public virtual void OnSume()
    {
        ShowPanel();
    }

    /// <summary>
    /// Popped: the panel is hidden, deactivated at once and destroyed at the end of the frame.
    /// UIPanelManager only reuses a panel that is still active, so a panel that overrides this
    /// and only hides itself is shown again on its next push.
    /// </summary>
    public virtual void OnExit()
    {
        HidePanel();
        gameObject.SetActive(false);
        Destroy(gameObject);
    }

    public void ShowPanel()
    {
        transform.ShowCanvasGroup();
    }

    public void HidePanel()
    {
        transform.HideCanvasGroup();
    }

    private CanvasGroup GetCanvasGroup()
    {
        CanvasGroup canvasGroup = GetComponent<CanvasGroup>();
        if (canvasGroup == null)
        {
            canvasGroup = gameObject.AddComponent<CanvasGroup>();
        }
        return canvasGroup;
    }
}
