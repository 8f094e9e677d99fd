/// <summary>
/// 广告入口: Instance 是游戏使用的广告控制(ADControl_one), IsPlayerAding 标记玩家因分享离开了游戏
/// </summary>
public class GameAdControl
{
    private static ADControlBase mInstance;
    public static ADControlBase Instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new ADControl_one();
            }
            return mInstance;
        }
    }

    /// <summary>
    /// Set before a share leaves the app (only the shares set it), so the interstitial on returning
    /// is skipped once (ListenAutoShowInitAD clears it).
    /// </summary>
    public static bool IsPlayerAding;
}
