/// <summary>
/// 广告控制数据: mData 就是本地数据(LocalDataCall), 其中 EnterGames 是进入游戏的次数
/// </summary>
public class ADControlDataMgr
{
    /// <summary>
    /// Created on the first read of Instance and kept for the rest of the run.
    /// </summary>
    private static ADControlDataMgr mInstance;
    public static ADControlDataMgr Instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new ADControlDataMgr();
            }
            return mInstance;
        }
    }

    /// <summary>
    /// Holds no copy: each read goes through GameDataCall.Instance.
    /// </summary>
    public LocalDataCall mData
    {
        get { return GameDataCall.Instance.LocalDataCall; }
    }
}
