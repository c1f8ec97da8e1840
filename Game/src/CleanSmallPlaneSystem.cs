/*
 * Each frame, flags small-plane entities for destruction once their owning plane's bullet type is
 * no longer smallPlane.
 */
using Entitas;
using static EnumType;
using UnityEngine;

public class CleanSmallPlaneSystem : IExecuteSystem
{

    IGroup<GameEntity> smalls;
    IGroup<GameEntity> planes;
    public CleanSmallPlaneSystem(Contexts c)
    {
        smalls = c.game.GetGroup(GameMatcher.AllOf(GameMatcher.SmallPlane, GameMatcher.BulletPlane, GameMatcher.ID));
        // This group is built from Contexts.sharedInstance rather than the contexts passed in.
        planes = Contexts.sharedInstance.game.GetGroup(GameMatcher.AllOf(GameMatcher.Plane, GameMatcher.ID));
    }

    public void Execute()
    {

        for (int i = 0; i < smalls.GetEntities().Length; i++)
        {
            GameEntity small = smalls.GetEntities()[i];
            if (GetPlaneByID(small.bulletPlane.value).bulletType.value != BulletType.smallPlane)
            {
                small.isDestroy = true;
            }
        }
    }

    /// <summary>
    /// Linear scan by ID; returns null when no plane has the ID.
    /// </summary>
    private GameEntity GetPlaneByID(int id)
    {
        foreach (var item in planes.GetEntities())
        {
            if (item.iD.value == id)
            {
                return item;
            }
        }
        return null;
    }
}
