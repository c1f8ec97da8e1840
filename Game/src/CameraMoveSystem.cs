/*
 * Reactive system that keeps camera entities over the local player's plane: for each collected
 * entity with Camera and Position it copies the plane's x and z and keeps the camera's own y.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;
public class CameraMoveSystem : ReactiveSystem<GameEntity>
{

    private IGroup<GameEntity> planes;

    public CameraMoveSystem(Contexts c) : base(c.game)
    {
        planes = c.game.GetGroup(GameMatcher.AllOf(
                     GameMatcher.Plane, GameMatcher.ID, GameMatcher.Position
                 ));
    }

    protected override void Execute(List<GameEntity> entities)
    {
        for (int i = 0; i < entities.Count; i++)
        {
            for (int j = 0; j < planes.GetEntities().Length; j++)
            {
                var p = planes.GetEntities()[j];
                // Planes whose ID is not the local ID are skipped; with no local plane the camera
                // position is left unchanged.
                if (p.iD.value == GamingData.Instance.LocalID)
                {
                    Vector3 pos = new Vector3(p.position.value.x, entities[i].position.value.y, p.position.value.z);
                    entities[i].ReplacePosition(pos);
                }
            }
        }
    }

    protected override bool Filter(GameEntity entity)
    {
        return true;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.AllOf(
                   GameMatcher.Camera, GameMatcher.Position
               ));
    }
}
