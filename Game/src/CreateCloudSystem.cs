/*
 * Spawns a cloud view for each entity that gains Cloud and Prefab. One of five cloud prefabs,
 * chosen at random, is instantiated at the entity's position and rotation and linked to it.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

public class CreateCloudSystem : ReactiveSystem<GameEntity>
{
    /// <summary>
    /// Holds the five prefabs in load order; Execute picks one by index.
    /// </summary>
    private List<GameObject> gos;
    public CreateCloudSystem(Contexts c) : base(c.game)
    {

        gos = new List<GameObject>();
        gos.Add(Resources.Load<GameObject>("cloud1"));
        gos.Add(Resources.Load<GameObject>("cloud2"));
        gos.Add(Resources.Load<GameObject>("cloud3"));
        gos.Add(Resources.Load<GameObject>("cloud4"));
        gos.Add(Resources.Load<GameObject>("cloud5"));
    }

    protected override void Execute(List<GameEntity> entities)
    {
        for (var i = 0; i < entities.Count; i++)
        {
            var e = entities[i];
            // Random.Range with int bounds excludes the upper bound, so index runs 0 to 4,
            // matching the five entries. The Prefab component's value is not read.
            int index = UnityEngine.Random.Range(0, 5);
            GameObject cloud = GameObject.Instantiate(gos[index], e.position.value, e.rotation.value);
            cloud.LinkEntity(e);
        }
    }

    protected override bool Filter(GameEntity entity)
    {
        return true;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.AllOf(GameMatcher.Cloud, GameMatcher.Prefab));
    }
}
