using System.Collections.Generic;
using Entitas;
using UnityEngine;

/// <summary>
/// Destroys input entities whose plane, matched by ID, is flagged Destroy and still has a
/// GameObject.
/// </summary>
public class CleanInputSystem : ReactiveSystem<GameEntity>
{

    IGroup<GameEntity> gos;

    public CleanInputSystem(Contexts c) : base(c.game)
    {
        gos = c.game.GetGroup(GameMatcher.AllOf(GameMatcher.Plane, GameMatcher.GameObject, GameMatcher.Destroy));
    }

    /// <summary>
    /// Only inputs collected since the last run are checked, which means inputs that were added or
    /// replaced.
    /// </summary>
    protected override void Execute(List<GameEntity> entities)
    {
        for (int i = 0; i < gos.GetEntities().Length; i++)
        {
            var go = gos.GetEntities()[i];
            for (int j = entities.Count - 1; j >= 0; j--)
            {
                var ent = entities[j];
                if (go.iD.value == ent.iD.value)
                {
                    if (go.isDestroy)
                    {
                        // The flag on the plane is checked again because the group can hold it
                        // while it is being changed.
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
