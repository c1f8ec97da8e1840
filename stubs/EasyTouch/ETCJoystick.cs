// Stand-in for Easy Touch Controls' ETCJoystick (plug-in not available here): a scene joystick
// registered by its GameObject name, raising touch/move events that the host drives with Push
// and ReleaseTouch instead of a touch screen.
using UnityEngine;
using UnityEngine.Events;

public class ETCJoystick : MonoBehaviour
{
    public enum JoystickArea
    {
        UserDefined,
        BottomLeft
    }

    [System.Serializable]
    public class OnTouchStartHandler : UnityEvent
    {
    }

    [System.Serializable]
    public class OnMoveHandler : UnityEvent<Vector2>
    {
    }

    [System.Serializable]
    public class OnMoveEndHandler : UnityEvent
    {
    }

    public OnTouchStartHandler onTouchStart = new OnTouchStartHandler();
    public OnMoveHandler onMove = new OnMoveHandler();
    public OnMoveEndHandler onMoveEnd = new OnMoveEndHandler();

    public JoystickArea joystickArea = JoystickArea.UserDefined;

    // Stand-in only: a dynamic joystick is hidden until touched and hides again on release.
    public bool dynamicJoystick;

    public bool visible
    {
        get { return !dynamicJoystick || isTouched; }
    }

    // Stand-in only: the held stick vector (each axis in -1..1) and whether a touch is down.
    public Vector2 axisValue { get; private set; }
    public bool isTouched { get; private set; }

    bool movedThisFrame;

    void Awake()
    {
        ETCInput.Register(this);
    }

    void OnEnable()
    {
        ETCInput.Register(this);
    }

    void OnDestroy()
    {
        ETCInput.Unregister(this);
    }

    // Like a finger held off-centre: onMove repeats every frame while the stick is displaced.
    void Update()
    {
        if (isTouched && !movedThisFrame && axisValue != Vector2.zero)
        {
            onMove.Invoke(axisValue);
        }
        movedThisFrame = false;
    }

    // Stand-in only: touch (onTouchStart on the first push) and hold the stick at dir; a non-zero
    // dir raises onMove now and then once per frame until ReleaseTouch. Push(Vector2.zero), then
    // ReleaseTouch, is a tap.
    public void Push(Vector2 dir)
    {
        if (!isTouched)
        {
            isTouched = true;
            onTouchStart.Invoke();
        }
        axisValue = new Vector2(Mathf.Clamp(dir.x, -1f, 1f), Mathf.Clamp(dir.y, -1f, 1f));
        if (axisValue != Vector2.zero)
        {
            movedThisFrame = true;
            onMove.Invoke(axisValue);
        }
    }

    // Stand-in only: lift the finger; raises onMoveEnd (also after a tap without movement).
    public void ReleaseTouch()
    {
        if (!isTouched)
        {
            return;
        }
        isTouched = false;
        axisValue = Vector2.zero;
        onMoveEnd.Invoke();
    }
}
