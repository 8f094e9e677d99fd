/*
 * Shows a condition to reach plant level 10 by comparing GameData.BotanyUnlockLv with BotanyLv.
 * Start applies the same percentage-text toggle as Awake. Each botany merge-data update then
 * redraws the card and recomputes MIsComplete, while a ChangeVlaue emission recomputes MIsComplete
 * alone.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
public class Condition_03 : ConditionBase
{

    public static readonly int BotanyLv = 10;
    public static readonly int BotanyTargetMergets = 10;

    private void Start()
    {
        SliderInfoText.transform.HideCanvasGroup();
        // SliderValueText may be left unset, as in Awake.
        if (SliderValueText != null && this.IsShowSliderValueText)
        {
            SliderValueText.transform.ShowCanvasGroup();
        }
        else if (SliderValueText != null)
        {
            SliderValueText.transform.HideCanvasGroup();
        }
        GameData.Instance.UpdateBotanyMergeDataSender.Subscribe(_ =>
        {
            RefreshUI();
            MIsComplete = IsComplete();
        }).AddTo(this);

        Withdraw_mgr.Instance.ChangeVlaue.Subscribe(_ =>
        {
            MIsComplete = IsComplete();
        }).AddTo(this);
    }

    private void RefreshUI()
    {

        var curMergelv = GameData.Instance.BotanyUnlockLv;
        // The target and the shown level are both BotanyLv; for example, unlock level 4 shows
        // (4/10) and fills 0.4.
        var mTargetMergelv = BotanyLv;
        var mTargetLv = BotanyLv;
        InfoText.text = string.Format("合成{0}级植物  <color=#1EFF04>({1}/{2})</color>", mTargetLv, curMergelv, mTargetMergelv);
        SliderValue.fillAmount = curMergelv / mTargetMergelv.IntToFloat();
    }

    public static bool IsComplete()
    {
        // Reaching level 10 exactly already counts as complete.
        return GameData.Instance.BotanyUnlockLv >= BotanyLv;
    }
}
