/*
 * Floats this text 7.4 units along z and fades its alpha to 0, both over 3 seconds, then destroys
 * the object once they end; Start also calls MusicCtrl's KillLater.
 */
using DG.Tweening;
using UnityEngine;

public class ShootDowMono : MonoBehaviour
{
    Vector3 endPosition;

	void Start () {
        MusicCtrl.instance.KillLater();
	    endPosition = new Vector3(transform.position.x,transform.position.y,transform.position.z+7.4f);
        transform.DOMove(endPosition, 3f);
	    Color c = transform.GetComponent<UnityEngine.UI.Text>().color;
        Color newC=new Color(c.r,c.g,c.b,0);
        transform.GetComponent<UnityEngine.UI.Text>().DOColor(newC, 3f);
        Destroy(gameObject,3f);
    }


}
