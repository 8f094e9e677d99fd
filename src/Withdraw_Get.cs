/*
 * Handles the final withdraw button. It checks the selected amount in Withdraw_mgr against the
 * balance and the selected button's condition, converts the amount to coins, and calls
 * WechatInfo.Withdraw. On success it raises CheckState so all amount buttons redraw, records the
 * amount in local history, clears the selection to 0 and shows a tip. On failure it only shows a
 * tip.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using DG.Tweening;
using LitJson;
public class Withdraw_Get : MonoBehaviour
{
    public Button WithdrawBtn;

    void Start()
    {
        WithdrawBtn.onClick.AddListener(WithdrawLogic);

        Withdraw_mgr.Instance.ChangeVlaue.Subscribe(value => 
        {
            WithdrawState(value);
        });
    }
    private void WithdrawState(float changeValue)
    {
    }

    private void WithdrawLogic()
    {
        AudioMgr.Instnace.PlayButton();

        // Compares the selected amount with the balance in GameRedVolume_RMB.
        if (Withdraw_mgr.Instance.ChangeVlaue.Value > GameData.Instance.GameRedVolume_RMB.Value)
        {
            TipShow.Instance.Show("余额不足");
            return;
        }

        // Writes the manager's IsCompleteWithdrawCondition, so it must run before that flag is
        // read on the next line.
        Withdraw_mgr.Instance.ChangeBtn.Value.ConditionIsComplete();
        if (!Withdraw_mgr.Instance.IsCompleteWithdrawCondition)
        {
            TipShow.Instance.Show("完成条件后可提现");
            return;
        }

        // The int cast drops any fraction of the product.
        int _coinValue = (int)(Withdraw_mgr.Instance.ChangeVlaue.Value * GameData.GameVolumeRotaio);

        WithdrawBtn.interactable = false;
        // Re-enables the button after two seconds, whether or not the withdrawal callback has
        // returned.
        Observable.Timer(TimeSpan.FromSeconds(2)).Subscribe(_ =>
        {
            WithdrawBtn.interactable = true;
        });

        WechatInfo.Withdraw(_coinValue, (isSuccess) =>
        {
            if (isSuccess)
            {
                Withdraw_mgr.Instance.CheckState.Value += 1;
                //次数统计
                var _changeValue = Withdraw_mgr.Instance.ChangeVlaue.Value;
                // Float Equals matches only the identical value, so amounts other than these three
                // literals record no count.
                if (_changeValue.Equals(0.3f))
                {
                    UmengDisMgr.Instance.CountOnPeoples("0.3_cash", GameData.Instance.GameTargetLevel.ToString());
                }
                else if (_changeValue.Equals(0.4f))
                {
                    UmengDisMgr.Instance.CountOnPeoples("0.4_cash", GameData.Instance.GameTargetLevel.ToString());
                }
                else if (_changeValue.Equals(0.5f))
                {
                    UmengDisMgr.Instance.CountOnPeoples("0.5_cash", GameData.Instance.GameTargetLevel.ToString());
                }
                // The amount is recorded before ChangeVlaue is reset, because the reset overwrites
                // it. Setting 0 deselects every amount button through their subscriptions.
                WechatInfo.AddLocalWithdrawHistory(Withdraw_mgr.Instance.ChangeVlaue.Value);
                Withdraw_mgr.Instance.ChangeVlaue.Value = 0;
                TipShow.Instance.Show("提现成功");
            }
            else
            {
                TipShow.Instance.Show("提现失败");
            }
        });
    }
}
