// Stand-in for Path-o-logical's PathologicalGames.SpawnPool (plug-in not available here): a scene
// pool that reuses despawned instances of a prefab and instantiates new ones under itself.
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
    public class SpawnPool : MonoBehaviour
    {
        // Registered under this name, or under the GameObject's name when empty.
        public string poolName = "";

        readonly Dictionary<GameObject, List<Transform>> despawned = new Dictionary<GameObject, List<Transform>>();
        readonly Dictionary<Transform, GameObject> prefabOf = new Dictionary<Transform, GameObject>();

        void Awake()
        {
            if (string.IsNullOrEmpty(poolName))
            {
                poolName = gameObject.name;
            }
            PoolManager.Pools.Add(this);
        }

        void OnDestroy()
        {
            PoolManager.Pools.Remove(this);
        }

        // Reuses a despawned instance of the prefab (posed, then activated) or instantiates one.
        public Transform Spawn(GameObject prefab, Vector3 pos, Quaternion rot)
        {
            List<Transform> free;
            if (despawned.TryGetValue(prefab, out free))
            {
                free.RemoveAll(t => t == null);
                if (free.Count > 0)
                {
                    Transform reused = free[0];
                    free.RemoveAt(0);
                    reused.position = pos;
                    reused.rotation = rot;
                    reused.gameObject.SetActive(true);
                    return reused;
                }
            }
            // Instances destroyed elsewhere (effects that destroy themselves) are forgotten.
            foreach (var known in prefabOf.Keys)
            {
                if (known == null)
                {
                    prefabOf.Remove(known);
                }
            }
            GameObject go = Instantiate(prefab, pos, rot, transform);
            prefabOf[go.transform] = prefab;
            return go.transform;
        }

        // Deactivates an instance of this pool and keeps it for the next Spawn of its prefab.
        public void Despawn(Transform instance)
        {
            GameObject prefab;
            if (instance == null || !prefabOf.TryGetValue(instance, out prefab))
            {
                Debug.LogWarning("SpawnPool " + poolName + ": " + instance + " was not spawned by this pool");
                return;
            }
            instance.gameObject.SetActive(false);
            List<Transform> free;
            if (!despawned.TryGetValue(prefab, out free))
            {
                free = new List<Transform>();
                despawned[prefab] = free;
            }
            if (!free.Contains(instance))
            {
                free.Add(instance);
            }
        }
    }
}
