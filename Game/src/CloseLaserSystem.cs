/*
 * Reacts to FirePress changes on input entities. When the button is not down, every laser bullet
 * whose bulletPlane equals that input's ID is flagged for destruction. This ends the beam that
 * BulletMoveSystem keeps attached to the plane while firing.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;
using static EnumType;

public class CloseLaserSystem : ReactiveSystem<GameEntity>
{

    IGroup<GameEntity> bullets;

    public CloseLaserSystem(Contexts c) : base(c.game)
    {
        bullets = c.game.GetGroup(GameMatcher.AllOf(GameMatcher.BulletPlane, GameMatcher.Bullet));
    }

    protected override void Execute(List<GameEntity> entities)
    {
        for (int i = 0; i < entities.Count; i++)
        {
            var ent = entities[i];
            for (int j = 0; j < bullets.GetEntities().Length; j++)
            {
                var b = bullets.GetEntities()[j];
                if(b.bulletPlane.value == ent.iD.value && b.bulletType.value == BulletType.laser)
                {
                    b.isDestroy = true;
                }
            }
        }
    }

    protected override bool Filter(GameEntity entity)
    {
        // Only states other than down close the laser; replacing FirePress with down leaves lasers
        // alive.
        return entity.hasFirePress && entity.firePress.value != ButtonState.down;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.AllOf(GameMatcher.Input, GameMatcher.ID, GameMatcher.FirePress));
    }
}
