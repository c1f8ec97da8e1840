/*
 * Each frame, eases this object toward its entity's nextPosition and nextDirection and writes the
 * results back as the Position and Rotation components. It only runs once the entity has
 * BulletPlane and NextDirection. The owning plane is found by the bulletPlane ID. When that plane
 * has BulletLevelUpNumUp set, the position follows MathMethods.SlerpPoint around the plane's
 * position instead of a straight lerp.
 */
using Entitas;
using UnityEngine;

public class SmallPlaneMono : MonoBehaviour
{

    private GameEntity selfEntity;
    private IGroup<GameEntity> planes;
    void Start()
    {
        selfEntity = gameObject.GetEntity();
        planes = Contexts.sharedInstance.game.GetGroup(GameMatcher.AllOf(GameMatcher.Plane, GameMatcher.ID));
    }

    private void OnDestroy()
    {
    }

    void Update()
    {
        if (selfEntity == null)
        {
            return;
        }
        if (!selfEntity.hasBulletPlane)
        {
            return;
        }
        if (!selfEntity.hasNextDirection)
        {
            return;
        }
        LerpPos();
        LerpRotation();
    }

    /// <summary>
    /// A linear scan for the plane whose ID matches, returning null if none does.
    /// </summary>
    private GameEntity GetPlaneByID(int id)
    {
        foreach (var p in planes.GetEntities())
        {
            if (p.iD.value == id)
            {
                return p;
            }
        }
        return null;
    }

    private void LerpPos()
    {
        if (!GetPlaneByID(selfEntity.bulletPlane.value).isBulletLevelUpNumUp)
        {
            // The blend factor is 0.1 scaled by FPSManager.lerpValue, while the SlerpPoint branch
            // uses a fixed 0.1.
            transform.position = Vector3.Lerp(transform.position, selfEntity.nextPosition.value, 0.1f * FPSManager.lerpValue);
        }
        else {
            transform.position = MathMethods.SlerpPoint(transform.position, selfEntity.nextPosition.value, GetPlaneByID(selfEntity.bulletPlane.value).position.value, 0.1f);

        }
        // Writing back keeps the entity's position equal to where the object was actually drawn
        // this frame.
        selfEntity.ReplacePosition( transform.position);
    }
    private void LerpRotation()
    {
        transform.rotation = Quaternion.Lerp(transform.rotation, selfEntity.nextDirection.value, 0.1f * FPSManager.lerpValue);
        selfEntity.ReplaceRotation( transform.rotation);
    }


}
