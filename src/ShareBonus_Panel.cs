/*
 * Panel whose only behavior is closing: the close button plays the click sound and pops the top
 * panel off UIPanelManager.
 */
using UnityEngine;
using UnityEngine.UI;
using UniRx;

public class ShareBonus_Panel : MonoBehaviour
{
    [Header("关闭按钮")]
    public Button Closebtn;

    private void Start()
    {
        Closebtn.onClick.AddListener(CloseBtnLogic);
    }


    public virtual void CloseBtnLogic()
    {
        AudioMgr.Instnace.PlayButton();
        UIPanelManager.Instance.PopPanel();
    }
}
