/*
 * Caches enemy animation names by enemy ID and state in a lazily created singleton, with one inner
 * map per enemy; callers look a name up first and add it once they have built it.
 */
using System.Collections.Generic;

/// <summary>
/// 敌人动画名缓存：敌人ID + 状态 -> 动画名
/// </summary>
public class EnemySpineNameMgr
{
    private static EnemySpineNameMgr mInstance;
    public static EnemySpineNameMgr Instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new EnemySpineNameMgr();
            }
            return mInstance;
        }
    }

    private Dictionary<int, Dictionary<EnemySpineState, string>> mDic_id_state_name = new Dictionary<int, Dictionary<EnemySpineState, string>>();

    /// <summary>
    /// The cached animation name, null when not cached yet.
    /// </summary>
    public string GetSpineNameOnState(int enemyId, EnemySpineState state)
    {
        // An unknown enemy ID gives null before the state lookup, so the inner lookup never runs
        // on a missing map.
        Dictionary<EnemySpineState, string> names = mDic_id_state_name.TryGet(enemyId);
        return names == null ? null : names.TryGet(state);
    }

    public void AddSpineNameToDic(int enemyId, EnemySpineState state, string name)
    {
        // The inner map is made on the first name added for an enemy, and that enemy's later
        // states go into the same map.
        if (!mDic_id_state_name.ContainsKey(enemyId))
        {
            mDic_id_state_name.Add(enemyId, new Dictionary<EnemySpineState, string>());
        }
        mDic_id_state_name[enemyId].AddData(state, name);
    }
}
