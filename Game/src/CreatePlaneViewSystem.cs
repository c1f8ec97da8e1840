/*
 * Creates the view for each entity that gains Plane and Prefab. The Resources prefab named by the
 * entity's prefab value is instantiated, scaled uniformly by the entity's scale, and linked to the
 * entity.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;
using DG.Tweening;

public class CreatePlaneViewSystem : ReactiveSystem<GameEntity>
{

    public CreatePlaneViewSystem(Contexts c) : base(c.game)
    {
    }

    protected override void Execute(List<GameEntity> entities)
    {
        for (var i = 0; i < entities.Count; i++)
        {
            var e = entities[i];
            // Instantiated with the prefab's own position and rotation; a scale value of 1.5 gives
            // localScale (1.5, 1.5, 1.5).
            var plane = Object.Instantiate(Resources.Load<GameObject>(e.prefab.value));
            plane.transform.localScale = Vector3.one * e.scale.value;
            plane.LinkEntity(e);
        }
    }

    protected override bool Filter(GameEntity entity)
    {
        return true;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.AllOf(GameMatcher.Plane, GameMatcher.Prefab));
    }
}
