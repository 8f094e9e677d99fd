namespace Tool.Utils.CountDown
{
    /// <summary>
    /// 倒计时类型
    /// </summary>
    public enum CountDownType
    {
        /// <summary>
        /// 自动合成
        /// </summary>
        AutoMerge = 0,
        /// <summary>
        /// 十倍火力
        /// </summary>
        AttackFull = 1,
    }
}
