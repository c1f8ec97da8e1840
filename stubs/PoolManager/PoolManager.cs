// Stand-in for Path-o-logical's PathologicalGames.PoolManager (plug-in not available here): the
// registry of scene pools by name, filled by each SpawnPool's Awake.
using System.Collections.Generic;

namespace PathologicalGames
{
    public static class PoolManager
    {
        public static readonly SpawnPoolsDict Pools = new SpawnPoolsDict();
    }

    public class SpawnPoolsDict
    {
        readonly Dictionary<string, SpawnPool> pools = new Dictionary<string, SpawnPool>();

        // A pool whose object was destroyed (e.g. with its scene) no longer counts.
        public SpawnPool this[string poolName]
        {
            get
            {
                SpawnPool pool;
                if (!pools.TryGetValue(poolName, out pool) || pool == null)
                {
                    throw new KeyNotFoundException("No SpawnPool named '" + poolName + "' in the scene");
                }
                return pool;
            }
        }

        internal void Add(SpawnPool pool)
        {
            pools[pool.poolName] = pool;
        }

        internal void Remove(SpawnPool pool)
        {
            SpawnPool current;
            if (pools.TryGetValue(pool.poolName, out current) && ReferenceEquals(current, pool))
            {
                pools.Remove(pool.poolName);
            }
        }
    }
}
