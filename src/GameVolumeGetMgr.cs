/// <summary>
/// 红包卷奖励规则的入口。The rules themselves are GameVolumeGetInfo's; this only holds the one
/// instance.
/// </summary>
public class GameVolumeGetMgr
{
    private static GameVolumeGetInfo mInstance;
    public static GameVolumeGetInfo Instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new GameVolumeGetInfo();
            }
            return mInstance;
        }
    }
}
