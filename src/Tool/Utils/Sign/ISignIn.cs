using Tool.Utils.Sign;

namespace Tool.Utils
{
    /// <summary>
    /// The sign-in interface. Only what the sign-in calendar (SignInItemMgr) uses.
    /// </summary>
    public interface ISignIn
    {
        /// <summary>
        /// 获得连续签到信息
        /// </summary>
        SignInfo GetSignInfo_order();

        /// <summary>
        /// 记录某天已签到(立即保存)
        /// </summary>
        void AddSignIn(System.DateTime time);
    }
}
