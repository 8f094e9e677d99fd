/*
 * Drives the main game screen's heads-up display. Start wires each button to a handler, then runs
 * a series of Init methods. Each Init subscribes to reactive values on GameData,
 * MainGameMgr.Instance.mMainGame and other singletons, so labels, badges, pooled effects and
 * tweens follow game state. Every subscription is tied to this component with AddTo, so it ends
 * when the component is destroyed. Most handlers play the button sound, return early while
 * IsRunGameStartGuide is set, and push a panel through UIPanelManager. Awake publishes the
 * component as Instance so other code can call ShowBossTip or ShowEnemyTip, or set
 * IsOpenAutoMergeTip.
 */
using System;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using DG;
using DG.Tweening;
using UnityEngine.Events;

/// <summary>
/// Each button reference is assigned in the inspector, and Start dereferences every one of them, so
/// an unassigned field throws there.
/// </summary>
public class Main_panel : MonoBehaviour {
    [Header("重玩")]
    public Button RePlayBtn;
    [Header("提现")]
    public Button WithdrawBtn;
    [Header("提示")]
    public Button TipBtn;
    [Header("签到")]
    public Button SigninBtn;
    [Header("奖励")]
    public Button RewardBtn;
    [Header("中央信息大屏")]
    public Transform CenterInfo;
    [Header("用户")]
    public Button UserBtn;
    [Header("红包任务")]
    public Button RedTaskBtn;
    [Header("合成奖励:必领40")]
    public Button MergeRewardBtn;
    [Header("抽奖")]
    public Button LotterBtn;
    [Header("师徒分红")]
    public Button TPShareBtn;
    [Header("游戏特有模块")]
    public GameModel MGameModel;

    /// <summary>
    /// True while the plant pool is below 20. Each change of value either starts the looping refill
    /// sequence or kills it. UniRx's ReactiveProperty skips a repeated equal value, so the sequence
    /// is not restarted while the pool stays below 20.
    /// </summary>
    private ReactiveProperty<bool> BuySliderIsShow = new ReactiveProperty<bool>(false);
    /// <summary>
    /// Public switch for the auto-merge Tip child. It starts false, so the tip stays hidden until
    /// other code sets it.
    /// </summary>
    public ReactiveProperty<bool> IsOpenAutoMergeTip = new ReactiveProperty<bool>(false);

    #region 输入输出

    /// <summary>
    /// Assigned in Awake, which runs before any Start, so other components can reach this panel
    /// from their own Start. If a second instance wakes, it replaces the first.
    /// </summary>
    public static Main_panel Instance;
    private void Awake() {
        Instance = this;
    }
    #endregion


    /// <summary>
    /// Serializable, so these references appear as one nested group in the inspector under
    /// MGameModel.
    /// </summary>
    [System.Serializable]
    public class GameModel {
        [Header("自动合成")]
        public Button AutoMergeBtn;
        [Header("十倍火力")]
        public Transform FirePowerBtn;
        [Header("购买植物按钮")]
        public Transform BuyBotany;
        [Header("回收区域")]
        public Transform RecycleBtn;
    }

    /// <summary>
    /// Adds one listener per button. The Init calls then bind every display to its data source.
    /// TipInit runs last and hides both countdown tips.
    /// </summary>
    private void Start() {
        RePlayBtn.onClick.AddListener(RePlayGame);
        WithdrawBtn.onClick.AddListener(EnterWighrdrawPanel);
        TipBtn.onClick.AddListener(EnterTipPnael);
        SigninBtn.onClick.AddListener(EnterSignInPanel);
        RewardBtn.onClick.AddListener(EnterRedPanel);
        UserBtn.onClick.AddListener(EnterPlayerInfoPanel);
        RedTaskBtn.onClick.AddListener(EnterRedTaskPanel);
        MergeRewardBtn.onClick.AddListener(EnterMergeRewardPanel);
        LotterBtn.onClick.AddListener(EnterLotterPanel);
        TPShareBtn.onClick.AddListener(EnterSPSharePanel);
        MGameModel.AutoMergeBtn.onClick.AddListener(EnterAutoMergePanel);
        MGameModel.FirePowerBtn.GetButton().onClick.AddListener(EnterFirePowerPanel);
        // BuyBotany must have direct children named BuyBtn and AddBtn, because Find returns null
        // when the name is absent.
        MGameModel.BuyBotany.Find("BuyBtn").GetButton().onClick.AddListener(BuyBotanyLogic);
        MGameModel.BuyBotany.Find("AddBtn").GetButton().onClick.AddListener(AddBuysLogic);


        CenterInfoSet();
        // Once the red-task flag reports false, the red-task button object is destroyed, and
        // nothing in this class recreates it.
        RedPanel_DataMgr.Instance.IsRunRedTask.Subscribe(value => {
            if (!value)
                Destroy(RedTaskBtn.gameObject);
        }).AddTo(this);
        SetShareInfo();
        InitBotanyBtnInfo();
        InitAutoMergeInfo();
        InitAttackFullInfo();
        InitSignInInfo();
        LotterIconRotationAni();
        InitRedTaskInfo();
        InitMergewardInfo();
        ListenLevelInfo();
        Recycle_BuyBtn_State();
        InitPlayerInfo();
        // Hands the withdraw button's transform to the main game object as its RedTarget.
        MainGameMgr.Instance.mMainGame.RedTarget = WithdrawBtn.transform;
        TipInit();
    }

    #region 植物购买
    /// <summary>
    /// Binds the plant-buy area: next level label and icon, the pool count, and a timed refill bar.
    /// </summary>
    private void InitBotanyBtnInfo() {

        // Each new level value updates both the level text and the default sprite for that level.
        MainGameMgr.Instance.mMainGame.NextBuyBotanyLv.Subscribe(value => {
            MGameModel.BuyBotany.transform.Find("BotanyLv").GetText().text = value.ToString();
            MGameModel.BuyBotany.transform.Find("BotanyIcon").GetImage().SetImage(MainGameMgr.Instance.mMainGame.GetSprite_botanyDefalut(value));
        }).AddTo(this);
        var slidervalue = MGameModel.BuyBotany.Find("Slider/Value").GetImage();
        Transform slider = slidervalue.transform.parent;

        // Pool size at which the refill bar hides and stops.
        var maxValue = 20;
        // Example: a pool of 19 shows the slider and sets BuySliderIsShow true; a pool of 20 or
        // more hides it and sets it false.
        GameData.Instance.GameBotanPools.Subscribe(value => {
            MGameModel.BuyBotany.transform.Find("Pools").GetText().text = value.ToString();
            if (value >= maxValue) {
                slider.HideCanvasGroup();
                BuySliderIsShow.Value = false;
            } else {
                slider.ShowCanvasGroup();
                BuySliderIsShow.Value = true;
            }
        }).AddTo(this);

        // Starts as an empty sequence so the Kill in the false branch has a valid target even
        // before any refill has run.
        Sequence mseq = DOTween.Sequence();
        BuySliderIsShow.Subscribe(value => {
            if (value) {
                slidervalue.fillAmount = 0;
                mseq = DOTween.Sequence();
                // The fill runs from 0 to 1 linearly over 180 seconds. The appended callback then
                // adds one plant and resets the fill. With loops set to -1 this repeats every 180
                // seconds until the sequence is killed.
                mseq.Append(slidervalue.DOFillAmount(1, 180).SetEase(Ease.Linear));
                mseq.AppendCallback(() => {
                    MainGameMgr.Instance.mMainGame.AutoAddBotanyPools(1);
                    slidervalue.fillAmount = 0;
                });
                mseq.SetLoops(-1);
            } else {
                // Kill(false) stops without completing, so the add-one callback does not fire when
                // the refill stops.
                mseq.Kill(false);
            }
        }).AddTo(this);
    }

    /// <summary>
    /// Buy button. This handler checks IsBanFunction rather than the start guide, and plays the
    /// sound before any check.
    /// </summary>
    private void BuyBotanyLogic() {
        AudioMgr.Instnace.PlayButton();
        // Reads the pool from the local data store rather than from GameData.GameBotanPools.
        if (GameDataCall.Instance.LocalDataCall.BotanyPools > 0) {
            if (MainGameMgr.Instance.mMainGame.IsBanFunction.Value)
                return;
            // A purchase runs BuyBotany and then AddBotanyBuyInfo.
            MainGameMgr.Instance.mMainGame.BuyBotany();
            MainGameMgr.Instance.mMainGame.AddBotanyBuyInfo();
        } else {

            // With an empty pool, finishing the rewarded ad opens the free-plant window.
            GameAdControl.Instance.ShowRwAd("zjzw_video",
                () => {
                    // The window is configured before it is pushed. Both its close and free
                    // buttons pop the window and add 20 plants.
                    Windows_GetBotany_Base.SetFreeInfo(20, (type) => {
                        UIPanelManager.Instance.PopPanel();
                        switch (type) {
                            case Windows_GetBotany_Base.ButtonType.CloseBtn:
                                MainGameMgr.Instance.mMainGame.AddBotanyPools(20);
                                break;
                            case Windows_GetBotany_Base.ButtonType.FreeBtn:
                                MainGameMgr.Instance.mMainGame.AddBotanyPools(20);
                                break;
                        }
                    });
                    UIPanelManager.Instance.PushPanel(PanelType.Windows_GetFreeBotany);
                });
        }

    }
    /// <summary>
    /// Add button. Opens the plant window in video mode, unless the start guide is running.
    /// </summary>
    private void AddBuysLogic() {
        AudioMgr.Instnace.PlayButton();
        if (MainGameMgr.Instance.mMainGame.IsRunGameStartGuide)
            return;
        Windows_GetBotany_Base.SetVideoInfo(20, (type) => {
            switch (type) {
                // Close only pops the window and grants nothing.
                case Windows_GetBotany_Base.ButtonType.CloseBtn:
                    UIPanelManager.Instance.PopPanel();
                    break;
                case Windows_GetBotany_Base.ButtonType.VideoBtn:
                    // After the ad completes, two counting events are sent with the current target
                    // level.
                    GameAdControl.Instance.ShowRwAd("zjzw_video", () => {
                        #region 广告
                        UmengDisMgr.Instance.CountOnPeoples("plant_videop", GameData.Instance.GameTargetLevel.ToString());
                        UmengDisMgr.Instance.CountOnNumber("plant_videou", GameData.Instance.GameTargetLevel.ToString());
                        #endregion

                        // The view is recorded and the video window popped before the three-plant
                        // window is configured and pushed.
                        MainGameMgr.Instance.mMainGame.AddLookVideos();
                        UIPanelManager.Instance.PopPanel();
                        // Either button of the follow-up window adds 20 plants and pops it.
                        BotanyUnlock_3.Setinfo(1, 20, unlockType => {
                            switch (unlockType) {
                                case BotanyUnlock_3.ButtonType.CloseBtn:
                                    MainGameMgr.Instance.mMainGame.AddBotanyPools(20);
                                    UIPanelManager.Instance.PopPanel();
                                    break;
                                case BotanyUnlock_3.ButtonType.GetBtn:
                                    MainGameMgr.Instance.mMainGame.AddBotanyPools(20);
                                    UIPanelManager.Instance.PopPanel();
                                    break;
                            }
                        });
                        UIPanelManager.Instance.PushPanel(PanelType.Windows_3_botany);
                    });
                    break;
            }
        });

        UIPanelManager.Instance.PushPanel(PanelType.Windows_GetFreeBotany);

    }

    #endregion

    #region 十倍火力
    /// <summary>
    /// Shows the remaining ten-times-firepower time on the button and its free-use badge.
    /// </summary>
    private void InitAttackFullInfo() {
        Text attackText = MGameModel.FirePowerBtn.transform.Find("Text").GetText();
        // A value above zero is formatted by Second_TransFrom_Math; zero or less clears the label.
        MainGameMgr.Instance.mMainGame.GameAttackFullInfo.Subscribe(value => {
            if (value > 0) {
                attackText.text = value.Second_TransFrom_Math();
            } else
                attackText.text = null;
        }).AddTo(this);

        Transform remainArea = MGameModel.FirePowerBtn.Find("RemainsArea");
        Text remains = remainArea.Find("Remains").GetText();
        // The badge is shown only when the free count is above zero, but its text is updated on
        // every value, including 0.
        MainGameMgr.Instance.mMainGame.GameAttackFreeRemain.Subscribe(value => {
            if (value > 0) {
                remainArea.ShowCanvasGroup();
            } else {
                remainArea.HideCanvasGroup();
            }
            remains.text = value.ToString();
        }).AddTo(this);
    }
    /// <summary>
    /// Sound plays first, so even clicks blocked by the start guide are heard. Past the guide, the
    /// event is counted with the level before the panel opens.
    /// </summary>
    private void EnterFirePowerPanel() {
        AudioMgr.Instnace.PlayButton();
        if (MainGameMgr.Instance.mMainGame.IsRunGameStartGuide)
            return;
        UmengDisMgr.Instance.CountOnPeoples("ten_power", GameData.Instance.GameTargetLevel.ToString());
        UIPanelManager.Instance.PushPanel(PanelType.Game_FirePower);
    }

    #endregion
    #region 自动合成
    /// <summary>
    /// Same layout as the firepower button: time label, free-use badge, and an optional guide tip.
    /// </summary>
    private void InitAutoMergeInfo() {

        Text autoText = MGameModel.AutoMergeBtn.transform.Find("Text").GetText();
        MainGameMgr.Instance.mMainGame.GameAutoMergeInfo.Subscribe(value => {
            if (value > 0) {
                autoText.text = value.Second_TransFrom_Math();
            } else
                autoText.text = null;
        }).AddTo(this);

        Transform remainArea = MGameModel.AutoMergeBtn.transform.Find("RemainsArea");
        var remainsValue = remainArea.Find("Remains").GetText();

        MainGameMgr.Instance.mMainGame.GameAutoMerFreeRemain.Subscribe(value => {
            remainsValue.text = value.ToString();
            if (value > 0) {
                remainArea.ShowCanvasGroup();
            } else {
                remainArea.HideCanvasGroup();
            }
        }).AddTo(this);


        // The tip starts hidden, and its hand animation is started anyway, so it is already moving
        // when IsOpenAutoMergeTip turns true.
        Transform mTip = MGameModel.AutoMergeBtn.transform.Find("Tip");

        mTip.HideCanvasGroup();
        HanderIconAnimation.Instance.ShowClickAnimation(mTip.Find("GuideHander"), new Vector3(0.5f, 0.5f, 0.5f), 0.3f, true);
        IsOpenAutoMergeTip.Subscribe(value => {
            if (value) {
                mTip.ShowCanvasGroup();
            } else {
                mTip.HideCanvasGroup();
            }
        }).AddTo(this);
    }

    /// <summary>
    /// Sound plays before the guide check. Past the guide, the event is counted with the level and
    /// the auto-merge panel opens.
    /// </summary>
    private void EnterAutoMergePanel() {
        AudioMgr.Instnace.PlayButton();
        if (MainGameMgr.Instance.mMainGame.IsRunGameStartGuide)
            return;
        UmengDisMgr.Instance.CountOnPeoples("auto_compose", GameData.Instance.GameTargetLevel.ToString());
        UIPanelManager.Instance.PushPanel(PanelType.Game_AutoMerge);
    }
    #endregion

    #region 师徒分红
    /// <summary>
    /// The guide check comes before the sound, so clicks during the guide are silent. Otherwise
    /// only a fixed toast message is shown.
    /// </summary>
    private void EnterSPSharePanel() {
        if (MainGameMgr.Instance.mMainGame.IsRunGameStartGuide)
            return;
        AudioMgr.Instnace.PlayButton();
        TipShow.Instance.Show("功能暂未开放");
    }
    #endregion

    #region 抽奖
    /// <summary>
    /// Spins the lottery icon's rotation child forever.
    /// </summary>
    private void LotterIconRotationAni() {
        var mrotation = LotterBtn.transform.Find("rotation");
        // 720 degrees about z every 3 seconds, which is 240 degrees per second. LocalAxisAdd makes
        // each loop add to the current angle, so the spin continues without a jump back.
        var mtarget = new Vector3(0, 0, 180 * 4);
        mrotation.DORotate(mtarget, 3, RotateMode.LocalAxisAdd).SetEase(Ease.Linear).SetLoops(-1);
    }

    /// <summary>
    /// The event is counted after the lottery panel is pushed.
    /// </summary>
    private void EnterLotterPanel() {
        if (MainGameMgr.Instance.mMainGame.IsRunGameStartGuide)
            return;
        AudioMgr.Instnace.PlayButton();
        UIPanelManager.Instance.PushPanel(PanelType.LotteryPanel);
        #region 广告
        UmengDisMgr.Instance.CountOnNumber("lucky", GameData.Instance.GameTargetLevel.ToString());
        #endregion
    }
    #endregion

    #region 合成奖励
    /// <summary>
    /// Keeps the merge-reward tip in sync and runs a looping wobble on the button.
    /// </summary>
    private void InitMergewardInfo() {
        Transform mtip = MergeRewardBtn.transform.Find("Tip");

        // Each change of the unlock level asks the main game to re-evaluate the tip, which then
        // reports through ListenMergetRewardTip.
        GameData.Instance.GameBotanyUnlockLv.Subscribe(v => MainGameMgr.Instance.mMainGame.CheckMergetRewardTip()).AddTo(this);
        MainGameMgr.Instance.mMainGame.ListenMergetRewardTip.Subscribe(value => {
            if (value)
                mtip.ShowCanvasGroup();
            else
                mtip.HideCanvasGroup();
        }).AddTo(this);
        Transform target = MergeRewardBtn.transform;
        // One loop takes 0.1+0.2+0.2+0.2+0.1+0.2 = 1.0 second. The last step rotates to zero while
        // already at zero, so it acts as a 0.2-second rest.
        var swingTime = 0.1f;
        var restTime = 0.2f;
        Sequence jump = DOTween.Sequence();
        jump.Append(target.DORotate(new Vector3(0, 0, -15f), swingTime).SetEase(Ease.Linear));
        jump.Append(target.DORotate(new Vector3(0, 0, 15f), swingTime * 2).SetEase(Ease.Linear));
        jump.Append(target.DORotate(new Vector3(0, 0, -15), swingTime * 2).SetEase(Ease.Linear));
        jump.Append(target.DORotate(new Vector3(0, 0, 15), swingTime * 2).SetEase(Ease.Linear));
        jump.Append(target.DORotate(Vector3.zero, swingTime).SetEase(Ease.Linear));
        jump.Append(target.DORotate(Vector3.zero, restTime).SetEase(Ease.Linear));
        jump.SetLoops(-1);
        jump.Play();
    }
    private void EnterMergeRewardPanel() {
        if (MainGameMgr.Instance.mMainGame.IsRunGameStartGuide)
            return;
        AudioMgr.Instnace.PlayButton();
        UIPanelManager.Instance.PushPanel(PanelType.MergeRewardPanel);
        #region 广告
        // Counted with a fixed name and no level argument, unlike most other events here.
        UmengDisMgr.Instance.CountOnPeoples("40_icon");
        #endregion
    }
    #endregion

    #region 红包任务
    /// <summary>
    /// CheckRedTaskData runs before subscribing, so the first value seen reflects the refreshed
    /// task data.
    /// </summary>
    private void InitRedTaskInfo() {
        MainGameMgr.Instance.mMainGame.CheckRedTaskData();
        Transform mtip = RedTaskBtn.transform.Find("Tip");
        // Holds the current pooled effect; null means none is on screen. This keeps at most one
        // effect per button from this subscription.
        Transform meffect = null;
        Vector3 offset = new Vector3(0, 1, 0);
        // Only the very first effect is created after a 0.1-second timer; later ones are created
        // at once.
        bool isFristCreaetEffect = false;
        MainGameMgr.Instance.mMainGame.ListenRedTaskIsGetReward.Subscribe(value => {
            if (value) {
                mtip.ShowCanvasGroup();
                if (meffect == null) {
                    if (!isFristCreaetEffect) {
                        isFristCreaetEffect = true;
                        Observable.Timer(TimeSpan.FromSeconds(0.1f)).Subscribe(_ => {
                            // Placed one unit above the button and registered with PanelEffectMgr
                            // under MainPanel.
                            meffect = PoolMgrExtension.GetObjFromPool(PoolMgrName.PoolName, PoolMgrName.Effect_hongbao, RedTaskBtn.transform.position + offset);
                            PanelEffectMgr.Instance.AddEffectInfo(PanelType.MainPanel, meffect);
                        }).AddTo(this);
                    } else {
                        meffect = PoolMgrExtension.GetObjFromPool(PoolMgrName.PoolName, PoolMgrName.Effect_hongbao, RedTaskBtn.transform.position + offset);
                        PanelEffectMgr.Instance.AddEffectInfo(PanelType.MainPanel, meffect);
                    }
                }
            } else {
                // On false, the effect is returned to the pool, unregistered, and the reference
                // cleared so the next true creates a new one.
                mtip.HideCanvasGroup();
                if (meffect != null) {
                    PoolMgrExtension.Recycle(meffect, PoolMgrName.PoolName);
                    PanelEffectMgr.Instance.RemoveEffectInfo(PanelType.MainPanel, meffect);
                    meffect = null;
                }
            }
        }).AddTo(this);
    }
    private void EnterRedTaskPanel() {
        if (MainGameMgr.Instance.mMainGame.IsRunGameStartGuide)
            return;
        AudioMgr.Instnace.PlayButton();
        UIPanelManager.Instance.PushPanel(PanelType.TaskPanel);
        #region 广告
        UmengDisMgr.Instance.CountOnNumber("task_icon");
        #endregion
    }
    #endregion

    #region 玩家信息

    /// <summary>
    /// Copies the user avatar sprite into the avatar image.
    /// </summary>
    private void InitPlayerInfo() {
        Transform mavatar = UserBtn.transform.Find("avatar");
        WechatInfo.UserUrl_sprite.Subscribe(value => {
            // Null sprites are ignored, so the image keeps whatever it showed before.
            if (value == null) {
                return;
            }
            mavatar.GetImage().sprite = value;
        }).AddTo(this);
    }

    private void EnterPlayerInfoPanel() {
        if (MainGameMgr.Instance.mMainGame.IsRunGameStartGuide)
            return;
        AudioMgr.Instnace.PlayButton();
        UIPanelManager.Instance.PushPanel(PanelType.PlayerInfoPanel);
    }
    #endregion

    #region 提示
    /// <summary>
    /// Virtual, like the other public handlers, so a subclass can replace what the button does.
    /// </summary>
    public virtual void EnterTipPnael() {
        if (MainGameMgr.Instance.mMainGame.IsRunGameStartGuide)
            return;
        AudioMgr.Instnace.PlayButton();
        UIPanelManager.Instance.PushPanel(PanelType.TipPanel);
    }

    #endregion

    #region 签到
    /// <summary>
    /// Shows the tip and a pooled effect while today has not been signed, and removes them once it
    /// has.
    /// </summary>
    private void InitSignInInfo() {
        Transform tip = SigninBtn.transform.Find("Tip");

        Transform meffect = null;
        // The effect sits one unit right and one unit below the sign-in button.
        Vector3 offset = new Vector3(1, -1, 0);
        SignInItemMgr.Instance.TodayIsHadSign.Subscribe(value => {
            if (!value) {
                tip.ShowCanvasGroup();
                if (meffect == null) {
                    meffect = PoolMgrExtension.GetObjFromPool(PoolMgrName.PoolName, PoolMgrName.Effect_qiandao, SigninBtn.transform.position + offset);
                    PanelEffectMgr.Instance.AddEffectInfo(PanelType.MainPanel, meffect);
                }
            } else {
                tip.HideCanvasGroup();
                if (meffect != null) {
                    PoolMgrExtension.Recycle(meffect, PoolMgrName.PoolName);
                    PanelEffectMgr.Instance.RemoveEffectInfo(PanelType.MainPanel, meffect);
                    meffect = null;
                }
            }
        }).AddTo(this);
    }
    public virtual void EnterSignInPanel() {
        if (MainGameMgr.Instance.mMainGame.IsRunGameStartGuide)
            return;
        AudioMgr.Instnace.PlayButton();
        UIPanelManager.Instance.PushPanel(PanelType.SignInPanel);
        #region 广告
        // Two counting events, one with each counting call.
        UmengDisMgr.Instance.CountOnPeoples("dailyp");
        UmengDisMgr.Instance.CountOnNumber("dailyu");
        #endregion
    }
    #endregion

    #region 奖励
    /// <summary>
    /// Instead of pushing a panel, asks the main game to show its red windows with fixed arguments.
    /// </summary>
    public virtual void EnterRedPanel() {
        if (MainGameMgr.Instance.mMainGame.IsRunGameStartGuide)
            return;
        AudioMgr.Instnace.PlayButton();
        MainGameMgr.Instance.mMainGame.ShowRedWindows("1", "2", "3", "4", 100000, 110000);
    }
    #endregion

    public virtual void EnterWighrdrawPanel() {
        if (MainGameMgr.Instance.mMainGame.IsRunGameStartGuide)
            return;
        AudioMgr.Instnace.PlayButton();
        UIPanelManager.Instance.PushPanel(PanelType.WithdrawPanel);
    }

    /// <summary>
    /// Plays only the button sound; a subclass can override it to add behaviour.
    /// </summary>
    public virtual void RePlayGame() {
        AudioMgr.Instnace.PlayButton();
    }

    #region 分享红包信息

    /// <summary>
    /// Shows today's total share earnings in the center display, with a fixed unit character
    /// appended to the number.
    /// </summary>
    public virtual void SetShareInfo() {
        Text mNumberInfo = CenterInfo.Find("NumberInfo").GetText();
        GameShareRedInfoSender.TodayAllEarn.Subscribe(value => {
            mNumberInfo.text = value + "元";
        }).AddTo(this);


    }

    /// <summary>
    /// Both listeners play the sound before the guide check, so clicks during the guide still make
    /// a sound but open nothing.
    /// </summary>
    public virtual void CenterInfoSet() {
        CenterInfo.GetComponent<Button>().onClick.AddListener(() => {
            AudioMgr.Instnace.PlayButton();
            if (MainGameMgr.Instance.mMainGame.IsRunGameStartGuide)
                return;
            UIPanelManager.Instance.PushPanel(PanelType.ShareBonusPanel);
        });

        // The Skip child opens the explanation panel rather than the bonus panel.
        CenterInfo.Find("Skip").GetComponent<Button>().onClick.AddListener(() => {
            AudioMgr.Instnace.PlayButton();
            if (MainGameMgr.Instance.mMainGame.IsRunGameStartGuide)
                return;
            UIPanelManager.Instance.PushPanel(PanelType.ShareExplainPanel);
        });
    }

    #endregion

    #region 关卡信息
    [Header("关卡文本")]
    public Text LevelInfo;
    /// <summary>
    /// Mirrors the target level value into LevelInfo on every change.
    /// </summary>
    public virtual void ListenLevelInfo() {
        GameData.Instance.GameTargetLevelValue.Subscribe(value => {
            LevelInfo.text = value.ToString();
        }).AddTo(this);
    }
    #endregion

    /// <summary>
    /// Empty hook called from Start; a subclass can add recycle-area or buy-button setup here.
    /// </summary>
    public virtual void Recycle_BuyBtn_State() {
    }

    #region Tip展示  
    [Header("倒计时文本")] public Transform CountTimeTips;

    /// <summary>
    /// Hides both countdown tips at startup so they appear only through ShowBossTip or
    /// ShowEnemyTip.
    /// </summary>
    private void TipInit() {
        var mbosstip = CountTimeTips.Find("BossTip");
        var mmonstertip = CountTimeTips.Find("EnemyTip");
        mbosstip.HideCanvasGroup();
        mmonstertip.HideCanvasGroup();
    }

    /// <summary>
    /// A CanvasGroup is added if missing, made non-interactive and non-blocking so the tip never
    /// catches clicks.
    /// </summary>
    public void ShowBossTip() {
        var mbosstip = CountTimeTips.Find("BossTip");
        CanvasGroup bossTipCanvasGroup = mbosstip.GetComponent<CanvasGroup>();
        if (bossTipCanvasGroup == null) {
            bossTipCanvasGroup = mbosstip.gameObject.AddComponent<CanvasGroup>();
            bossTipCanvasGroup.interactable = false;
            bossTipCanvasGroup.blocksRaycasts = false;
        }
        // Starts invisible at five times scale. Over 1 second, the scale and the alpha both bounce
        // to 1. After a 0.5-second hold, the tip fades out over 0.2 seconds, about 1.7 seconds in
        // all. The scale stays at 1 afterwards, and a new call starts again from 5.
        bossTipCanvasGroup.alpha = 0;
        mbosstip.localScale = new Vector3(5, 5, 5);
        mbosstip.DOScale(Vector3.one, 1).SetEase(Ease.OutBounce);
        bossTipCanvasGroup.DOFade(1, 1).SetEase(Ease.OutBounce).OnComplete(() => {
            Observable.Timer(TimeSpan.FromSeconds(0.5f)).Subscribe(_ => {
                bossTipCanvasGroup.DOFade(0, 0.2f);
            }).AddTo(this);
        });
    }
    /// <summary>
    /// Same sequence as ShowBossTip, applied to the EnemyTip child.
    /// </summary>
    public void ShowEnemyTip() {
        var menemytip = CountTimeTips.Find("EnemyTip");
        CanvasGroup enemyTipCanvasGroup = menemytip.GetComponent<CanvasGroup>();
        if (enemyTipCanvasGroup == null) {
            enemyTipCanvasGroup = menemytip.gameObject.AddComponent<CanvasGroup>();
            enemyTipCanvasGroup.interactable = false;
            enemyTipCanvasGroup.blocksRaycasts = false;
        }
        enemyTipCanvasGroup.alpha = 0;
        menemytip.localScale = new Vector3(5, 5, 5);
        menemytip.DOScale(Vector3.one, 1).SetEase(Ease.OutBounce);
        enemyTipCanvasGroup.DOFade(1, 1).SetEase(Ease.OutBounce).OnComplete(() => {
            Observable.Timer(TimeSpan.FromSeconds(0.5f)).Subscribe(_ => {
                enemyTipCanvasGroup.DOFade(0, 0.2f);
            }).AddTo(this);
        });
    }
    #endregion

}
