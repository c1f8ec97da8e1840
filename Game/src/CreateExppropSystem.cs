/*
 * Whenever an entity gains Expprop, spawns the expprop prefab (loaded once in the constructor)
 * from the "p" pool at the entity's position and rotation, and links the spawned object to that
 * entity.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;
using PathologicalGames;

public class CreateExppropSystem : ReactiveSystem<GameEntity>
{
    private GameObject exppropobj;

    public CreateExppropSystem(Contexts c) : base(c.game)
    {
        exppropobj = Resources.Load<GameObject>("expprop");
    }

    protected override void Execute(List<GameEntity> entities)
    {
        for (var i = 0; i < entities.Count; i++)
        {
            var e = entities[i];
            GameObject expprop = PoolManager.Pools["p"].Spawn(exppropobj, e.position.value, e.rotation.value).gameObject;
            expprop.LinkEntity(e);
        }
    }

    /// <summary>
    /// Every collected entity is accepted; nothing is rechecked at execution time.
    /// </summary>
    protected override bool Filter(GameEntity entity)
    {
        return true;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.Expprop);
    }
}
