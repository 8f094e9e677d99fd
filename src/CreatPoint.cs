/*
 * Registers each child of PathPoints as a free map slot and stores the child list under this
 * object's transform, which LevelEnmeyMgr then uses as a spawn point and its path.
 */
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// 创建通行点与地图拼接行为点.
/// </summary>
public class CreatPoint : MonoBehaviour
{
    [Header("目标点")]
    public Transform PathPoints;

    private List<Transform> mList_points_null;

    private static readonly float mPointDisMoveTime = 0.2f;

    void Start()
    {
        mList_points_null = new List<Transform>(PathPoints.childCount);

        // Children are added in reverse, so list index 0 is the last child; enemies start near the
        // end of the list and walk down toward index 0.
        for (int i = PathPoints.childCount - 1; i >= 0; i--)
        {
            mList_points_null.Add(PathPoints.GetChild(i));

            MapPointMgr.Instance.AddNullPoint(PathPoints.GetChild(i), null);
        }

        MapPointMgr.Instance.AddPointList(transform, mList_points_null);
    }
}
