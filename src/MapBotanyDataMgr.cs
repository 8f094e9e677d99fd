using System.Collections.Generic;
using BayatGames.SaveGamePro;

/// <summary>
/// Map plant data: what each park holds. Nothing else saves the board, so the data is loaded on
/// first use and saved under its own key after every change.
/// </summary>
public class MapBotanyDataMgr
{
    private static MapBotanyDataMgr mInstance;
    public static MapBotanyDataMgr Instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new MapBotanyDataMgr();
            }
            return mInstance;
        }
    }

    private static readonly string MapBotanyDataKey = "GAME_DATA_MAP_BOTANY";

    /// <summary>
    /// Park ID -> park info; an empty park has no entry.
    /// </summary>
    private Dictionary<int, ParkInfo> mDic_parkID_info;

    public MapBotanyDataMgr()
    {
        mDic_parkID_info = SaveGame.Load<Dictionary<int, ParkInfo>>(MapBotanyDataKey);
        if (mDic_parkID_info == null)
        {
            mDic_parkID_info = new Dictionary<int, ParkInfo>();
        }
    }

    /// <summary>
    /// The park's info, null when the park is empty.
    /// </summary>
    public ParkInfo GetInfo(int parkId)
    {
        return mDic_parkID_info.TryGet(parkId);
    }

    /// <summary>
    /// Stores the info for the park, or empties the park when info is null, and saves.
    /// </summary>
    public void UpdateInfo(int parkId, ParkInfo info)
    {
        if (info == null)
        {
            mDic_parkID_info.RemoveKey(parkId);
        }
        else
        {
            mDic_parkID_info.AddData(parkId, info);
        }
        SaveGame.Save(MapBotanyDataKey, mDic_parkID_info);
    }

    /// <summary>
    /// Park info: a plant (BotanyID 0 = none) or a map red envelope and its amount.
    /// </summary>
    public class ParkInfo
    {
        public int BotanyID;
        public int BotanyLv;
        public bool IsHaveRed;
        public int Volumes;
    }
}
