/*
 * Lifecycle wrapper for the win screen. On enter it fills Win_Panel on the same object and shows
 * the message ad. It hides the ad on pause or exit and shows it again on resume.
 */
using UnityEngine;

public class WinPanel : BasePanel
{
    private Win_Panel mPanel;

    protected override void MAwake()
    {
        base.MAwake();
        mPanel = GetComponent<Win_Panel>();
    }

    public override void OnEnter()
    {
        base.OnEnter();
        mPanel.SetInfo();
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
