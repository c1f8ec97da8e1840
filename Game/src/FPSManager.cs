/*
 * Static frame-rate settings: fps sets the target frame rate and converts seconds to frames.
 */
using UnityEngine;
using DG.Tweening;
public class FPSManager : MonoBehaviour
{
    public static int fps = 30;

    private static float _lerpValue = -1;
    public static float lerpValue
    {
        get
        {
            if (_lerpValue == -1)
            {
                // Integer division, cached on first read: fps 30 gives 2.
                _lerpValue = 60 / fps;
            }
            return _lerpValue;
        }
    }
    void Start()
    {
    }
}
