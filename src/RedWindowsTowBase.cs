using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Second envelope window: the reward with up to five buttons (video for extra, other, close, video
/// get, free get). Which buttons show and what they report come from Info, and every outcome is
/// reported through Info's callback; the caller pops the panel.
/// </summary>
public class RedWindowsTowBase : MonoBehaviour
{
    [Header("看视频额外奖励按钮")]
    public Button VideoAddBtn;

    [Header("其他按钮(提现)")]
    public Button OtherBtn;

    [Header("关闭界面按钮")]
    public Button CloseBtn;

    [Header("看视频领取按钮")]
    public Button VideoGetBtn;

    [Header("免费领取按钮")]
    public Button FreeGetBtn;

    [Header("奖励金额")]
    public Text RewardText;

    [Header("额外奖励")]
    public Text VideoRewardText;

    [Header("描述信息")]
    public Text TextInfo;

    /// <summary>
    /// Static and shared by every window, as in RedWindowsOneBase. SetInfo must be called before
    /// the panel opens.
    /// </summary>
    protected static RedWindowTwoInfo Info = new RedWindowTwoInfo();

    public static void SetInfo(string videokey, string initkey, int defaultReward, int videoAddReward, bool isShowVideoBtn, bool isShowOtherBtn, bool isShowClosbtn, bool isShowVideoGetBtn, bool isShowFreeGetBtn, string dir, System.Action<RedWindowTwoInfo.CallbackType> callbacktype)
    {
        Info.VideoKey = videokey;
        Info.InitKey = initkey;
        Info.OpenDefaultReward = defaultReward;
        Info.videoAddCoins = videoAddReward;
        Info.IsShowVideoAddBtn = isShowVideoBtn;
        Info.IsShowOtherBtn = isShowOtherBtn;
        Info.IsShowCloseBtn = isShowClosbtn;
        Info.IsShowVideoGetBtn = isShowVideoGetBtn;
        Info.IsShowFreeGetBtn = isShowFreeGetBtn;
        Info.Dir = dir;
        Info.callback = callbacktype;
    }

    /// <summary>
    /// Listeners are added once here (Awake, since RedWindowTwo has its own Start); the window is
    /// refreshed on every enter by UpdateUI.
    /// </summary>
    void Awake()
    {
        VideoAddBtn.onClick.AddListener(() => VideoBtnLogic(RedWindowTwoInfo.CallbackType.VideoAddBtn));
        VideoGetBtn.onClick.AddListener(() => VideoBtnLogic(RedWindowTwoInfo.CallbackType.VideoGet));
        OtherBtn.onClick.AddListener(() =>
        {
            AudioMgr.Instnace.PlayButton();
            Info.callback(RedWindowTwoInfo.CallbackType.Other);
        });
        FreeGetBtn.onClick.AddListener(() =>
        {
            AudioMgr.Instnace.PlayButton();
            Info.callback(RedWindowTwoInfo.CallbackType.FreeGet);
        });
        CloseBtn.onClick.AddListener(CloseBtnLogic);
    }

    /// <summary>
    /// 显示/隐藏按钮并刷新文本
    /// </summary>
    public void UpdateUI()
    {
        SetBtnShow(VideoAddBtn, Info.IsShowVideoAddBtn);
        SetBtnShow(OtherBtn, Info.IsShowOtherBtn);
        SetBtnShow(CloseBtn, Info.IsShowCloseBtn);
        SetBtnShow(VideoGetBtn, Info.IsShowVideoGetBtn);
        SetBtnShow(FreeGetBtn, Info.IsShowFreeGetBtn);
        PanelInfoSetting();
    }

    public virtual void PanelInfoSetting()
    {
        RewardText.text = string.Format("{0}红包卷", Info.OpenDefaultReward);
        VideoRewardText.text = string.Format("额外{0}红包卷", Info.videoAddCoins);
        TextInfo.text = Info.Dir;
    }

    /// <summary>
    /// The result is reported only when the rewarded video completes. With no video key it is
    /// reported at once.
    /// </summary>
    private void VideoBtnLogic(RedWindowTwoInfo.CallbackType type)
    {
        AudioMgr.Instnace.PlayButton();
        if (Info.VideoKey == null)
        {
            Info.callback(type);
            return;
        }
        GameAdControl.Instance.ShowRwAd(Info.VideoKey,
                                              new AndroidControl.Callback(() =>
                                              {
                                                  // The watched video is counted before the caller
                                                  // hears the result.
                                                  MainGameMgr.Instance.mMainGame.AddLookVideos();
                                                  Info.callback(type);
                                              }));
    }

    /// <summary>
    /// Close is reported first, then the interstitial is shown (skipped with a warning when InitKey
    /// is null).
    /// </summary>
    private void CloseBtnLogic()
    {
        AudioMgr.Instnace.PlayButton();
        Info.callback(RedWindowTwoInfo.CallbackType.Close);

        if (Info.InitKey == null)
        {
            Debug.LogWarning("没有配置插页ID");
            return;
        }
        GameAdControl.Instance.ShowIntAd(Info.InitKey);
    }

    private void SetBtnShow(Button btn, bool isShow)
    {
        if (isShow)
        {
            btn.transform.ShowCanvasGroup();
        }
        else
        {
            btn.transform.HideCanvasGroup();
        }
    }
}
