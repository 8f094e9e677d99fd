/*
 * Panel wrapper for the BotanyUnlock_3 component on the same object. Entering refreshes that
 * component's UI. The message ad is shown while this panel is on top and hidden on pause or exit,
 * then shown again on resume.
 */
using UnityEngine;

public class Windows_3_botanyunlock : BasePanel
{
    private BotanyUnlock_3 mPanel;

    protected override void MAwake()
    {
        base.MAwake();
        mPanel = this.GetComponent<BotanyUnlock_3>();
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
