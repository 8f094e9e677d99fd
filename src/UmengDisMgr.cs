/// <summary>
/// 友盟统计分发: 人数(CountOnPeoples)和次数(CountOnNumber)统计都发给 GameAdControl 的友盟统计
/// </summary>
public class UmengDisMgr
{
    private static UmengDisMgr mInstance;
    public static UmengDisMgr Instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new UmengDisMgr();
            }
            return mInstance;
        }
    }

    /// <summary>
    /// 统计人数 (event ids mostly end in "p"); value is optional, usually the target level.
    /// </summary>
    public void CountOnPeoples(string id, string value = null)
    {
        GameAdControl.Instance.UMStatistics(id, value);
    }

    /// <summary>
    /// 统计次数 (event ids mostly end in "u"); value is optional.
    /// </summary>
    public void CountOnNumber(string id, string value = null)
    {
        GameAdControl.Instance.UMStatistics(id, value);
    }
}
