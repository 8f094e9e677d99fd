// Stand-in for Path-o-logical Games PoolManager: the static registry of spawn pools.
using UnityEngine;

namespace PathologicalGames
{
    public static class PoolManager
    {
        /// <summary>
        /// Every registered SpawnPool by poolName. Cleared when the player loop resets.
        /// </summary>
        public static readonly SpawnPoolsDict Pools = new SpawnPoolsDict();

        static PoolManager()
        {
            PlayerLoop.Resetting += Pools.Clear;
        }
    }
}
