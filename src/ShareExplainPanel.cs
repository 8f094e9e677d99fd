/*
 * Explanation panel whose close button calls UIPanelManager.PopPanel. It shows a message ad on
 * enter and resume and hides it on pause and exit, so the ad appears only while this panel is
 * active.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShareExplainPanel : BasePanel
{
    [Header("关闭按钮")]
    public Button CloseBtn;
    private void Start()
    {
        CloseBtn.onClick.AddListener(() =>
        {
            AudioMgr.Instnace.PlayButton();
            UIPanelManager.Instance.PopPanel();
        });
    }
    public override void OnEnter()
    {
        base.OnEnter();
        GameAdControl.Instance.ShowMessageAd("msg");
    }
    public override void OnPause()
    {
        base.OnPause();
        GameAdControl.Instance.HideMessageAd();
    }
    public override void OnSume()
    {
        base.OnSume();
        GameAdControl.Instance.ShowMessageAd("msg");
    }
    public override void OnExit()
    {
        base.OnExit();
        GameAdControl.Instance.HideMessageAd();
    }
}
