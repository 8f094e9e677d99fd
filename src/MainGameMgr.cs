/// <summary>
/// 主游戏管理：持有主游戏逻辑和红包数值逻辑
/// </summary>
public class MainGameMgr
{
    private static MainGameMgr mInstance;
    public static MainGameMgr Instance
    {
        get
        {
            if (mInstance == null)
            {
                // The singleton is assigned before the logic objects are built, so code reached
                // from their constructors finds it instead of building a second one.
                mInstance = new MainGameMgr();
                mInstance.mMainGame = new MainGameBase();
                mInstance.mRedMain = new RedMainBase();
            }
            return mInstance;
        }
    }

    /// <summary>
    /// 主游戏逻辑
    /// </summary>
    public MainGameBase mMainGame;

    /// <summary>
    /// 红包数值逻辑
    /// </summary>
    public RedMainBase mRedMain;
}
