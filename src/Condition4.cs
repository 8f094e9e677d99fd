/*
 * Shows a two-stage withdraw condition: first 30 daily video sign-ins counted in VideoSignIn_4,
 * then 500 completed levels from GameCompleteLevelValue. RefreshUI picks the stage from
 * IsCompleteCondition1 each time it runs, so reaching 30 sign-ins switches the card to level
 * progress and hides the video button. Redraws come from UpdateConditionSender and from the ad
 * reward callback. Each ChangeVlaue emission writes false to MIsComplete.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
public class Condition4 : ConditionBase
{
    public static readonly int VideoSignTarget = 30;
    public static readonly int CompleteTargetLevel = 500;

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
            this.MIsComplete = false;
        }).AddTo(this);
    }

    private void RefreshUI()
    {
        // The stage is re-evaluated on every redraw rather than cached, so the card switches on
        // the first redraw after the 30th sign-in.
        if (!IsCompleteCondition1())
        {
            InfoText.text = string.Format("累计签到{0}天可提现 10 元  <color=#1EFF04>({2}/{3})</color>",
                VideoSignTarget, Withdraw_mgr.Instance.ChangeVlaue.Value, GameDataCall.Instance.LocalDataCall.VideoSignIn_4, VideoSignTarget);
            SliderValue.fillAmount = GameDataCall.Instance.LocalDataCall.VideoSignIn_4 / VideoSignTarget.IntToFloat();
            this.VideoBtn.transform.ShowCanvasGroup();
        }
        else
        {
            InfoText.text = string.Format("累计通关{0}关可提现 10 元  <color=#1EFF04>({2}/{3})</color>", 
            CompleteTargetLevel, Withdraw_mgr.Instance.ChangeVlaue.Value, GameData.Instance.GameCompleteLevelValue.Value,CompleteTargetLevel);
            // For example, 125 levels of 500 fill a quarter of the bar.
            SliderValue.fillAmount = GameData.Instance.GameCompleteLevelValue.Value / CompleteTargetLevel.IntToFloat();
            this.VideoBtn.transform.HideCanvasGroup();
        }
    }

    private void VideobtnSetting()
    {
        VideoBtn.onClick.AddListener(() =>
        {
            AudioMgr.Instnace.PlayButton();

            if (GameDataCall.Instance.DayDataCall.VideoSignIn4)
            {
                TipShow.Instance.Show("今日已经签到");
                return;
            }

            GameAdControl.Instance.ShowRwAd("提现4", () =>
            {
                MainGameMgr.Instance.mMainGame.AddLookVideos();
                // The flag is set before the count rises and the redraw follows, so the 30th
                // sign-in's own redraw already lands in the level stage.
                GameDataCall.Instance.DayDataCall.VideoSignIn4 = true;
                GameDataCall.Instance.LocalDataCall.VideoSignIn_4 += 1;
                RefreshUI();
            }, null, null);
        });
    }

    public static bool IsCompleteCondition1()
    {
        return GameDataCall.Instance.LocalDataCall.VideoSignIn_4 >= VideoSignTarget;
    }
}
