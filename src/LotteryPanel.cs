/*
 * Refreshes the Lottery_panelBase on the same GameObject each time the panel enters the stack;
 * pause, resume and exit only call the base versions.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
///  抽奖界面PanelBase
/// </summary>
public class LotteryPanel : BasePanel
{
    private Lottery_panelBase mpanel;

    protected override void MAwake()
    {
        base.MAwake();

        // Used in OnEnter without a null check, so it must be on this GameObject.
        mpanel = GetComponent<Lottery_panelBase>();
    }

    public override void OnEnter()
    {
        base.OnEnter();
        mpanel.UpdateUI();
    }

    public override void OnPause()
    {
        base.OnPause();
    }

    public override void OnSume()
    {
        base.OnSume();
    }

    public override void OnExit()
    {
        base.OnExit();
    }
}
