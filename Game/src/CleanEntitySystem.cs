/*
 * Destroys entities that have been given the Destroy flag and still have it. Entitas Destroy
 * removes all of their components.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

public class CleanEntitySystem : ReactiveSystem<GameEntity>
{
    public CleanEntitySystem(Contexts c) : base(c.game)
    {
    }

    protected override void Execute(List<GameEntity> entities)
    {
        // Iterates from the end, the same way the GameObject cleanup does.
        for (int i = entities.Count - 1; i >= 0; i--)
        {
            entities[i].Destroy();
        }
    }

    protected override bool Filter(GameEntity entity)
    {
        return entity.isDestroy;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.Destroy);
    }
}
