/*
 * Withdraw panel whose lifecycle overrides never call base. At awake it starts hidden and fits its
 * layout. Entering shows it, bumps the withdraw condition counter, logs a count event and pauses
 * both auto-merge and plant attacks. Only exit lifts those pauses; pause and resume just hide and
 * show the panel.
 */
using UnityEngine;

public class WithdrawPanel : BasePanel
{
    [Header("UI适配对象")]
    public GameObject[] FitObjs;

    protected override void MAwake()
    {
        UIExtension.HideCanvasGroup(this.transform);
        MainGameMgr.Instance.mMainGame.UIFit(RedFit.Defalut, FitObjs);
    }

    public override void OnEnter()
    {
        ShowPanel();
        // Adding 1 changes the reactive value, so its subscribers are notified on each entry.
        Withdraw_mgr.Instance.UpdateConditionSender.Value += 1;
        UmengDisMgr.Instance.CountOnNumber("withdraw", null);
        MainGameMgr.Instance.mMainGame.IsPauseAutoMerge = true;
        GameBotanyContral.Instance.BotanyIsAllowAttack = false;
    }

    public override void OnPause()
    {
        HidePanel();
    }

    public override void OnSume()
    {
        ShowPanel();
    }

    public override void OnExit()
    {
        HidePanel();
        MainGameMgr.Instance.mMainGame.IsPauseAutoMerge = false;
        GameBotanyContral.Instance.BotanyIsAllowAttack = true;
    }




}
