/*
 * Runs a panel that grants timed automatic merging. The free button and the rewarded-video button
 * both lead to a confirmation tip, and the tip's callback either extends or starts the AutoMerge
 * countdown by 180 seconds. A subscription on the main game's free-use counter decides which of
 * the two buttons is visible. A second subscription on the remaining-time value redraws the bar
 * and label, but only while IsShowPanel has flagged the panel as showing. Start registers the
 * click listeners, and every subscription is tied to this component's lifetime through AddTo.
 */
using System;
using DG.Tweening;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class Game_AutoMergeBase : MonoBehaviour
{
    [System.Serializable]
    public class BaseTrans
    {
        [Header("设定满进度为几分钟")] public int AllMinutes;
        public Button CloseBtn;
        public Button FreeBtn;
        public Button VideoBtn;

        public Image SliderValue;
        public Text SliderInfo;
    }

    [Header("基础组件")] public BaseTrans MBaseTrans;

    /// <summary>
    /// Gates live slider updates: it stays false until IsShowPanel(true), so remaining-time changes
    /// that arrive while the panel is hidden are dropped.
    /// </summary>
    private bool mIsShowingPanel = false;

    private float AllSeconds;

    public virtual void Start()
    {
        // Inspector minutes converted to seconds, e.g. AllMinutes 3 gives 180.
        AllSeconds = MBaseTrans.AllMinutes * 60;
        MBaseTrans.CloseBtn.onClick.AddListener(ClosebtnLogic);
        MBaseTrans.FreeBtn.onClick.AddListener(FreeBtnLogic);
        MBaseTrans.VideoBtn.onClick.AddListener(VideobtnLogic);

        // Resets the bar to empty and starts the remaining-time subscription before the button
        // visibility is wired.
        SetUIData();

        MainGameMgr.Instance.mMainGame.GameAutoMerFreeRemain.Subscribe(value =>
        {
            // The free and video buttons swap: the free button shows while at least one free use
            // remains, and the video button shows at zero or below.
            if (value > 0)
            {
                MBaseTrans.FreeBtn.transform.ShowCanvasGroup();
                MBaseTrans.VideoBtn.transform.HideCanvasGroup();
            }
            else
            {
                MBaseTrans.FreeBtn.transform.HideCanvasGroup();
                MBaseTrans.VideoBtn.transform.ShowCanvasGroup();
            }
        }).AddTo(this);
    }

    public virtual void SetUIData()
    {
        InitSliderInfo();
        MainGameMgr.Instance.mMainGame.GameAutoMergeInfo.Subscribe(value =>
        {
            // Dropped ticks are not lost for display, because IsShowPanel redraws from the current
            // Value when the panel is shown again.
            if (!mIsShowingPanel)
                return;
            UpdateSlider(value);
        }).AddTo(this);
    }

    void InitSliderInfo()
    {
        MBaseTrans.SliderInfo.text = "00:00";
        MBaseTrans.SliderValue.fillAmount = 0;
    }

    public virtual void FreeBtnLogic()
    {
        AudioMgr.Instnace.PlayButton();
        // Spends one free use before granting; when the count drops to zero, the subscription in
        // Start swaps in the video button.
        MainGameMgr.Instance.mMainGame.AddAutomergeFreeRemains(-1);
       
        GetReward();
    }

    public virtual void VideobtnLogic()
    {
        AudioMgr.Instnace.PlayButton();
        // Both analytics counters are keyed by the target level and are sent before the ad is
        // requested, so they count attempts whether or not the ad completes.
        UmengDisMgr.Instance.CountOnPeoples("auto_composep",GameData.Instance.GameTargetLevel.ToString());
        UmengDisMgr.Instance.CountOnNumber("auto_composeu", GameData.Instance.GameTargetLevel.ToString());
        // The reward is granted only inside the completion callback handed to ShowRwAd.
        GameAdControl.Instance.ShowRwAd("zdhc_video", (() =>
        {
           
            MainGameMgr.Instance.mMainGame.AddLookVideos();
            GetReward();
        }));
    }

    void GetReward()
    {
        // The tip text says 3 minutes, which matches the 60 * 3 seconds applied below; keep the
        // two in step.
        Windows_InfoTipBase.SetAutomergeInfo(string.Format("自动合成 x{0}分钟", 3), (callback =>
        {
            // If auto-merge is already running, 180 seconds are added to the live countdown;
            // otherwise the countdown is activated fresh with 180 seconds. Either way, the tip is
            // popped afterwards.
            if (MainGameMgr.Instance.mMainGame.GameAutoMergeIsOpen.Value)
            {
                Tool.Utils.CountDown.CountDownMgr.Instance.mCountDown.AddTime(
                    Tool.Utils.CountDown.CountDownType.AutoMerge, 60 * 3);
            }
            else
            {
                Tool.Utils.CountDown.CountDownMgr.Instance.mCountDown.Active(
                    Tool.Utils.CountDown.CountDownType.AutoMerge, 60 * 3);
            }
            UIPanelManager.Instance.PopPanel();
        }));
        UIPanelManager.Instance.PushPanel(PanelType.Windows_InfoTip);
    }

    public virtual void ClosebtnLogic()
    {
        AudioMgr.Instnace.PlayButton();
        UIPanelManager.Instance.PopPanel();
    }

    public void IsShowPanel(bool isShow)
    {
        mIsShowingPanel = isShow;
        // Redraws immediately from the current value on both show and hide, so the bar never
        // starts out stale.
        UpdateSlider(MainGameMgr.Instance.mMainGame.GameAutoMergeInfo.Value);
    }

    public void UpdateUI()
    {
        // The guide hand appears only when no free uses remain, pointing the player at the video
        // path; it is looked up by path on every call.
        if (MainGameMgr.Instance.mMainGame.GameAutoMerFreeRemain.Value < 1)
        {
            transform.Find("Main/GuideHander").GetComponent<HanderListenClick>().ShowThis();
        }
        else
        {
            transform.Find("Main/GuideHander").HideCanvasGroup();
        }
    }

    void UpdateSlider(int value)
    {
        MBaseTrans.SliderInfo.text = value.Second_TransFrom_Math();
        // Fill is measured against a fixed 180-second span, e.g. 90 seconds left gives 0.5; Unity
        // clamps fillAmount to 0..1, so anything over 180 shows a full bar.
        MBaseTrans.SliderValue.fillAmount = value / 180f;
    }
}
