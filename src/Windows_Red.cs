/*
 * Panel wrapper around the WindowsRed component on the same object. Entering refreshes its UI. The
 * message ad is shown on enter and on resume, and hidden on pause and exit, so it shows only while
 * this panel is on top.
 */
using UnityEngine;

public class Windows_Red : BasePanel
{
    private WindowsRed mPanel;
    protected override void MAwake()
    {
        base.MAwake();
        mPanel = this.GetComponent<WindowsRed>();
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
