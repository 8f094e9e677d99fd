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
    /// 统计人数(事件ID多以"p"结尾); value 可选, 通常为目标关卡。
    /// </summary>
    public void CountOnPeoples(string id, string value = null)
    {
        GameAdControl.Instance.UMStatistics(id, value);
    }

    /// <summary>
    /// 统计次数(事件ID多以"u"结尾); value 可选。
    /// </summary>
    public void CountOnNumber(string id, string value = null)
    {
        GameAdControl.Instance.UMStatistics(id, value);
    }
}
