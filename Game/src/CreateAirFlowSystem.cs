/*
 * Loads the "airflow" prefab once. Each time an entity enters the AirFlow+Prefab group, one copy
 * is created at the entity's position and rotation and linked to that entity.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

public class CreateAirFlowSystem : ReactiveSystem<GameEntity>
{
    GameObject airflowobj;
    public CreateAirFlowSystem(Contexts c) : base(c.game)
    {
        airflowobj = Resources.Load<GameObject>("airflow");
    }

    protected override void Execute(List<GameEntity> entities)
    {
        for (int i = 0; i < entities.Count; i++)
        {
            var e = entities[i];
            GameObject g = GameObject.Instantiate(airflowobj, e.position.value, e.rotation.value);
            g.LinkEntity(e);
        }
    }

    protected override bool Filter(GameEntity entity)
    {
        // No GameObject check is made, so each group entry creates a new object.
        return true;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.AllOf(GameMatcher.AirFlow, GameMatcher.Prefab));
    }
}
