/*
 * Follows the same daily video sign-in card pattern as Condition3, but counts VideoSignIn_2
 * against a target of 3, with its own day flag VideoSignIn2 and its own ad placement. Unlike
 * Condition3, each UpdateConditionSender emission both redraws and recomputes MIsComplete.
 * Completion therefore follows the shared refresh signal as well as ChangeVlaue.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
public class Condition_05 : ConditionBase
{
    public static readonly int VideoSignIns = 3;
    private void Start()
    {
        SliderInfoText.transform.HideCanvasGroup();
        Withdraw_mgr.Instance.UpdateConditionSender.Subscribe(_ =>
        {
            RefreshUI();
            MIsComplete = IsComplete();
        }).AddTo(this);

        VideobtnSetting();
        Withdraw_mgr.Instance.ChangeVlaue.Subscribe(_ =>
        {
            MIsComplete = IsComplete();
        }).AddTo(this);

    }

    private void RefreshUI()
    {
        InfoText.text = string.Format("累计签到{0}天可提现 0.4 元  <color=#1EFF04>({2}/{3})</color>",
        VideoSignIns, Withdraw_mgr.Instance.ChangeVlaue.Value, GameDataCall.Instance.LocalDataCall.VideoSignIn_2, VideoSignIns);
        // For example, 1 of 3 fills about 0.33, and 3 or more fill the bar.
        SliderValue.fillAmount = GameDataCall.Instance.LocalDataCall.VideoSignIn_2 / VideoSignIns.IntToFloat();
    }

    private void VideobtnSetting()
    {
        VideoBtn.onClick.AddListener(() =>
        {
            AudioMgr.Instnace.PlayButton();
            if (GameDataCall.Instance.DayDataCall.VideoSignIn2)
            {
                TipShow.Instance.Show("今日已经签到");
                return;
            }


            GameAdControl.Instance.ShowRwAd("tx_qd_four_video", () =>
            {
                MainGameMgr.Instance.mMainGame.AddLookVideos();
                // Setting the day flag first makes any later tap stop at the check above;
                // MIsComplete is not updated here, only by the subscriptions and
                // UpdateConditionData.
                GameDataCall.Instance.DayDataCall.VideoSignIn2 = true;
                GameDataCall.Instance.LocalDataCall.VideoSignIn_2 += 1;
                RefreshUI();
            }, null, null);
        });
    }

    public override void UpdateConditionData()
    {
        MIsComplete = IsComplete();
    }

    public static bool IsComplete()
    {
        return GameDataCall.Instance.LocalDataCall.VideoSignIn_2 >= VideoSignIns;
    }
}
