/*
 * Makes the camera follow the local player's plane each frame, easing toward its x and z at the
 * fixed height CameraInitY; Start also sets the frame rate.
 */
using UnityEngine;
using Entitas;

public class CamaraCtrl : MonoBehaviour
{

    GameContext gc;

    IGroup<GameEntity> planes;

    Vector3 targetPos;

    void Start()
    {
        // With vertical sync on, Unity ignores targetFrameRate, so vSync is turned off first.
        QualitySettings.vSyncCount = 0;
        Application.targetFrameRate = FPSManager.fps;
        gc = Contexts.sharedInstance.game;
        planes = gc.GetGroup(GameMatcher.AllOf(
                     GameMatcher.Plane, GameMatcher.ID, GameMatcher.Position
                 ));
    }

    // Update is called once per frame
    void Update()
    {
        for (int i = 0; i < planes.GetEntities().Length; i++)
        {
            if (planes.GetEntities()[i].iD.value == GamingData.Instance.LocalID)
            {
                targetPos = planes.GetEntities()[i].position.value;
                targetPos = new Vector3(planes.GetEntities()[i].position.value.x, GamingData.Instance.CameraInitY, planes.GetEntities()[i].position.value.z);
                if (transform.position != targetPos)
                {
                    if (Vector3.Distance(transform.position, targetPos) > 0.01)
                    {
                        // Moves a fraction of the remaining gap per frame: at 30 fps lerpValue is
                        // 2, so the factor is 0.4. Once closer than 0.01, the camera stops moving.
                        transform.position = Vector3.Lerp(transform.position, targetPos, 0.2f * FPSManager.lerpValue);
                    }
                }
            }
        }
    }
}
