/*
 * Forwards the panel stack lifecycle to a Game_FirePowerBase on the same GameObject. Entering or
 * resuming shows it along with the message ad, and pausing or exiting hides both. Only entering
 * also refreshes its UI.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
///  消防技能等级PanelBase
/// </summary>
public class Game_FirePowerPanel : BasePanel
{
    private Game_FirePowerBase mPanel;

    protected override void MAwake()
    {
        base.MAwake();
        // Fetched once in MAwake and used by every override without a null check, so the component
        // must sit on this GameObject.
        mPanel = GetComponent<Game_FirePowerBase>();
    }

    public override void OnEnter()
    {
        base.OnEnter();
        mPanel.IsShowPanel(true);
        mPanel.UpdateUI();
        GameAdControl.Instance.ShowMessageAd("msg");
    }

    public override void OnPause()
    {
        base.OnPause();
        mPanel.IsShowPanel(false);
        GameAdControl.Instance.HideMessageAd();
    }

    public override void OnSume()
    {
        base.OnSume();
        mPanel.IsShowPanel(true);
        GameAdControl.Instance.ShowMessageAd("msg");
    }

    public override void OnExit()
    {
        base.OnExit();
        mPanel.IsShowPanel(false);
        GameAdControl.Instance.HideMessageAd();
    }
}
