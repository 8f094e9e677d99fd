/// <summary>
/// Lazily created singleton: the first read of Instance constructs it. It has no other members.
/// </summary>
public class LotteryDataMgr
{
    #region 单例
    private static LotteryDataMgr mInstace;
    public static LotteryDataMgr Instance
    {
        get
        {
            if (mInstace == null)
            {
                mInstace = new LotteryDataMgr();
            }

            return mInstace;
        }
    }
    #endregion
}
