namespace Tool.Utils
{
    /// <summary>
    /// 签到方式
    /// </summary>
    public enum SignInType
    {
        /// <summary>
        /// 连续签到
        /// </summary>
        Order = 0,
        /// <summary>
        /// 可跳过(断签)的签到
        /// </summary>
        Skip = 1,
    }
}
