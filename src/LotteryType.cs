/// <summary>
/// 转盘奖励类型(配置表LotteryRewardInfoData.Type)
/// </summary>
public enum LotteryType
{
    None = 0,
    /// <summary>
    /// 红包
    /// </summary>
    Red = 1,
    /// <summary>
    /// 植物
    /// </summary>
    Botany = 2,
    /// <summary>
    /// 自动合成次数
    /// </summary>
    AutoMerge = 3,
    /// <summary>
    /// 十倍火力次数
    /// </summary>
    AttackFull = 4,
}
