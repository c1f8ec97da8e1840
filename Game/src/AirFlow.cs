/*
 * While the game is running, marks a living plane (plane layer, no NoHealth flag) that enters this
 * trigger as in an air flow and stores this flow's entity ID on it. On exit, both the flag and the
 * stored ID are cleared.
 */
using UnityEngine;

public class AirFlow : MonoBehaviour
{
    private GameEntity selfEntity;
    void Start()
    {
        selfEntity = gameObject.GetEntity();
    }

    private void OnDestroy()
    {
        selfEntity = null;
    }

    private void OnTriggerEnter(Collider col)
    {
        if (!GameCtrl.instance.isRuning)
        {
            return;
        }
        if (col.gameObject.layer == LayerCtrl.instance.planeLayer)
        {
            if (!col.gameObject.GetEntity().isNoHealth)//判断该飞机是否还存活
            {
                col.gameObject.GetEntity().isInAirFlow = true;
                // The ID comes from selfEntity, which is only set in Start. This relies on Start
                // having run before the first trigger contact.
                col.gameObject.GetEntity().ReplaceAirFlowEntity(selfEntity.iD.value);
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
            // The plane is only cleared when its flag is set. A plane that entered while it had no
            // health never got the flag, so nothing is removed for it.
            if (col.gameObject.GetEntity().isInAirFlow)
            {
                col.gameObject.GetEntity().isInAirFlow = false;
                col.gameObject.GetEntity().RemoveAirFlowEntity();
            }
        }
    }
}
