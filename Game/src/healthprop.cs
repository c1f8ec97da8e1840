using Entitas;
using UnityEngine;

/// <summary>
/// Healing pickup that relocates on pickup instead of being destroyed.
/// </summary>
public class healthprop : MonoBehaviour
{
    private Collider[] col;
    private Collider[] col2;

    private void OnTriggerEnter(Collider col)
    {
        if (!GameCtrl.instance.isRuning)
        {
            return;
        }
        // Heals any plane, not just the local one; the sound plays only for the local plane.
        if (col.gameObject.layer == LayerCtrl.instance.planeLayer)
        {
            GameEntity localplane = col.gameObject.GetEntity();
            float health;
            health = localplane.currentHealth.value;
            if (localplane.iD.value == GamingData.Instance.LocalID)
            {
                MusicCtrl.instance.GetHealth();
            }
            health += base.gameObject.GetEntity().propcapacity.value;
            // Healing is capped at the plane's total health.
            if (health > localplane.totalHealth.value)
            {
                health = localplane.totalHealth.value;
            }
            localplane.ReplaceCurrentHealth(health);
            RecreateHealthprops(base.gameObject);
        }
    }

    private void RecreateHealthprops(GameObject obj)
    {
        bool caninstance = false;
        float radius = 0.8f;
        // Keeps drawing random spots until one has no prop or cloud within 0.8; both the entity
        // position and the transform are moved.
        while (!caninstance)
        {
            caninstance = true;
            Vector3 position = new Vector3(UnityEngine.Random.Range(-ScreenCount.MaxOffset, ScreenCount.MaxOffset), 0, UnityEngine.Random.Range(-ScreenCount.MaxOffset, ScreenCount.MaxOffset));
            col = Physics.OverlapSphere(position, radius, (int)LayerCtrl.instance.propsMask);
            for (int j = 0; j < col.Length; j++)
            {
                if (col[j].gameObject.GetEntity().isHealthprop || col[j].gameObject.GetEntity().isExpprop)
                {
                    caninstance = false;
                    break;
                }
            }
            col2 = Physics.OverlapSphere(position, radius, (int)LayerCtrl.instance.trapsMask);
            for (int j = 0; j < col2.Length; j++)
            {
                if (col2[j].gameObject.GetEntity().isCloud || col2[j].gameObject.GetEntity().isBlackCloud)
                {
                    caninstance = false;
                    break;
                }
            }
            if (caninstance)
            {
                obj.GetEntity().ReplacePosition(position);
                obj.transform.position = position;
            }
        }
    }
}
