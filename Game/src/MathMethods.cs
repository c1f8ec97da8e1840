/*
 * Static math helpers: a rotation between two directions, an arc interpolation around a centre,
 * and crit-adjusted damage that is divided per frame for lasers.
 */
using UnityEngine;

public class MathMethods : MonoBehaviour
{
    /// <summary>
    /// For unit u and v the result is the unit quaternion rotating u onto v. For example, u=(1,0,0)
    /// and v=(0,1,0) give norm √2, w=(0,0,0.707) and a w part of 0.707: 90° about z. Opposite
    /// vectors give a zero divisor.
    /// </summary>
    public static Quaternion FromTwoVectors(Vector3 u, Vector3 v)
    {
        float norm_u_norm_v = Mathf.Sqrt(2f + 2f * Vector3.Dot(u, v));
        Vector3 w = (1f / (norm_u_norm_v)) * Vector3.Cross(u, v);
        return new Quaternion(w.x, w.y, w.z, 0.5f * norm_u_norm_v);
    }

    /// <summary>
    /// Interpolates along an arc by slerping the offsets from cent and adding cent back, with the
    /// factor scaled by FPSManager.lerpValue.
    /// </summary>
    public static Vector3 SlerpPoint(Vector3 start, Vector3 end, Vector3 cent, float lerpValue)
    {
        Vector3 offset = cent;
        Vector3 firstoffset = start - offset;
        Vector3 lastoffset = end - offset;
        Vector3 slerpPoint = Vector3.Slerp(firstoffset, lastoffset, lerpValue * FPSManager.lerpValue);
        slerpPoint += offset;
        return slerpPoint;
    }

    /// <summary>
    /// Rolls a crit against crit as a probability in [0,1]. Lasers are spread per frame: with init
    /// 30 at 60 fps, that is 0.5, or 0.75 on a crit; other damage is 30 or 45.
    /// </summary>
    public static float DamageAfterCirt(float init, float crit, bool isLaser)
    {
        float critvalue = Random.Range(0f, 1f);
        if (critvalue <= crit)
        {
            if (isLaser)
            {
                return init / FPSManager.fps * 1.5f;
            }
            else
            {
                return init * 1.5f;
            }
        }
        else
        {
            if (isLaser)
            {
                return init / FPSManager.fps;
            }
        }
        return init;
    }
}
