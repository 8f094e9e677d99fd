/// <summary>
/// The entry to the voucher reward rules. The rules themselves are GameVolumeGetInfo's; this only
/// holds the one instance.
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
