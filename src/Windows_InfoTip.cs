using UnityEngine;

/// <summary>
/// Panel lifecycle wrapper: the banner ad is shown while this tip is on top and hidden when it is
/// paused or exits.
/// </summary>
public class Windows_InfoTip : BasePanel
{
    private Windows_InfoTipBase mPanel;


    protected override void MAwake()
    {
        base.MAwake();
        mPanel = this.GetComponent<Windows_InfoTipBase>();
    }

    public override void OnEnter()
    {
        base.OnEnter();
        mPanel.UpdateUI();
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
