using Tool.Utils;
using Tool.Utils.Sign;
using UniRx;

/// <summary>
/// 签到日历:七天一轮的连续签到(Tool.Utils.Sign.SignIn,按序签到、一轮签满后从第1天重新开始),
/// 奖励读配置表SignInData。点击今天的格子签到并发放当天奖励,每天一次。
/// </summary>
public class SignInItemMgr
{
    private static SignInItemMgr mInstance;
    public static SignInItemMgr Instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new SignInItemMgr();
            }
            return mInstance;
        }
    }

    /// <summary>
    /// 点击的格子(SignIn_Item.Index, 1..7);0 表示没有。
    /// </summary>
    public ReactiveProperty<int> ClickIndex = new ReactiveProperty<int>(0);
    /// <summary>
    /// 今天是否已经签到
    /// </summary>
    public ReactiveProperty<bool> TodayIsHadSign = new ReactiveProperty<bool>(false);
    /// <summary>
    /// 今天在这一轮中是第几天(从1开始)
    /// </summary>
    public int TodaySignIndex;
    /// <summary>
    /// Pulses true (then back to false) right after today's sign-in is paid, so the cells show the
    /// reward once.
    /// </summary>
    public ReactiveProperty<bool> IsShowSignReward = new ReactiveProperty<bool>(false);

    /// <summary>
    /// Not looping: after the seventh day the next sign-in starts a new round at day 1.
    /// </summary>
    private ISignIn mSignIn = new SignIn(false);

    public SignInItemMgr()
    {
        UpdateTodayInfo();

        ClickIndex.Subscribe(ClickLogic);
    }

    /// <summary>
    /// Reads today's slot and flag from the sign-in record. TodaySignIndex is set before the flag,
    /// because the cells read it when the flag emits.
    /// </summary>
    private void UpdateTodayInfo()
    {
        SignInfo info = mSignIn.GetSignInfo_order();
        TodaySignIndex = info.SigninIndex;
        TodayIsHadSign.Value = info.IsHadSingin;
    }

    /// <summary>
    /// A tap on today's cell is a sign-in try; taps on other days only select them. After a try the
    /// index goes back to 0, so tapping the same cell again is heard as a new try.
    /// </summary>
    private void ClickLogic(int index)
    {
        if (index == 0)
        {
            return;
        }
        // The day may have changed while the game was running.
        UpdateTodayInfo();
        if (index != TodaySignIndex)
        {
            return;
        }
        SignInToday();
        ClickIndex.Value = 0;
    }

    /// <summary>
    /// Signs in today: records today's sign-in and pays today's reward (SignInData.Reward of
    /// today's slot, through GameVolumeGetInfo.SigninVolume). Refused with a tip when today is
    /// already signed.
    /// </summary>
    private void SignInToday()
    {
        UpdateTodayInfo();
        if (TodayIsHadSign.Value)
        {
            TipShow.Instance.Show("今日已经签到");
            return;
        }

        int signIndex = TodaySignIndex;
        int addvolume;
        int volume = GameVolumeGetMgr.Instance.SigninVolume(signIndex, ConfigMgr.Instance.GetSigninReward(signIndex), out addvolume);

        // Recorded (and saved) before paying, so the day counts once whatever happens next.
        mSignIn.AddSignIn(GameClock.GetGameTime);
        UpdateTodayInfo();

        MainGameMgr.Instance.mMainGame.AddGameVolume(volume);
        GameVolumeInfoMgr.Instance.AddInfo("签到奖励", volume);

        IsShowSignReward.Value = true;
        IsShowSignReward.Value = false;
    }
}
