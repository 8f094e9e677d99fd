/*
 * In an endless coroutine, spawns the particle prefab from the pool named poolName at this
 * object's position and rotation, then waits spawnInterval seconds.
 */
using UnityEngine;
using System.Collections;
using PathologicalGames;

/// <summary>
/// Really Simple Particle Spawner
/// </summary>
public class ReallySimpleParticleSpawner : MonoBehaviour
{
    public string poolName;
    public ParticleSystem prefab;
    public float spawnInterval = 1;

    void Start()
    {
        StartCoroutine(ParticleSpawner());
    }

    IEnumerator ParticleSpawner()
    {
        while (true)
        {
            // The pool is looked up by name on every pass, so it only has to exist when each spawn
            // happens.
            PoolManager.Pools[poolName].Spawn(
                prefab,
                transform.position,
                transform.rotation
                );
            yield return new WaitForSeconds(spawnInterval);
        }
    }
}
