/*
 * For entities that have a GameObject and are flagged Destroy, releases the scene object. Pooled
 * ones go back to PoolManager pool "p"; the rest are destroyed with GameObject.Destroy.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;
using PathologicalGames;
public class CleanGameObjectSystem : ReactiveSystem<GameEntity>
{
    public CleanGameObjectSystem(Contexts c) : base(c.game)
    {
    }

    protected override void Execute(List<GameEntity> entities)
    {
        for (int i = entities.Count - 1; i >= 0; i--)
        {
            GameEntity ent = entities[i];
            if (ent.isInPool)
            {
                // The pool "p" must exist in PoolManager.Pools, and the entity's GameObject must
                // still be present here.
                PoolManager.Pools["p"].Despawn(ent.gameObject.value.transform);
            }
            else
            {
                if (ent.hasGameObject)
                {
                    // Unity's null check also catches an object that has already been destroyed.
                    if (ent.gameObject.value != null)
                    {
                        GameObject.Destroy(ent.gameObject.value);
                    }
                }
            }
            
        }
    }

    protected override bool Filter(GameEntity entity)
    {
        return entity.isDestroy;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.AllOf(GameMatcher.GameObject, GameMatcher.Destroy));
    }
}
