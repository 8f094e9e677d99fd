// Stand-in for Path-o-logical Games PoolManager: SpawnPoolsDict, the pools by name.
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
    public class SpawnPoolsDict
    {
        public delegate void OnCreatedDelegate(SpawnPool pool);

        private readonly Dictionary<string, SpawnPool> pools = new Dictionary<string, SpawnPool>();
        private readonly Dictionary<string, OnCreatedDelegate> onCreated = new Dictionary<string, OnCreatedDelegate>();

        /// <summary>
        /// The pool registered under poolName; KeyNotFoundException when there is none.
        /// </summary>
        public SpawnPool this[string poolName]
        {
            get
            {
                if (!pools.TryGetValue(poolName, out SpawnPool pool))
                {
                    throw new KeyNotFoundException("PoolManager: no SpawnPool named '" + poolName + "'.");
                }
                return pool;
            }
        }

        /// <summary>
        /// Removes the pool from the registry and destroys its GameObject (with every instance).
        /// False when there is no such pool.
        /// </summary>
        public bool Destroy(string poolName)
        {
            if (!pools.TryGetValue(poolName, out SpawnPool pool))
            {
                Debug.LogError("PoolManager: cannot destroy '" + poolName + "', no such pool.");
                return false;
            }
            pools.Remove(poolName);
            Object.Destroy(pool.gameObject);
            return true;
        }

        public void DestroyAll()
        {
            List<SpawnPool> all = new List<SpawnPool>(pools.Values);
            pools.Clear();
            foreach (SpawnPool pool in all)
            {
                if (pool != null)
                {
                    Object.Destroy(pool.gameObject);
                }
            }
        }

        /// <summary>
        /// Calls createdDelegate each time a pool named poolName registers.
        /// </summary>
        public void AddOnCreatedDelegate(string poolName, OnCreatedDelegate createdDelegate)
        {
            onCreated.TryGetValue(poolName, out OnCreatedDelegate existing);
            onCreated[poolName] = existing + createdDelegate;
        }

        internal void Add(SpawnPool pool)
        {
            if (pools.ContainsKey(pool.poolName))
            {
                Debug.LogError("PoolManager: a SpawnPool named '" + pool.poolName + "' already exists; the new one is not registered.");
                return;
            }
            pools.Add(pool.poolName, pool);
            if (onCreated.TryGetValue(pool.poolName, out OnCreatedDelegate created) && created != null)
            {
                created(pool);
            }
        }

        internal void Remove(SpawnPool pool)
        {
            if (pool.poolName != null && pools.TryGetValue(pool.poolName, out SpawnPool registered) && ReferenceEquals(registered, pool))
            {
                pools.Remove(pool.poolName);
            }
        }

        internal void Clear()
        {
            pools.Clear();
            onCreated.Clear();
        }
    }
}
