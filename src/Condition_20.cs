/*
 * Runs a two-stage withdraw card: 12 daily video sign-ins, then 500 completed levels. Values from
 * GameVideoSignInValue and GameCompleteLevelValue trigger RefreshUI. The first sign-in value of 12
 * or more latches mIsOpenCondition2, which moves the card to the level stage with the withdraw
 * button visible. The video button's listener is swapped between an ad-watching handler and an
 * already-signed handler by today's VideoSignIn flag. The withdraw button only shows a tip, and
 * each ChangeVlaue emission writes false to MIsComplete.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UniRx;

public class Condition_20 : ConditionBase
{
    [Header("已完成")]
    public Transform HadGetBtn;
    private int mSignInTarget = 12;
    private int mCompleteLevelTarget = 500;
    /// <summary>
    /// This class only ever sets it to true, so once the sign-in stage is passed the card stays on
    /// the level stage.
    /// </summary>
    bool mIsOpenCondition2 = false;
    private void Start()
    {

        GameData.Instance.GameVideoSignInValue.Subscribe(value =>
        {
            if (value >= mSignInTarget)
            {
                mIsOpenCondition2 = true;
            }
            RefreshUI();
        }).AddTo(this);
        GameData.Instance.GameCompleteLevelValue.Subscribe(value =>
        {
            RefreshUI();
        }).AddTo(this);

        VideoBtnSetting();
        WithdrawBtnSetting();
        Withdraw_mgr.Instance.ChangeVlaue.Subscribe(_ =>
        {
            this.MIsComplete = false;
        }).AddTo(this);
    }

    private void RefreshUI()
    {
        if (!mIsOpenCondition2)
        {
            var signInCount = GameData.Instance.GameVideoSignInValue.Value;
            SliderInfoText.text = string.Format("({0}/{1})",
               signInCount.ToString(), mSignInTarget.ToString());
            // The float target keeps the ratio fractional; for example, 6 of 12 fills 0.5.
            SliderValue.fillAmount = signInCount / (mSignInTarget * 1.0f);
            InfoText.text = "累计签到12天可提现20元";

            this.WithdrawBtn.transform.HideCanvasGroup();
            VideoBtn.transform.ShowCanvasGroup();
            // Once today's sign-in is done, the completed marker replaces the video button.
            if (GameDataCall.Instance.DayDataCall.VideoSignIn)
            {
                HadGetBtn.ShowCanvasGroup();
                VideoBtn.transform.HideCanvasGroup();
            }
            else
            {
                HadGetBtn.HideCanvasGroup();
                VideoBtn.transform.ShowCanvasGroup();
            }

        }
        else
        {
            InfoText.text = "累计闯关500关可提现20元";
            var curCompleteLevel = GameData.Instance.GameCompleteLevelValue.Value;//已闯关数
            SliderInfoText.text = string.Format("({0}/{1})",
                            curCompleteLevel.ToString(), mCompleteLevelTarget);
            SliderValue.fillAmount = curCompleteLevel / mCompleteLevelTarget.IntToFloat();

            this.VideoBtn.transform.HideCanvasGroup();
            this.WithdrawBtn.transform.ShowCanvasGroup();
        }


    }

    private void VideoBtnSetting()
    {
        // Clearing first keeps repeated setups from stacking handlers; the handler is picked once
        // from today's flag and later swapped by HadVideoSignIn.
        VideoBtn.onClick.RemoveAllListeners();
        if (GameDataCall.Instance.DayDataCall.VideoSignIn)
        {
            VideoBtn.onClick.AddListener(() =>
            {
                AudioMgr.Instnace.PlayButton();
                HadVideoSignIn(true);
            });
        }
        else
        {
            VideoBtn.onClick.AddListener(() =>
            {
                AudioMgr.Instnace.PlayButton();
                //用户提现时，派发视频签到广告点击
                UmengDisMgr.Instance.CountOnPeoples("withdraw_video20", null);
                GameAdControl.Instance.ShowRwAd("tx_qd_video", () =>
                {
                    MainGameMgr.Instance.mMainGame.AddLookVideos();
                    HadVideoSignIn(false);
                });
            });
        }
    }

    private void HadVideoSignIn(bool isSignIn)
    {
        if (isSignIn)
        {
            TipShow.Instance.Show("今日已经签到");
            return;
        }

        // Counts the sign-in, then rebinds the button so further taps only reach the early return
        // above; this method does not call RefreshUI itself.
        GameDataCall.Instance.DayDataCall.VideoSignIn = true;
        GameData.Instance.GameVideoSignIn += 1;
        VideoBtn.onClick.RemoveAllListeners();
        VideoBtn.onClick.AddListener(() =>
        {
            AudioMgr.Instnace.PlayButton();
            HadVideoSignIn(true);
        });
    }

    private void WithdrawBtnSetting()
    {
        WithdrawBtn.onClick.AddListener(() =>
        {
            AudioMgr.Instnace.PlayButton();
            TipShow.Instance.Show("完成条件后可提现");
        });
    }

}
