/*
 * When a bullet's position changes, the bullet is flagged for destruction if its straight-line
 * distance from its spawn point exceeds its attack range. For example, spawn (0,0,0), position
 * (3,4,0) and range 4 give distance 5, so the bullet is destroyed. Laser bullets are exempt.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

public class AttackRangeSystem : ReactiveSystem<GameEntity>
{


    public AttackRangeSystem(Contexts c) : base(c.game)
    {

    }


    Vector3 displacement;
    float dis;
    protected override void Execute(List<GameEntity> entities)
    {
        for (int i = 0; i < entities.Count; i++)
        {
            var ent = entities[i];
            displacement = ent.position.value - ent.initPos.value;
            dis = displacement.magnitude;
            if(dis > ent.attackRange.value)
            {
                //删掉自己
                ent.isDestroy = true;
            }
        }
    }
    

    protected override bool Filter(GameEntity entity)
    {
        // Lasers are pinned to their plane by BulletMoveSystem, so distance from spawn does not
        // limit them.
        return entity.bulletType.value != EnumType.BulletType.laser;
    }
    
    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.AllOf(GameMatcher.Bullet, GameMatcher.Position,GameMatcher.BulletType));
    }
}
