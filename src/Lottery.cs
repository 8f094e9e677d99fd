using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 抽奖:按权重随机
/// </summary>
public static class Lottery
{
    /// <summary>
    /// Draws one key of id→weight, each with a chance proportional to its weight; for example
    /// {1:10, 2:30} gives 1 a quarter of the time. Keys with a weight of 0 or less are never drawn,
    /// and 0 is returned when no weight is positive.
    /// </summary>
    public static int GetRewardID_Int(Dictionary<int, int> idWeight)
    {
        int allWeight = 0;
        foreach (KeyValuePair<int, int> item in idWeight)
        {
            if (item.Value > 0)
            {
                allWeight += item.Value;
            }
        }
        if (allWeight <= 0)
        {
            return 0;
        }

        // Unity's integer Random.Range excludes the maximum, so the roll is 0 to allWeight-1.
        int roll = Random.Range(0, allWeight);
        foreach (KeyValuePair<int, int> item in idWeight)
        {
            if (item.Value <= 0)
            {
                continue;
            }
            if (roll < item.Value)
            {
                return item.Key;
            }
            roll -= item.Value;
        }
        return 0;
    }
}
