/*
 * Loops endlessly, creating a SpawnPool from the prefab every two seconds. One copy is destroyed
 * by its pool name and the next through DestroyAll.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Bug Repro
/// </summary>
public class DeleteAndCreateInSameFrame : MonoBehaviour
{
    public PathologicalGames.SpawnPool poolPrefab;

    void Start()
    {
        StartCoroutine(DoIt());
    }

    IEnumerator DoIt()
    {
        while (true)
        {
            var pool = Instantiate(poolPrefab);
            yield return new WaitForSeconds(2f);
            PathologicalGames.PoolManager.Pools.Destroy(pool.poolName);

            pool = Instantiate(poolPrefab);
            yield return new WaitForSeconds(2f);
            PathologicalGames.PoolManager.Pools.DestroyAll();
        }
    }
}
