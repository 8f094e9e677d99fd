/*
 * Concrete withdrawal-amount button that fills WithdrawBtnBase's hooks. A click selects the amount
 * in Withdraw_mgr, unless ordering is enforced and the manager refuses, in which case a tip is
 * shown. BGFrameSprites uses slot 0 for unselected, 1 for selected and 2 for already withdrawn.
 * NewIconSprites uses slot 0 for not yet withdrawn and 1 for withdrawn. mIsHadWithdraw comes from
 * the withdraw history and also disables the button.
 */
using System;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UniRx;

public class WithdrawBtn : WithdrawBtnBase
{
    public override void SetBtnClick()
    {
        // Short-circuits, so the manager is asked only when IsBanClickByOrder is set.
        if (IsBanClickByOrder && !Withdraw_mgr.Instance.IsCanClick(WithdrawValue))
        {
            TipShow.Instance.Show("请先完成上一档次提现");
        }
        else
        {
            // Subscribers to ChangeVlaue see the new amount. ChangeBtn is set afterwards, and
            // Withdraw_Get later calls ConditionIsComplete on it.
            Withdraw_mgr.Instance.ChangeVlaue.Value = WithdrawValue;
            Withdraw_mgr.Instance.ChangeBtn.Value = this;
        }
    }
    public override void SetBtnInfo()
    {
        // An amount of 0.3 shows as "0.3元".
        ShowText.text = string.Format("{0}元", WithdrawValue);
        UIExtension.HideCanvasGroup(MBGFrameInfo.ChangeIcon);
        CheckIsHadWithdraw();
        NoChangeState();
    }
    public override void ChangeState()
    {
        if (!mIsHadWithdraw)
        {
            UIExtension.ShowCanvasGroup(MBGFrameInfo.ChangeIcon);
            UIExtension.SetImage(MBGFrameInfo.BGFrame, MBGFrameInfo.BGFrameSprites[1]);

            UIExtension.SetImage(MBGFrameInfo.NewIcon, MBGFrameInfo.NewIconSprites[0]);
        }
        else
        {
            UIExtension.HideCanvasGroup(MBGFrameInfo.ChangeIcon);
            UIExtension.SetImage(MBGFrameInfo.BGFrame, MBGFrameInfo.BGFrameSprites[2]);

            UIExtension.SetImage(MBGFrameInfo.NewIcon, MBGFrameInfo.NewIconSprites[1]);
        }
    }
    public override void NoChangeState()
    {
        UIExtension.HideCanvasGroup(MBGFrameInfo.ChangeIcon);
        if (mIsHadWithdraw)
        {
            UIExtension.SetImage(MBGFrameInfo.BGFrame, MBGFrameInfo.BGFrameSprites[2]);
        }
        else
        {
            UIExtension.SetImage(MBGFrameInfo.BGFrame, MBGFrameInfo.BGFrameSprites[0]);
        }
    }
    public override void CheckIsHadWithdraw()
    {
        var _vList = WechatInfo.GetWithdrawHisotryInfo();
        // Contains uses exact float equality, so WithdrawValue must match the stored history entry
        // exactly.
        mIsHadWithdraw = _vList.Contains(WithdrawValue);
        if (mIsHadWithdraw)
        {
            // Nothing here re-enables the button, so once an amount is found in the history it
            // stays locked.
            ClickBtn.interactable = false;
        }
    }

    public override void IsShowConditionArea(bool isshow)
    {
        if (isshow)
        {
            UIExtension.ShowCanvasGroup(ConditionArea);
        }
        else
        {
            UIExtension.HideCanvasGroup(ConditionArea);
        }
    }
    public override void ConditionIsComplete()
    {
        // Writes the result into the manager's shared flag, which Withdraw_Get reads right after
        // calling this.
        var _isComplete = Withdraw_mgr.Instance.ConditionIsComplete(this);
        Withdraw_mgr.Instance.IsCompleteWithdrawCondition = _isComplete;
    }
}
