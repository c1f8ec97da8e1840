/*
 * Spins the object 3 degrees per frame about its local z axis while enabled, and the sign of the
 * accumulated x, and so of speed, sets the direction.
 */
using UnityEngine;

public class RotateImage : MonoBehaviour
{
    float x;
    bool isRunning;
    public float speed = 10;
    private void OnEnable()
    {
        isRunning = true;
    }

    private void OnDisable()
    {
        isRunning = false;
    }

    private void Update()
    {
        if (!isRunning)
        {
            return;
        }
        x -= speed;
        transform.Rotate(new Vector3(0, 0, x), 3);
    }
}
