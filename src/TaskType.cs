/// <summary>
/// Red-envelope task types. Values start at 1: the config casts RedTaskData.Type to it, and
/// Task_Sprites slot N-1 holds the icon of type N.
/// </summary>
public enum TaskType
{
    /// <summary>
    /// 参与签到
    /// </summary>
    Sign = 1,
    /// <summary>
    /// 合成植物
    /// </summary>
    MergeBotany = 2,
    /// <summary>
    /// 购买植物
    /// </summary>
    BuyBotany = 3,
    /// <summary>
    /// 累计观看视频
    /// </summary>
    CompleteVideos = 4,
    /// <summary>
    /// 参与转盘抽奖
    /// </summary>
    CompleteLottery = 5,
    /// <summary>
    /// 胜利通过关卡
    /// </summary>
    GmaeWin = 6,
}
