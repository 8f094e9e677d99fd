/*
 * Runs the panel for a one-minute "ten times firepower" boost, following the same flow as the
 * auto-merge panel. A free use or a completed rewarded video opens a confirmation tip, and the
 * tip's callback extends the running AttackFull countdown by 60 seconds or starts it. Three
 * subscriptions on the main game's reactive values drive the UI: one swaps free and video buttons
 * by free uses left, one enables the video button by the daily video allowance and writes the
 * count on it, and one redraws the progress bar. The bar subscription only redraws while
 * IsShowPanel has flagged the panel as showing.
 */
using System;
using DG.Tweening;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class Game_FirePowerBase : MonoBehaviour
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
    /// Stays false until IsShowPanel(true); while false, remaining-time updates are ignored.
    /// </summary>
    private bool mIsShowingPanel = false;

    private float AllSeconds;

    public virtual void Start()
    {
        // Inspector minutes converted to seconds, e.g. AllMinutes 1 gives 60.
        AllSeconds = MBaseTrans.AllMinutes * 60;
        MBaseTrans.CloseBtn.onClick.AddListener(ClosebtnLogic);
        MBaseTrans.FreeBtn.onClick.AddListener(GetFreeBtnLogic);
        MBaseTrans.VideoBtn.onClick.AddListener(VideoBtnLogic);

        SetUIData();

        MainGameMgr.Instance.mMainGame.GameAttackFreeRemain.Subscribe(value =>
        {
            // The free button shows while free uses remain; otherwise the video button shows in
            // its place.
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

        MainGameMgr.Instance.mMainGame.GameAttackVideoRemain.Subscribe(value =>
        {
            // At zero videos left, the video button stays visible but can't be clicked.
            if (value > 0)
            {
                MBaseTrans.VideoBtn.interactable = true;
            }
            else
            {
                MBaseTrans.VideoBtn.interactable = false;
            }

            // The label reads "N left today", written with the same value on every emission.
            MBaseTrans.VideoBtn.transform.Find("Text").GetText().text = string.Format("今日剩余{0}次", value);
        }).AddTo(this);
    }

    public virtual void SetUIData()
    {
        InitSliderInfo();
        MainGameMgr.Instance.mMainGame.GameAttackFullInfo.Subscribe(value =>
        {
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

    public virtual void GetFreeBtnLogic()
    {
        AudioMgr.Instnace.PlayButton();
        // Spends one free use; at zero, the free-remain subscription swaps in the video button.
        MainGameMgr.Instance.mMainGame.AddAttackFullFreeRemins(-1);
        GetReward();
    }

    public virtual void VideoBtnLogic()
    {
        AudioMgr.Instnace.PlayButton();
        UmengDisMgr.Instance.CountOnPeoples("ten_powerp", GameData.Instance.GameTargetLevel.ToString());
        UmengDisMgr.Instance.CountOnNumber("ten_poweru", GameData.Instance.GameTargetLevel.ToString());
        // Nothing is granted unless the ad's completion callback runs.
        GameAdControl.Instance.ShowRwAd("sbhl_video", (() =>
        {
            

            MainGameMgr.Instance.mMainGame.AddLookVideos();

            GetReward();
            // GetReward only prepares and pushes the tip, so the daily video allowance drops as
            // soon as the ad completes, before the player confirms the tip.
            MainGameMgr.Instance.mMainGame.SubAttackVideoRemains();
        }));
    }

    void GetReward()
    {
        // The tip text says 1 minute, which matches the 60 seconds applied below.
        Windows_InfoTipBase.SetAttackInfo(string.Format("十倍火力 x{0}分钟", 1), (btncallback =>
        {
            // Adds 60 seconds to a running boost, or activates a fresh 60-second one.
            if (MainGameMgr.Instance.mMainGame.GameAttackFullIsOpen.Value)
            {
                Tool.Utils.CountDown.CountDownMgr.Instance.mCountDown.AddTime(
                    Tool.Utils.CountDown.CountDownType.AttackFull, 60);
            }
            else
            {
                Tool.Utils.CountDown.CountDownMgr.Instance.mCountDown.Active(
                    Tool.Utils.CountDown.CountDownType.AttackFull, 60);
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
        // Redraws from the current value right away, so the bar matches the state at the moment
        // the panel is shown.
        UpdateSlider(MainGameMgr.Instance.mMainGame.GameAttackFullInfo.Value);
    }

    public void UpdateUI()
    {
        if (MainGameMgr.Instance.mMainGame.GameAttackFreeRemain.Value < 1)
        {
            // The guide hand is shown only when no free uses remain.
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
        // Fill is measured against a fixed 60-second span, e.g. 30 seconds left gives 0.5; values
        // over 60 show a full bar because fillAmount is clamped to 0..1.
        MBaseTrans.SliderValue.fillAmount = value / 60f;
    }
}
