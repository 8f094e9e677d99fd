/*
 * Refreshes the RedWindowsTowBase on its own GameObject when the panel is entered. It also keeps a
 * message ad visible only while this panel is active: the ad is shown on enter and resume and
 * hidden on pause and exit.
 */
using UnityEngine;

public class RedPanel : BasePanel
{
    RedWindowsTowBase mpanel;
    protected override void MAwake()
    {
        base.MAwake();
        mpanel = GetComponent<RedWindowsTowBase>();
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
