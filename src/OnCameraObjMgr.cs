/*
 * Keeps a static list of on-camera objects without duplicates; CheckScenseState reads its count to
 * detect stuck levels.
 */
using System.Collections.Generic;
using UnityEngine;

public class OnCameraObjMgr
{
    public static void AddObj(GameObject obj)
    {
        if (mList.Contains(obj)) return;
        mList.Add(obj);
    }
    public static void RemoveObj(GameObject obj)
    {
        if (!mList.Contains(obj)) return;
        mList.Remove(obj);
    }
    public static int CamerObjNumbers => mList.Count;

    static List<GameObject> mList = new List<GameObject>();
}
