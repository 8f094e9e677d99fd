/*
 * Panel wrapper for Windows_GetBotany_Base. On entry it refreshes that view, which reads whatever
 * the static setup last stored. The message ad is shown on enter and resume and hidden on pause
 * and exit.
 */
using UnityEngine;

public class Windows_panel_GetBotany : BasePanel
{
    private Windows_GetBotany_Base mPanel;
    protected override void MAwake()
    {
        base.MAwake();
        mPanel = this.GetComponent<Windows_GetBotany_Base>();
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
