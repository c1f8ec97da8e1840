/*
 * When a plane enters this pickup's trigger during a running match, the pickup adds its capacity
 * to the plane's current health, capped at total health. The same object is then moved to a new
 * random free spot instead of being destroyed, using the spacing rule of GameCtrl's prop
 * arranging.
 */
using Entitas;
using UnityEngine;

public class healthprop : MonoBehaviour
{
    private Collider[] propHits;
    private Collider[] trapHits;

    private void OnTriggerEnter(Collider col)
    {
        if (!GameCtrl.instance.isRuning)
        {
            return;
        }
        if (col.gameObject.layer == LayerCtrl.instance.planeLayer)
        {
            // The collider's GameObject must have an entity carrying currentHealth, totalHealth
            // and iD components.
            GameEntity planeEntity = col.gameObject.GetEntity();
            float health;
            health = planeEntity.currentHealth.value;
            if (planeEntity.iD.value == GamingData.Instance.LocalID)
            {
                // The pickup sound plays only for the local player's plane.
                MusicCtrl.instance.GetHealth();
            }
            health += base.gameObject.GetEntity().propcapacity.value;
            if (health > planeEntity.totalHealth.value)
            {
                health = planeEntity.totalHealth.value;
            }
            planeEntity.ReplaceCurrentHealth(health);
            RecreateHealthprops(base.gameObject);
        }
    }

    /// <summary>
    /// Keeps drawing random points until none lies within 0.8 of a health or exp prop, a cloud or a
    /// black cloud, all within one call. It then moves both the entity position and the transform.
    /// </summary>
    private void RecreateHealthprops(GameObject prop)
    {
        bool caninstance = false;
        float radius = 0.8f;
        while (!caninstance)
        {
            caninstance = true;
            Vector3 position = new Vector3(UnityEngine.Random.Range(-ScreenCount.MaxOffset, ScreenCount.MaxOffset), 0, UnityEngine.Random.Range(-ScreenCount.MaxOffset, ScreenCount.MaxOffset));
            propHits = Physics.OverlapSphere(position, radius, LayerCtrl.instance.propsMask);
            for (int j = 0; j < propHits.Length; j++)
            {
                if (propHits[j].gameObject.GetEntity().isHealthprop || propHits[j].gameObject.GetEntity().isExpprop)
                {
                    caninstance = false;
                    break;
                }
            }
            trapHits = Physics.OverlapSphere(position, radius, LayerCtrl.instance.trapsMask);
            for (int j = 0; j < trapHits.Length; j++)
            {
                if (trapHits[j].gameObject.GetEntity().isCloud || trapHits[j].gameObject.GetEntity().isBlackCloud)
                {
                    caninstance = false;
                    break;
                }
            }
            if (caninstance)
            {
                prop.GetEntity().ReplacePosition(position);
                prop.transform.position = position;
            }
        }
    }
}
