/*
 * Sets isInCloud on the entity of a plane-layer collider when it enters this trigger and clears it
 * on exit, but only while a run is active.
 */
using UnityEngine;
using DG.Tweening;

public class Cloud : MonoBehaviour
{
    void OnTriggerEnter(Collider col)
    {
        if (!GameCtrl.instance.isRuning)
        {
            return;
        }
        if (col.gameObject.layer == LayerCtrl.instance.planeLayer)
        {
            col.gameObject.GetEntity().isInCloud = true;
        }
    }
    void OnTriggerExit(Collider col)
    {
        // Exits during a stopped run are ignored, so a plane leaving then keeps isInCloud set.
        if (!GameCtrl.instance.isRuning)
        {
            return;
        }
        if (col.gameObject.layer == LayerCtrl.instance.planeLayer)
        {
            col.gameObject.GetEntity().isInCloud = false;
        }
    }
}
