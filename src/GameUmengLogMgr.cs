/*
 * Keeps a saved record of the (day, task row) pairs whose red-envelope task completion has been
 * logged, so each one is reported once across sessions. RedTask_AddCompleteInfo ignores a pair
 * already recorded and saves the whole map after each new one.
 */
using System.Collections.Generic;
using BayatGames.SaveGamePro;

/// <summary>
/// 友盟统计记录: 记住已经统计过的红包任务完成(天, 任务序号), 保存后每个完成只统计一次
/// </summary>
public class GameUmengLogMgr
{
    private static GameUmengLogMgr mInstance;
    public static GameUmengLogMgr Instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new GameUmengLogMgr();
            }
            return mInstance;
        }
    }

    private static readonly string SaveKey = "GAME_DATA_UMENG_LOG";

    /// <summary>
    /// Day -> task rows whose completion was already logged.
    /// </summary>
    private Dictionary<int, List<int>> mDic_day_tasksIndex;

    public GameUmengLogMgr()
    {
        // A null load is replaced by an empty map, so later lookups and adds never meet null.
        mDic_day_tasksIndex = SaveGame.Load<Dictionary<int, List<int>>>(SaveKey);
        if (mDic_day_tasksIndex == null)
        {
            mDic_day_tasksIndex = new Dictionary<int, List<int>>();
        }
    }

    public bool RedTask_tasksIndexIsLog(int day, int index)
    {
        return mDic_day_tasksIndex.ContainsKey(day) && mDic_day_tasksIndex[day].Contains(index);
    }

    public void RedTask_AddCompleteInfo(int day, int index)
    {
        // Returning early keeps each day's list free of duplicates and skips a save when nothing
        // changed.
        if (RedTask_tasksIndexIsLog(day, index))
        {
            return;
        }
        if (!mDic_day_tasksIndex.ContainsKey(day))
        {
            mDic_day_tasksIndex.Add(day, new List<int>());
        }
        mDic_day_tasksIndex[day].Add(index);
        SaveGame.Save(SaveKey, mDic_day_tasksIndex);
    }
}
