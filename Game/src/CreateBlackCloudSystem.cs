/*
 * Creates a random one of five black-cloud prefabs for each cloud entity that has no GameObject
 * yet. The object is placed at the entity's position and rotation and linked to the entity.
 */
using Entitas;
using System.Collections.Generic;
using UnityEngine;

public class CreateBlackCloudSystem : ReactiveSystem<GameEntity>
{
    List<GameObject> listGos;
    public CreateBlackCloudSystem(Contexts c) : base(c.game)
    {
        listGos = new List<GameObject>();
        listGos.Add(Resources.Load<GameObject>("blackcloud1"));
        listGos.Add(Resources.Load<GameObject>("blackcloud2"));
        listGos.Add(Resources.Load<GameObject>("blackcloud3"));
        listGos.Add(Resources.Load<GameObject>("blackcloud4"));
        listGos.Add(Resources.Load<GameObject>("blackcloud5"));
    }

    protected override void Execute(List<GameEntity> entities)
    {
        for (int i = 0; i < entities.Count; i++)
        {
            var e = entities[i];
            // The int Random.Range excludes 5, so indices 0 to 4 cover exactly the five loaded
            // prefabs; the list must keep that count.
            int index = Random.Range(0, 5);
            GameObject cloud = GameObject.Instantiate(listGos[index], e.position.value, e.rotation.value);
            cloud.LinkEntity(e);
        }
    }

    protected override bool Filter(GameEntity entity)
    {
        // Entities that already have a linked object are skipped, so an entity never gets a second
        // cloud.
        return !entity.hasGameObject;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.AllOf(GameMatcher.BlackCloud, GameMatcher.Prefab));
    }
}
