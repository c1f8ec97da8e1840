using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Pulses the effect image each time a touch starts on this object's ETCJoystick: the image is
/// shown at scale 1, grown to 1.5 over 0.5 seconds, then hidden. OnDisable removes the listener
/// that OnEnable added.
/// </summary>
public class Joyattackeffective : MonoBehaviour
{
    public Image effectiveimage;
    void OnEnable ()
    {
        effectiveimage.enabled = false;
        transform.GetComponent<ETCJoystick>().onTouchStart.AddListener(ShowEffective);
    }

    void ShowEffective()
    {

        effectiveimage.enabled = true;
        effectiveimage.transform.localScale = Vector3.one;
        effectiveimage.transform.DOKill();
        effectiveimage.transform.DOScale(1.5f, 0.5f).OnComplete(() =>
        {
            effectiveimage.enabled = false;
        });

    }

    void OnDisable()
    {
        transform.GetComponent<ETCJoystick>().onTouchStart.RemoveListener(ShowEffective);
    }
}
