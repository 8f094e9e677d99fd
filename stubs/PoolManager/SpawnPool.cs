// Stand-in for Path-o-logical Games PoolManager: SpawnPool, a pool of reusable instances.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
    /// <summary>
    /// Instances are instantiated under this pool's transform and reused after Despawn
    /// (despawn = SetActive(false); respawn = position and rotation set, SetActive(true)).
    /// OnSpawned(SpawnPool) / OnDespawned(SpawnPool) are broadcast to the instance.
    /// Awake registers the pool in PoolManager.Pools under poolName (the GameObject's name when
    /// poolName is empty).
    /// </summary>
    public class SpawnPool : MonoBehaviour
    {
        public string poolName = "";

        // prefab -> every instance made from it; spawned instances -> spawn count (for timed despawns).
        private readonly Dictionary<Transform, List<Transform>> instances = new Dictionary<Transform, List<Transform>>();
        private readonly Dictionary<Transform, int> spawned = new Dictionary<Transform, int>();
        private int spawnCount;

        private void Awake()
        {
            if (string.IsNullOrEmpty(poolName))
            {
                poolName = gameObject.name;
            }
            PoolManager.Pools.Add(this);
        }

        private void OnDestroy()
        {
            PoolManager.Pools.Remove(this);
        }

        public Transform Spawn(Transform prefab, Vector3 pos, Quaternion rot)
        {
            if (prefab == null)
            {
                Debug.LogError("SpawnPool " + poolName + ": Spawn of a null prefab.");
                return null;
            }
            if (!instances.TryGetValue(prefab, out List<Transform> list))
            {
                list = new List<Transform>();
                instances.Add(prefab, list);
            }
            list.RemoveAll(t => t == null);
            Transform inst = list.Find(t => !spawned.ContainsKey(t));
            if (inst == null)
            {
                GameObject clone = Instantiate(prefab.gameObject, pos, rot, transform);
                clone.name = prefab.name;
                inst = clone.transform;
                list.Add(inst);
            }
            else
            {
                if (inst.parent != transform)
                {
                    inst.SetParent(transform, true);
                }
                inst.position = pos;
                inst.rotation = rot;
            }
            spawned[inst] = ++spawnCount;
            inst.gameObject.SetActive(true);
            inst.gameObject.BroadcastMessage("OnSpawned", this, SendMessageOptions.DontRequireReceiver);
            return inst;
        }

        /// <summary>
        /// Spawns the prefab view `Resources/Pool/prefabName`.
        /// </summary>
        public Transform Spawn(string prefabName)
        {
            return Spawn(prefabName, Vector3.zero, Quaternion.identity);
        }

        public Transform Spawn(string prefabName, Vector3 pos, Quaternion rot)
        {
            GameObject prefab = Resources.Load<GameObject>("Pool/" + prefabName);
            if (prefab == null)
            {
                Debug.LogError("SpawnPool " + poolName + ": no prefab 'Pool/" + prefabName + "'.");
                return null;
            }
            return Spawn(prefab.transform, pos, rot);
        }

        public ParticleSystem Spawn(ParticleSystem prefab, Vector3 pos, Quaternion rot)
        {
            Transform inst = Spawn(prefab.transform, pos, rot);
            return inst == null ? null : inst.GetComponent<ParticleSystem>();
        }

        public AudioSource Spawn(AudioSource prefab)
        {
            return Spawn(prefab, Vector3.zero, Quaternion.identity);
        }

        public AudioSource Spawn(AudioSource prefab, Vector3 pos, Quaternion rot)
        {
            Transform inst = Spawn(prefab.transform, pos, rot);
            return inst == null ? null : inst.GetComponent<AudioSource>();
        }

        /// <summary>
        /// Sends OnDespawned, moves the instance back under the pool and deactivates it. It goes to
        /// the back of its prefab's list, so the instance despawned longest ago is reused first.
        /// </summary>
        public void Despawn(Transform instance)
        {
            if (instance == null || !spawned.ContainsKey(instance))
            {
                Debug.LogError("SpawnPool " + poolName + ": Despawn of an instance this pool has not spawned.");
                return;
            }
            spawned.Remove(instance);
            foreach (List<Transform> list in instances.Values)
            {
                if (list.Remove(instance))
                {
                    list.Add(instance);
                    break;
                }
            }
            instance.gameObject.BroadcastMessage("OnDespawned", this, SendMessageOptions.DontRequireReceiver);
            if (instance.parent != transform)
            {
                instance.SetParent(transform, true);
            }
            instance.gameObject.SetActive(false);
        }

        /// <summary>
        /// Despawns the instance after `seconds` of player-loop time, unless it has been despawned
        /// (and maybe spawned again) in the meantime.
        /// </summary>
        public void Despawn(Transform instance, float seconds)
        {
            if (instance == null || !spawned.TryGetValue(instance, out int spawnId))
            {
                Debug.LogError("SpawnPool " + poolName + ": Despawn of an instance this pool has not spawned.");
                return;
            }
            StartCoroutine(DespawnLater(instance, spawnId, seconds));
        }

        public bool IsSpawned(Transform instance)
        {
            return instance != null && spawned.ContainsKey(instance);
        }

        private IEnumerator DespawnLater(Transform instance, int spawnId, float seconds)
        {
            yield return new WaitForSeconds(seconds);
            if (instance != null && spawned.TryGetValue(instance, out int current) && current == spawnId)
            {
                Despawn(instance);
            }
        }
    }
}
