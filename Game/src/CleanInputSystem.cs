/*
 * When input entities with an ID are collected, destroys each one whose ID matches a plane
 * currently flagged Destroy that still has a GameObject. Only inputs collected since the last run
 * are checked.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

public class CleanInputSystem : ReactiveSystem<GameEntity>
{

    IGroup<GameEntity> planes;

    public CleanInputSystem(Contexts c) : base(c.game)
    {
        // Planes already flagged Destroy that still have a GameObject component.
        planes = c.game.GetGroup(GameMatcher.AllOf(GameMatcher.Plane, GameMatcher.GameObject, GameMatcher.Destroy));
    }

    protected override void Execute(List<GameEntity> entities)
    {
        for (int i = 0; i < planes.GetEntities().Length; i++)
        {
            var plane = planes.GetEntities()[i];
            // Iterates backward over the collected inputs because matches are destroyed inside the
            // loop.
            for (int j = entities.Count - 1; j >= 0; j--)
            {
                var ent = entities[j];
                if (plane.iD.value == ent.iD.value)
                {
                    if (plane.isDestroy)
                    {
                        ent.Destroy();
                    }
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
        return context.CreateCollector(GameMatcher.AllOf(GameMatcher.ID, GameMatcher.Input));
    }
}
