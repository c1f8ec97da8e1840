using UnityEngine;

/// <summary>
/// Damage pulse zone. Its collider starts solid and acts as a trigger only briefly.
/// </summary>
public class BlackCloud : MonoBehaviour
{

    private BoxCollider col;
    private float t;
    void Awake()
    {
        col = GetComponent<BoxCollider>();
        col.isTrigger = false;
        t = 0;
    }

    void FixedUpdate()
    {
        // Once t passes 1 it resets to 0, so the collider is a trigger only in that one physics
        // step, about once per second; stepping with physics keeps a pulse from falling between
        // steps.
        t += Time.deltaTime;
        if (t > 1)
        {
            t = 0;
        }
        if (t == 0)
        {
            if (!col.isTrigger)
            {
                col.isTrigger = true;
            }
        }
        else
        {
            if (col.isTrigger)
            {
                col.isTrigger = false;

            }
        }
    }

    private void OnTriggerEnter(Collider col)
    {
        if (!GameCtrl.instance.isRuning)
        {
            return;
        }

        if (col.gameObject.layer == LayerCtrl.instance.planeLayer)
        {

            // Setting this flag adds the plane to the InBlackCloud group, which is what
            // PlaneMonoScript deals damage from.
            col.gameObject.GetEntity().isInBlackCloud = true;
            // Only the local player hears the black-cloud sound.
            if (col.gameObject.GetEntity().iD.value == GamingData.Instance.LocalID)
            {
                MusicCtrl.instance.BlackCloud();
            }
        }
    }

    private void OnTriggerExit(Collider col)
    {
        if (!GameCtrl.instance.isRuning)
        {
            return;
        }
        if (col.gameObject.layer == LayerCtrl.instance.planeLayer)
        {
            col.gameObject.GetEntity().isInBlackCloud = false;
        }
    }




}
