/// <summary>
/// Ad keys, amounts, shown buttons and result callback of the second envelope window
/// (RedWindowsTowBase).
/// </summary>
public class RedWindowTwoInfo
{
    /// <summary>
    /// 关闭窗口的按钮
    /// </summary>
    public enum CallbackType
    {
        /// <summary>
        /// 关闭
        /// </summary>
        Close = 0,
        /// <summary>
        /// 看视频额外获得
        /// </summary>
        VideoAddBtn = 1,
        /// <summary>
        /// 其他(去提现)
        /// </summary>
        Other = 2,
        /// <summary>
        /// 免费领取
        /// </summary>
        FreeGet = 3,
        /// <summary>
        /// 看视频领取
        /// </summary>
        VideoGet = 4,
    }

    public string VideoKey;
    public string InitKey;
    /// <summary>
    /// 默认奖励(红包卷)
    /// </summary>
    public int OpenDefaultReward;
    /// <summary>
    /// 看视频额外奖励(红包卷)
    /// </summary>
    public int videoAddCoins;
    public bool IsShowVideoAddBtn;
    public bool IsShowOtherBtn;
    public bool IsShowCloseBtn;
    public bool IsShowVideoGetBtn;
    public bool IsShowFreeGetBtn;
    /// <summary>
    /// 描述信息
    /// </summary>
    public string Dir;
    public System.Action<CallbackType> callback;
}
