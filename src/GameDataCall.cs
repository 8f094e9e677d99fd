/// <summary>
/// The game data entry: one LocalDataCall (lifetime record) and one DayDataCall (daily record).
/// Both only wrap GameData.Instance, so holding one of each is enough.
/// </summary>
public class GameDataCall
{
    private static GameDataCall mInstance;
    public static GameDataCall Instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new GameDataCall();
            }
            return mInstance;
        }
    }

    /// <summary>
    /// 本地(终身)数据
    /// </summary>
    public LocalDataCall LocalDataCall = new LocalDataCall();
    /// <summary>
    /// 当日数据
    /// </summary>
    public DayDataCall DayDataCall = new DayDataCall();
}
