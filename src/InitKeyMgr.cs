/// <summary>
/// 插屏播放规则: InitKeyInfo 里的关卡插屏从 OpenLevel 关起才播放, 其它插屏不受关卡限制
/// </summary>
public class InitKeyMgr
{
    private static InitKeyMgr mInstance;
    public static InitKeyMgr Instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new InitKeyMgr();
            }
            return mInstance;
        }
    }

    /// <summary>
    /// First target level at which the level interstitials may play (the first levels are ad-free).
    /// </summary>
    public const int OpenLevel = 3;

    /// <summary>
    /// May the interstitial initKey play at targetLevel?
    /// </summary>
    public bool IsCouldPlayInit(string initKey, int targetLevel)
    {
        if (System.Array.IndexOf(InitKeyInfo.mInitkeys, initKey) < 0)
        {
            return true;
        }
        return targetLevel >= OpenLevel;
    }
}
