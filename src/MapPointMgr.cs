/*
 * Lazily created singleton holding two maps: each path slot to the enemy in it, with null meaning
 * free, and each spawn point to its path slots. CreatPoint fills both at startup. EnemyContralBase
 * reads and updates slot occupancy as enemies step and die, and LevelEnmeyMgr reads the spawn map
 * to place enemies.
 */
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// 地图点管理
/// </summary>
public class MapPointMgr
{
    private static MapPointMgr mInstace;
    public static MapPointMgr Instance
    {
        get
        {
            if (mInstace == null)
            {
                mInstace = new MapPointMgr();
            }
            return mInstace;
        }
    }

    //行为点字典
    private Dictionary<Transform, Transform> mDic_nullPint_enemy = new Dictionary<Transform, Transform>();

    /// <summary>
    /// 每个生成的敌人检索列表，dic.Key:行为对象,dic_value:敌人预设.
    /// </summary>
    public Dictionary<Transform, List<Transform>> mDic_creatpoint_points = new Dictionary<Transform, List<Transform>>();


    //添加地图行为点信息（需要保证传入的mtrans断定是有意义的）
    public void AddNullPoint(Transform mtrans, Transform menemy)
    {
        // A null slot is ignored; a dying enemy that never claimed a slot passes null here.
        if (mtrans == null) return;
        mDic_nullPint_enemy.AddData(mtrans, menemy);
    }

    //检索指定行为点信息
    public Transform GetPointObj(Transform mtrans)
    {
        return mDic_nullPint_enemy.TryGet(mtrans);
    }

    //添加检索列表
    public void AddPointList(Transform creatPint, List<Transform> mlist)
    {
        mDic_creatpoint_points.AddData(creatPint, mlist);
    }
}
