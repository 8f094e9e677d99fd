/*
 * Refreshes the MergeReward_Panel_Base on the same GameObject on every entry; the component is
 * fetched once in MAwake.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// MergeRewardPanelPanel
/// </summary>
public class MergeRewardPanel : BasePanel
{
    private MergeReward_Panel_Base mPanel;

    protected override void MAwake()
    {
        base.MAwake();
        mPanel = GetComponent<MergeReward_Panel_Base>();
    }

    public override void OnEnter()
    {
        base.OnEnter();
        mPanel.UpdateUI();
    }
}
