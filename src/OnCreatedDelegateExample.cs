/*
 * In Awake, registers RunMe with PoolManager for the pool named poolName, and RunMe logs that
 * pool's name when called.
 */
using UnityEngine;
using PathologicalGames;

public class OnCreatedDelegateExample : MonoBehaviour
{
    public string poolName = "Shapes";

    void Awake()
    {
        PoolManager.Pools.AddOnCreatedDelegate(poolName, RunMe);
    }

    public void RunMe(SpawnPool pool)
    {
        Debug.Log("OnCreatedDelegateExample RunMe ran for pool " + pool.poolName);
    }
}
