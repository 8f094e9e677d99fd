using System.Collections.Generic;
using BayatGames.SaveGamePro;
using GameModule.ShareBonus;
using UniRx;
using WeXin;

/// <summary>
/// 分红系统数据:全网收益、分红份数与排行来自游戏服务器,玩家拥有的分红植物数量保存在本地。
/// </summary>
public class GameShareRedInfoSender
{
    private static GameShareRedInfoSender mInstance;
    public static GameShareRedInfoSender Instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new GameShareRedInfoSender();
            }
            return mInstance;
        }
    }

    private static readonly string SaveKey = "GAME_DATA_SHARE_BONUS";

    /// <summary>
    /// 分红排行(ID, 拥有的份数)
    /// </summary>
    private static readonly List<ShareBonusPlayerInfo> mList_share = ShareBonusServer.Instance.Ranking.ConvertAll(row => new ShareBonusPlayerInfo() { ID = row.ID, ShareBonus = row.Parts });

    /// <summary>
    /// 全网昨日收益(元)
    /// </summary>
    public static ReactiveProperty<float> YesterdayAllEarn = new ReactiveProperty<float>(ShareBonusServer.Instance.YesterdayAllEarn);
    /// <summary>
    /// 全网历史收益(元),包括昨日
    /// </summary>
    public static ReactiveProperty<float> HistoryAllEarn = new ReactiveProperty<float>(ShareBonusServer.Instance.HistoryAllEarn);
    /// <summary>
    /// 今日全网收益(元)
    /// </summary>
    public static ReactiveProperty<float> TodayAllEarn = new ReactiveProperty<float>(ShareBonusServer.Instance.TodayAllEarn);
    /// <summary>
    /// 今日产出的分红份数
    /// </summary>
    public static ReactiveProperty<int> TodayCreatParts = new ReactiveProperty<int>(ShareBonusServer.Instance.TodayCreatParts);
    /// <summary>
    /// 全网分红份数 = 排行中的份数 + 玩家的份数
    /// </summary>
    public static ReactiveProperty<int> AllShareParts = new ReactiveProperty<int>();
    /// <summary>
    /// 玩家拥有的分红份数(保存)
    /// </summary>
    public static ReactiveProperty<int> PlayerShareBonus = new ReactiveProperty<int>();

    /// <summary>
    /// The player's saved parts are loaded before any of the values above is read, so a panel that
    /// subscribes without touching Instance still shows them.
    /// </summary>
    static GameShareRedInfoSender()
    {
        PlayerShareBonus.Value = SaveGame.Load<int>(SaveKey);
        UpdateAllShareParts();
    }

    public List<ShareBonusPlayerInfo> GetShareList()
    {
        return mList_share;
    }

    /// <summary>
    /// 增加玩家的分红份数,保存,并计入全网份数
    /// </summary>
    public void AddPlayerShareBonus(int add)
    {
        PlayerShareBonus.Value += add;
        SaveGame.Save<int>(SaveKey, PlayerShareBonus.Value);
        UpdateAllShareParts();
    }

    private static void UpdateAllShareParts()
    {
        int all = PlayerShareBonus.Value;
        foreach (ShareBonusPlayerInfo item in mList_share)
        {
            all += item.ShareBonus;
        }
        AllShareParts.Value = all;
    }
}
