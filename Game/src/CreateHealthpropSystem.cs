/*
 * When an entity gains Healthprop, spawns the healthprop prefab (loaded once in the constructor)
 * from the "p" pool at the entity's position and rotation, and links the object to the entity.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;
using PathologicalGames;

public class CreateHealthpropSystem : ReactiveSystem<GameEntity>
{
    private GameObject Healthpropobj;

    public CreateHealthpropSystem(Contexts c) : base(c.game)
    {
        Healthpropobj = Resources.Load<GameObject>("healthprop");
    }

    protected override void Execute(List<GameEntity> entities)
    {
        for (var i = 0; i < entities.Count; i++)
        {
            var e = entities[i];
            GameObject Healthprop = PoolManager.Pools["p"].Spawn(Healthpropobj, e.position.value, e.rotation.value).gameObject;
            Healthprop.LinkEntity(e);
        }
    }

    /// <summary>
    /// No extra condition applies: each collected entity gets a view.
    /// </summary>
    protected override bool Filter(GameEntity entity)
    {
        return true;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.Healthprop);
    }

    
}
