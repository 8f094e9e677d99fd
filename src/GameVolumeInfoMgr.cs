using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 红包卷来源记录:按来源累计发放的红包卷
/// </summary>
public class GameVolumeInfoMgr
{
    private static GameVolumeInfoMgr mInstance;
    public static GameVolumeInfoMgr Instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new GameVolumeInfoMgr();
            }
            return mInstance;
        }
    }

    /// <summary>
    /// Total granted per reason since the game started, e.g. "抽奖奖励" → 1233. Kept in memory only.
    /// </summary>
    public readonly Dictionary<string, int> mDic_reason_volume = new Dictionary<string, int>();

    /// <summary>
    /// Adds volume to the reason's total and logs the new total.
    /// </summary>
    public void AddInfo(string reason, int volume)
    {
        int total;
        mDic_reason_volume.TryGetValue(reason, out total);
        total += volume;
        mDic_reason_volume[reason] = total;
        Debug.Log(string.Format("红包卷来源:{0} +{1} 累计{2}", reason, volume, total));
    }
}
