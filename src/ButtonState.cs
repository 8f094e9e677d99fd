/// <summary>
/// 合成奖励的领取状态
/// </summary>
public enum ButtonState
{
    /// <summary>
    /// 未达成
    /// </summary>
    NoComplete = 0,
    /// <summary>
    /// 可领取
    /// </summary>
    Complete = 1,
    /// <summary>
    /// 已领取
    /// </summary>
    GetReward = 2,
}
