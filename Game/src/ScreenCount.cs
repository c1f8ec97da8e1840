/*
 * Static helpers around the main camera. One tests whether a world point projects inside the
 * screen rectangle. Two turn a screen-space direction into a normalized world direction, with the
 * end point flattened to the camera's starting height. Two test whether a position lies inside a
 * square on the XZ plane: ±MaxOffset for planes in general and a box 5 units smaller for AI.
 */
using UnityEngine;
using static EnumType;

public class ScreenCount : MonoBehaviour
{


    /// <summary>
    /// A mutable static. MaxOffsetAI is derived from it, so changing it moves both bounds.
    /// </summary>
    public static float MaxOffset = 40;
    public static float MaxOffsetAI
    {
        get
        {
            return MaxOffset - 5;
        }
    }

    public static bool IsInScreen(Vector3 pos)
    {
        Vector3 screenPos = Camera.main.WorldToScreenPoint(pos);
        // The bounds are strict, so a point exactly on a screen edge counts as outside.
        return screenPos.x > 0 && screenPos.x < Screen.width && screenPos.y > 0 && screenPos.y < Screen.height;
    }

    //根据世界坐标方向识别转换为屏幕当前方向的世界坐标
    public static Vector3 WorldDirection(Way way)
    {
        // Projects the camera's own position to the screen, moves it one pixel in the chosen
        // direction (screen y grows upward), projects it back, sets its y to CameraInitY and
        // normalizes the offset from the camera. Any Way value not listed leaves the screen point
        // unmoved.
        Vector3 vDir = Vector3.zero;

        Vector3 StartPos = Vector3.zero;
        StartPos = Camera.main.transform.position;
        Vector3 vScreenPos = Camera.main.WorldToScreenPoint(StartPos);
        switch (way)
        {
            case Way.down:
                vScreenPos.y += -1;
                break;
            case Way.left:
                vScreenPos.x += -1;
                break;
            case Way.right:
                vScreenPos.x += 1;
                break;
            case Way.up:
                vScreenPos.y += 1;
                break;
        }
        Vector3 end = Camera.main.ScreenToWorldPoint(vScreenPos);
        end.y = GamingData.Instance.CameraInitY;
        vDir = (end - StartPos).normalized;
        return vDir;
    }


    public static Vector3 WorldDirection(Vector2 v2)
    {
        Vector3 vDir = Vector3.zero;
        Vector3 StartPos = Vector3.zero;
        StartPos = Camera.main.transform.position;
        Vector3 vScreenPos = Camera.main.WorldToScreenPoint(StartPos);
        // Offsets by 10 pixels along the normalized input. A zero vector normalizes to zero and
        // gives no offset.
        vScreenPos.x += v2.normalized.x * 10;
        vScreenPos.y += v2.normalized.y * 10;
        Vector3 end = Camera.main.ScreenToWorldPoint(vScreenPos);
        end.y = GamingData.Instance.CameraInitY;
        vDir = (end - StartPos).normalized;
        return vDir;
    }



    public static bool IsInMaxOffset(Vector3 position)
    {
        // An open square on x and z, with y ignored. For example, x = 39.9 is inside, while x = 40
        // or -40 is outside.
        if (position.x < MaxOffset && position.x > -MaxOffset && position.z < MaxOffset && position.z > -MaxOffset)
        {
            return true;
        }
        return false;
    }
    public static bool IsInAIMaxOffset(Vector3 position)
    {
        // The same test against ±35 while MaxOffset is 40.
        if (position.x < MaxOffsetAI && position.x > -MaxOffsetAI && position.z < MaxOffsetAI && position.z > -MaxOffsetAI)
        {
            return true;
        }
        return false;
    }
}
