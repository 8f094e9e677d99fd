/*
 * Panel that is hidden through its canvas group and fitted during MAwake. Entering shows it,
 * reports an analytics event, pauses auto merge and stops plant attacks, and exiting hides it and
 * undoes both. Pause and resume do nothing, so auto merge and attacks stay off while other panels
 * cover it.
 */
using UnityEngine;

public class ShareBonusPanel : BasePanel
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
        UmengDisMgr.Instance.CountOnNumber("divident", null);
        MainGameMgr.Instance.mMainGame.IsPauseAutoMerge = true;
        GameBotanyContral.Instance.BotanyIsAllowAttack = false;
    }

    public override void OnPause()
    {

    }

    public override void OnSume()
    {

    }

    public override void OnExit()
    {
        HidePanel();
        MainGameMgr.Instance.mMainGame.IsPauseAutoMerge = false;
        GameBotanyContral.Instance.BotanyIsAllowAttack = true;
    }
}
