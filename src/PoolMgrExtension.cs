using PathologicalGames;
using UnityEngine;

/// <summary>
/// 对象池扩展：从对象池取对象、回收对象
/// </summary>
public static class PoolMgrExtension
{
    /// <summary>
    /// Spawns objName from the pool at pos. With duration &gt; 0 it goes back to the pool by itself
    /// after duration seconds (effects use 1 s).
    /// </summary>
    public static Transform GetObjFromPool(string poolName, string objName, Vector3 pos = default(Vector3), float duration = 0)
    {
        SpawnPool pool = PoolManager.Pools[poolName];
        Transform obj = pool.Spawn(objName, pos, Quaternion.identity);
        if (duration > 0)
        {
            pool.Despawn(obj, duration);
        }
        return obj;
    }

    /// <summary>
    /// Returns the object to the pool. An object already back in the pool (a bullet that hit an
    /// enemy and then ends its flight) is left alone.
    /// </summary>
    public static void Recycle(this Transform trans, string poolName)
    {
        SpawnPool pool = PoolManager.Pools[poolName];
        if (pool.IsSpawned(trans))
        {
            pool.Despawn(trans);
        }
    }
}
