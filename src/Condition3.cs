/*
 * Drives a withdraw-condition card that counts daily video sign-ins in VideoSignIn_3 toward a
 * target of 5. A tap on the video button, when today's flag is unset, plays a rewarded ad. The
 * ad's callback sets the flag, adds one sign-in and redraws the card. UpdateConditionSender only
 * redraws, while MIsComplete is recomputed when ChangeVlaue emits or UpdateConditionData is
 * called.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UniRx;

public class Condition3 : ConditionBase
{
    /// <summary>
    /// Sign-ins required, used for the text, the bar ratio and IsComplete alike.
    /// </summary>
    public static readonly int VideoSignTarget = 5;

    private void Start()
    {
        SliderInfoText.transform.HideCanvasGroup();

        Withdraw_mgr.Instance.UpdateConditionSender.Subscribe(_ =>
        {
            RefreshUI();
        }).AddTo(this);

        VideobtnSetting();
        Withdraw_mgr.Instance.ChangeVlaue.Subscribe(_ =>
        {
            MIsComplete = IsComplete();
        }).AddTo(this);
    }

    private void RefreshUI()
    {
        InfoText.text = string.Format("累计签到{0}天可提现 0.5 元  <color=#1EFF04>({2}/{3})</color>",
        VideoSignTarget, Withdraw_mgr.Instance.ChangeVlaue.Value, GameDataCall.Instance.LocalDataCall.VideoSignIn_3, VideoSignTarget);
        // For example, 2 sign-ins give a 0.4 fill; counts past 5 give more than 1, which Unity
        // clamps to a full bar.
        SliderValue.fillAmount = GameDataCall.Instance.LocalDataCall.VideoSignIn_3 / VideoSignTarget.IntToFloat();
    }

    private void VideobtnSetting()
    {
        VideoBtn.onClick.AddListener(() =>
        {
            AudioMgr.Instnace.PlayButton();

            if (GameDataCall.Instance.DayDataCall.VideoSignIn3)
            {
                TipShow.Instance.Show("今日已经签到");
                return;
            }


            GameAdControl.Instance.ShowRwAd("tx_qd_five_video", () =>
            {
                MainGameMgr.Instance.mMainGame.AddLookVideos();
                // The flag is set before the count rises, so any later tap stops at the check
                // above without showing an ad.
                GameDataCall.Instance.DayDataCall.VideoSignIn3 = true;
                GameDataCall.Instance.LocalDataCall.VideoSignIn_3 += 1;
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
        return GameDataCall.Instance.LocalDataCall.VideoSignIn_3 >= VideoSignTarget;
    }
}
