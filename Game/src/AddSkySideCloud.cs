/*
 * On Start, spawns 160 clouds in ten straight lines of 16 around the world origin, each a random
 * pick from five prefabs, parented to this object and put on the scene layer. Two rows run along x
 * beyond the positive z edge and two beyond the negative z edge, and three columns run along z on
 * each x side. The added flag means the spawning happens at most once.
 */
using System.Collections.Generic;
using UnityEngine;

public class AddSkySideCloud : MonoBehaviour 
{
    /// <summary>
    /// Set true once spawning finishes; if it is already true when Start runs, nothing is spawned.
    /// </summary>
    public bool added = false;
    private List<GameObject> gos;
    /// <summary>
    /// Half-width of the cloud ring in world units; every line starts at -34 along its own axis.
    /// </summary>
    private float offset = 34;
    /// <summary>
    /// Clouds per line; with size 5 a line covers 15 steps, from -34 to -34 + 15 * 5 = 41.
    /// </summary>
    private int maxNums = 16;
    /// <summary>
    /// Spacing between clouds in a line and between neighbouring parallel lines.
    /// </summary>
    private float size = 5;
    void Start()
    {
        if (added)
            return;
        gos = new List<GameObject>();    

        // Five prefabs loaded from a Resources folder; Random.Range with int bounds excludes the
        // upper bound, so index runs from 0 to 4.
        gos.Add(Resources.Load("BlackCloudbig1") as GameObject);
        gos.Add(Resources.Load("BlackCloudbig2") as GameObject);
        gos.Add(Resources.Load("BlackCloudbig3") as GameObject);
        gos.Add(Resources.Load("BlackCloudbig4") as GameObject);
        gos.Add(Resources.Load("BlackCloudbig5") as GameObject);
        for (int i = 0; i < maxNums; i++)
        {
            var index = Random.Range(0, gos.Count);
            GameObject g = Instantiate(gos[index]);
            // First row along x at z = 34; y is 0.1 for every cloud.
            g.transform.position = new Vector3(-offset + i*size, 0.1f, offset);
            // SetParent with its default arguments keeps the world position set just above.
            g.transform.SetParent(this.transform);
            // Reads the layer from the LayerCtrl singleton, so its instance must exist by the time
            // Start runs.
            g.layer = LayerCtrl.instance.sceneLayer;
        }

        for (int i = 0; i < maxNums; i++)
        {
            var index = Random.Range(0, gos.Count);
            GameObject g = Instantiate(gos[index]);
            // Second row one step further out, at z = 39.
            g.transform.position = new Vector3(-offset + i * size, 0.1f, offset + size);
            g.transform.SetParent(this.transform);
            g.layer = LayerCtrl.instance.sceneLayer;
        }
        for (int i = 0; i < maxNums; i++)
        {
            var index = Random.Range(0, gos.Count);
            GameObject g = Instantiate(gos[index]);
            // Rows on the negative z side: this one at z = -39, the next at z = -34.
            g.transform.position = new Vector3(-offset + i * size, 0.1f, -offset - size);
            g.transform.SetParent(this.transform);
            g.layer = LayerCtrl.instance.sceneLayer;
        }
        for (int i = 0; i < maxNums; i++)
        {
            var index = Random.Range(0, gos.Count);
            GameObject g = Instantiate(gos[index]);
            g.transform.position = new Vector3(-offset + i * size, 0.1f, -offset);
            g.transform.SetParent(this.transform);
            g.layer = LayerCtrl.instance.sceneLayer;
        }

        for (int i = 0; i < maxNums; i++)
        {
            var index = Random.Range(0, gos.Count);
            GameObject g = Instantiate(gos[index]);
            // Columns along z on the negative x side, at x = -34, -39 and -44 in turn.
            g.transform.position = new Vector3(-offset, 0.1f, -offset+ i*size);
            g.transform.SetParent(this.transform);
            g.layer = LayerCtrl.instance.sceneLayer;
        }
        for (int i = 0; i < maxNums; i++)
        {
            var index = Random.Range(0, gos.Count);
            GameObject g = Instantiate(gos[index]);
            g.transform.position = new Vector3(-offset - size, 0.1f, -offset + i * size);
            g.transform.SetParent(this.transform);
            g.layer = LayerCtrl.instance.sceneLayer;
        }
        for (int i = 0; i < maxNums; i++)
        {
            var index = Random.Range(0, gos.Count);
            GameObject g = Instantiate(gos[index]);
            g.transform.position = new Vector3(-offset - size*2, 0.1f, -offset + i * size);
            g.transform.SetParent(this.transform);
            g.layer = LayerCtrl.instance.sceneLayer;
        }

        for (int i = 0; i < maxNums; i++)
        {
            var index = Random.Range(0, gos.Count);
            GameObject g = Instantiate(gos[index]);
            // Columns along z on the positive x side, at x = 34, 39 and 44 in turn.
            g.transform.position = new Vector3(offset, 0.1f, -offset + i * size);
            g.transform.SetParent(this.transform);
            g.layer = LayerCtrl.instance.sceneLayer;
        }
        for (int i = 0; i < maxNums; i++)
        {
            var index = Random.Range(0, gos.Count);
            GameObject g = Instantiate(gos[index]);
            g.transform.position = new Vector3(offset + size, 0.1f, -offset + i * size);
            g.transform.SetParent(this.transform);
            g.layer = LayerCtrl.instance.sceneLayer;
        }
        for (int i = 0; i < maxNums; i++)
        {
            var index = Random.Range(0, gos.Count);
            GameObject g = Instantiate(gos[index]);
            g.transform.position = new Vector3(offset + size * 2, 0.1f, -offset + i * size);
            g.transform.SetParent(this.transform);
            g.layer = LayerCtrl.instance.sceneLayer;
        }

        added = true;
    }
}
