/*
 * Experience pickup: when a plane-layer collider enters while the game runs, it adds the prop's
 * capacity to that plane's current experience and plays the pickup sound for the local player. It
 * then moves the same prop to a new random spot instead of removing it.
 */
using UnityEngine;

public class expprop : MonoBehaviour
{
    private Collider[] propHits;
    private Collider[] trapHits;

    #region 碰撞检测

    private void OnTriggerEnter(Collider col)
    {
        if (!GameCtrl.instance.isRuning)
        {
            return;
        }
        if (col.gameObject.layer == LayerCtrl.instance.planeLayer)
        {
            GameEntity plane = col.gameObject.GetEntity();
            if (plane.iD.value == GamingData.Instance.LocalID)
            {
                MusicCtrl.instance.GetItem();
            }
            //获得经验
            float currentEx = plane.currentExp.value;
            currentEx = currentEx + gameObject.GetEntity().propcapacity.value;
            plane.ReplaceCurrentExp(currentEx);
            RecreateExpprops(gameObject);
        }
    }
    #endregion

    #region 道具重新生成位置控制
    private void RecreateExpprops(GameObject prop)
    {
        bool isDone = false;
        float rangeSearch = 0.8f;
        while (!isDone)
        {
            isDone = true;
            // Candidate on the ground plane at y 0, within plus or minus MaxOffset on x and z.
            Vector3 randomV = new Vector3(Random.Range(-ScreenCount.MaxOffset, ScreenCount.MaxOffset), 0, Random.Range(-ScreenCount.MaxOffset, ScreenCount.MaxOffset));
            // A spot is rejected if a health or experience prop, which can include this prop at
            // its old place, or a cloud or black cloud trap lies within 0.8 of it; the loop draws
            // again until one passes.
            propHits = Physics.OverlapSphere(randomV, rangeSearch, LayerCtrl.instance.propsMask);
            for (int i = 0; i < propHits.Length; ++i)
            {
                if (propHits[i].gameObject.GetEntity().isHealthprop || propHits[i].gameObject.GetEntity().isExpprop)
                {
                    isDone = false;
                    break;
                }
            }

            trapHits = Physics.OverlapSphere(randomV, rangeSearch, LayerCtrl.instance.trapsMask);
            for (int i = 0; i < trapHits.Length; ++i)
            {
                if (trapHits[i].gameObject.GetEntity().isCloud || trapHits[i].gameObject.GetEntity().isBlackCloud)
                {
                    isDone = false;
                    break;
                }
            }

            if (isDone)
            {
                // Both the entity and the transform get the new position.
                prop.GetEntity().ReplacePosition(randomV);
                prop.transform.position = randomV;
            }
        }
    }
    #endregion
}
