/*
 * Keeps plant lookups on one shared instance made on first use: the animation controller recorded
 * per park ID, and animation names per plant level and state, stored by AddBotanyNameDicInfo and
 * read by GetBotanyStateName.
 */
using System.Collections.Generic;

/// <summary>
/// 植物状态管理：每个等级每种状态的动画名缓存，以及每个底座上的植物动画控制
/// </summary>
public class BotanyStateMgr
{
    private static BotanyStateMgr mInstance;
    public static BotanyStateMgr Instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new BotanyStateMgr();
            }
            return mInstance;
        }
    }

    private Dictionary<int, BotanySpineContral> mDic_parkID_spine = new Dictionary<int, BotanySpineContral>();
    /// <summary>
    /// The outer key is the plant level; the inner map gives each state's animation name.
    /// </summary>
    private Dictionary<int, Dictionary<GameBotanyState, string>> mDic_lv_state_name = new Dictionary<int, Dictionary<GameBotanyState, string>>();

    /// <summary>
    /// 记录底座上的植物
    /// </summary>
    public void UpdateInfo(int parkId, BotanySpineContral spine)
    {
        mDic_parkID_spine.AddData(parkId, spine);
    }

    /// <summary>
    /// The cached animation name, null when not cached yet.
    /// </summary>
    public string GetBotanyStateName(int botanyLv, GameBotanyState state)
    {
        Dictionary<GameBotanyState, string> names = mDic_lv_state_name.TryGet(botanyLv);
        // A level with nothing stored yields null before the inner lookup.
        return names == null ? null : names.TryGet(state);
    }

    public void AddBotanyNameDicInfo(int botanyLv, GameBotanyState state, string animationName)
    {
        // A level's inner map is made with its first stored name; later states of that level go
        // into it.
        if (!mDic_lv_state_name.ContainsKey(botanyLv))
        {
            mDic_lv_state_name.Add(botanyLv, new Dictionary<GameBotanyState, string>());
        }
        mDic_lv_state_name[botanyLv].AddData(state, animationName);
    }
}
