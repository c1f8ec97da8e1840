/*
 * Copies a bullet type carried by an input entity onto the plane that has the same ID. The system
 * reacts whenever an input entity gains or replaces its BulletType.
 */
using System.Collections.Generic;
using Entitas;
public class ReplaceBulletTypeSystem : ReactiveSystem<GameEntity>
{
    IGroup<GameEntity> planes;
    public ReplaceBulletTypeSystem(Contexts c) : base(c.game)
    {
        planes = c.game.GetGroup(GameMatcher.AllOf(GameMatcher.ID, GameMatcher.Plane,GameMatcher.BulletType));
    }

    protected override void Execute(List<GameEntity> entities)
    {
        for (int i = 0; i < entities.Count; i++)
        {
            GameEntity input = entities[i];
            for (int j = 0; j < planes.GetEntities().Length; j++)
            {
                GameEntity p = planes.GetEntities()[j];
                if (p.iD.value == input.iD.value)
                {
                    p.ReplaceBulletType(input.bulletType.value);
                }
            }
        }
    }

    /// <summary>
    /// Every collected entity is processed, with no further check at execution time.
    /// </summary>
    protected override bool Filter(GameEntity entity)
    {
        return true;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        // An Entitas Added collector also catches a ReplaceBulletType on an entity that already
        // matches, because a replace re-adds the entity to the group.
        return context.CreateCollector(GameMatcher.AllOf(GameMatcher.Input, GameMatcher.ID,GameMatcher.BulletType));
    }
}
