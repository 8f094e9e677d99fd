/*
 * Panel wrapper that refreshes the Windows_FreeUpgradebase view on entry. It keeps the message ad
 * visible only while the panel is active: the ad is hidden on pause and exit and shown again on
 * resume.
 */
using UnityEngine;

public class Windows_FreeUpgrade : BasePanel
{
    private Windows_FreeUpgradebase mpanel;

    protected override void MAwake()
    {
        base.MAwake();
        mpanel = this.GetComponent<Windows_FreeUpgradebase>();
    }

    public override void OnEnter()
    {
        base.OnEnter();
        mpanel.UpdateUI();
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
