/*
 * Collects effect requests during a frame and spawns them in LateUpdate. Callers queue EFXItem
 * entries through the static instance. CountAroundPoint drops, of any two entries closer than 1
 * unit, the one with lower weight, then spawns the rest from pool "p" at their positions and
 * scales. The list is then cleared, so each request spawns at most once.
 */
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;
using PathologicalGames;

public class EFXCtrl : MonoBehaviour
{

    /// <summary>
    /// Set in Awake and reset in OnDestroy, so it is null while no controller exists.
    /// </summary>
    public static EFXCtrl instance;

    private List<EFXItem> listEFX = new List<EFXItem>();

    private void Awake()
    {
        instance = this;
    }

    private void OnDestroy()
    {
        instance = null;
    }

    private void LateUpdate()
    {
        if (listEFX == null || listEFX.Count == 0)
        {
            return;
        }
        CountAroundPoint();
        listEFX.Clear();
    }

    public void AddEFX(EFXItem item)
    {
        listEFX.Add(item);
    }

    private void CountAroundPoint()
    {
        if (listEFX.Count >= 2)
        {
            for (int i = 0; i < listEFX.Count - 1; i++)
            {
                for (int j = i + 1; j < listEFX.Count; j++)
                {
                    if (Vector3.Distance(listEFX[i].position, listEFX[j].position) < 1f)
                    {
                        // Of two effects closer than 1 unit, the one with the lower weight is
                        // dropped; on a tie the later one is dropped. The list has shifted, so the
                        // item now at i is compared again from i + 1.
                        CountWeight(listEFX, i, j);
                        // Example: three entries at one point with weights 2, 5 and 5. The 2 is
                        // removed against the first 5, then the two 5s tie and the later one goes,
                        // leaving one entry.
                        j = i;
                    }
                }
            }
        }
        for (int h = 0; h < listEFX.Count; h++)
        {
            // Entries without a prefab are skipped.
            if (listEFX[h].go != null)
            {
                Transform trans = PoolManager.Pools["p"].Spawn(listEFX[h].go, listEFX[h].position, Quaternion.identity);
                trans.localScale = Vector3.one * listEFX[h].scale;
            }
        }
    }

    private void CountWeight(List<EFXItem> list, int index0, int index1)
    {
        if (list == null)
        {
            return;
        }
        if (list.Count <= index0 || list.Count <= index1)
        {
            return;
        }
        if (list[index0].weight < list[index1].weight)
        {
            list.RemoveAt(index0);
        }
        else
        {
            list.RemoveAt(index1);
        }
    }
}

public class EFXItem
{
    public Vector3 position;
    public int weight;
    public GameObject go;
    public float scale;

    public void SetGO(Vector3 pos, int w, GameObject g, float s = 1f)
    {
        position = pos;
        weight = w;
        go = g;
        scale = s;
    }


}
