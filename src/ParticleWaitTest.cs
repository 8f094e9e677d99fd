/*
 * Repeatedly spawns the particle prefab from a named pool at the prefab's own position and
 * rotation. Each cycle waits until that emitter is no longer alive, then spawns a second that is
 * despawned after two seconds and a third that is left to run.
 */
using UnityEngine;
using System.Collections;
using PathologicalGames;

/// <summary>
/// How to make sure a particle has finished.
/// </summary>
public class ParticleWaitTest : MonoBehaviour
{
    public string particlesPoolName;
    public ParticleSystem particleSystemPrefab;
    public float spawnInterval = .25f;

    IEnumerator Start()
    {
        // The pool is fetched once, so it must be registered under this name by the time Start
        // runs.
        SpawnPool particlesPool = PoolManager.Pools[particlesPoolName];
        ParticleSystem prefab = particleSystemPrefab;
        Vector3 prefabXform = particleSystemPrefab.transform.position;
        Quaternion prefabRot = particleSystemPrefab.transform.rotation;

        while (true)
        {
            yield return new WaitForSeconds(spawnInterval);

            ParticleSystem emitter = particlesPool.Spawn(prefab, prefabXform, prefabRot);
            // IsAlive(true) includes child systems, and because the check runs every three
            // seconds, the next spawn can start up to three seconds after the effect ends.
            while (emitter.IsAlive(true))
                yield return new WaitForSeconds(3);

            ParticleSystem emitter2 = particlesPool.Spawn(prefab, prefabXform, prefabRot);
            // The two-second delay schedules the despawn instead of returning the emitter at once.
            particlesPool.Despawn(emitter2.transform, 2f);
            yield return new WaitForSeconds(2);
            particlesPool.Spawn(prefab, prefabXform, prefabRot);
        }
    }
}
