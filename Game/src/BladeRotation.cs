/*
 * Each frame, while ScreenCount reports the position on screen, spins blade about its local
 * forward axis by speed degrees.
 */
using UnityEngine;

public class BladeRotation : MonoBehaviour {


    public GameObject blade;
    public bool clockWise = true;
    public float speed = 7;
    void Update()
    {
        if (ScreenCount.IsInScreen(transform.position))
        {
            blade.transform.Rotate(Vector3.forward * speed);
        }
    }

}
