/*
 * On each entry, logs two analytics counts keyed by the current target level and adds no other
 * behaviour.
 */
using DG.Tweening;

/// <summary>
/// 自动合成引导Panel
/// </summary>
public class Guidepanel_automerge_Freame : BasePanel
{
    public override void OnEnter()
    {
        base.OnEnter();
        UmengDisMgr.Instance.CountOnPeoples("passive_autop", GameData.Instance.GameTargetLevel.ToString());
        UmengDisMgr.Instance.CountOnNumber("passive_autou", GameData.Instance.GameTargetLevel.ToString());
    }
}
