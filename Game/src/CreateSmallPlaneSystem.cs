/*
 * Runs every frame to keep companion small planes present. For each plane whose bullet type is
 * smallPlane, it makes sure a small plane with index 0 exists, plus index 1 when the plane has the
 * NumUp upgrade. CreateSmallEntity looks in the smalls group for an entry with that index and
 * owner. It creates the entity and its view only when none is found, so repeated frames add
 * nothing.
 */
using Entitas;
using UnityEngine;

public class CreateSmallPlaneSystem : IExecuteSystem
{
    GameObject goSmall;

    /// <summary>
    /// Small planes with SmallPlane, BulletPlane, ID and Index; a new one joins once AddID runs,
    /// after its object exists.
    /// </summary>
    IGroup<GameEntity> smalls;
    IGroup<GameEntity> planes;

    public CreateSmallPlaneSystem(Contexts c)
    {
        goSmall = Resources.Load<GameObject>("SmallPlane");
        smalls = c.game.GetGroup(GameMatcher.AllOf(GameMatcher.SmallPlane, GameMatcher.BulletPlane, GameMatcher.ID, GameMatcher.Index));
        planes = c.game.GetGroup(GameMatcher.AllOf(GameMatcher.Plane, GameMatcher.ID));
    }

    public void Execute()
    {
        for (int j = 0; j < planes.GetEntities().Length; j++)
        {
            GameEntity plane = planes.GetEntities()[j];

            if (plane.bulletType.value == EnumType.BulletType.smallPlane)
            {
                if (!plane.isBulletLevelUpNumUp)
                {
                    CreateSmallEntity(0, plane);
                }
                else
                {
                    CreateSmallEntity(0, plane);
                    CreateSmallEntity(1, plane);
                }

            }

        }

    }

    void CreateSmallEntity(int index, GameEntity plane)
    {
        bool exists = false;
        for (int i = 0; i < smalls.GetEntities().Length; i++)
        {
            GameEntity small = smalls.GetEntities()[i];
            if (small.index.value == index && small.bulletPlane.value == plane.iD.value)
            {
                exists = true;
            }
        }
        if (!exists)
        {
            GameEntity entity = Contexts.sharedInstance.game.CreateEntity();

            entity.isSmallPlane = true;
            entity.AddBulletPlane(plane.iD.value);
            entity.AddIndex(index);

            // Starts at the owner's pose, with the next position and direction equal to the
            // current ones.
            entity.AddRotation(plane.rotation.value);
            entity.AddNextDirection(plane.rotation.value);
            entity.AddPosition(plane.position.value);
            entity.AddNextPosition(plane.position.value);

            var smallPlaneObject = GameObject.Instantiate(goSmall, plane.position.value, plane.rotation.value);
            // The ID is the instance ID of the spawned GameObject, unique among live objects.
            entity.AddID(smallPlaneObject.GetInstanceID());
            smallPlaneObject.LinkEntity(entity);
        }
    }
}
