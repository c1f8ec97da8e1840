/*
 * Copies lock-fire input from entities that gain ID and LockFireInput onto every plane with the
 * same ID, adding or replacing the plane's LockFireInput as needed. The first time a plane gets
 * it, the plane also gets CanLockFire set to false and a LockFireRange of 8. Later updates leave
 * those two alone.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

public class CreateLockFireSystem : ReactiveSystem<GameEntity>
{
    IGroup<GameEntity> planes;

    public CreateLockFireSystem(Contexts c) : base(c.game)
    {
        planes = c.game.GetGroup(GameMatcher.AllOf(GameMatcher.Plane, GameMatcher.ID));
    }

    protected override void Execute(List<GameEntity> entities)
    {
        for (int j = 0; j < planes.GetEntities().Length; j++)
        {
            GameEntity plane = planes.GetEntities()[j];

            for (int i = 0; i < entities.Count; i++)
            {
                GameEntity e = entities[i];

                if (plane.hasID && e.iD.value == plane.iD.value)
                {
                    if (plane.hasLockFireInput)
                    {
                        plane.ReplaceLockFireInput(e.lockFireInput.value);
                    }
                    else
                    {
                        plane.AddLockFireInput(e.lockFireInput.value);
                    }
                    // CanLockFire and LockFireRange are added together, so checking one stands for
                    // both.
                    if (!plane.hasCanLockFire)
                    {
                        plane.AddCanLockFire(false);
                        plane.AddLockFireRange(8);
                    }

                }

            }


        }
    }

    protected override bool Filter(GameEntity entity)
    {
        return entity.hasID;

    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.AllOf(GameMatcher.ID, GameMatcher.LockFireInput));
    }

    
}
