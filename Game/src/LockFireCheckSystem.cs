/*
 * For each collected plane entity whose lock-fire input is start, finds the nearest other plane
 * within its lock range, records that plane's position and ID, and sets CanLockFire to whether one
 * was found. It runs only for entities the collector gathers that hold Plane, ID, BulletType and
 * LockFireInput. The filter drops entities whose bullet type is laser; InputSystem writes a stop
 * input when switching to laser.
 */
using System.Collections.Generic;
using UnityEngine;
using Entitas;
public class LockFireCheckSystem : ReactiveSystem<GameEntity>
{
    IGroup<GameEntity> planes;

    public LockFireCheckSystem(Contexts c) : base(c.game)
    {
        planes = c.game.GetGroup(GameMatcher.AllOf(GameMatcher.Plane, GameMatcher.ID, GameMatcher.Position));
    }

    protected override void Execute(System.Collections.Generic.List<GameEntity> entities)
    {
        for (int i = 0; i < entities.Count; i++)
        {
            GameEntity inputEntity = entities[i];
            bool canLockFire = false;

            if (inputEntity.lockFireInput.value == EnumType.LockFireInputState.start)
            {
                // The search starts at lockFireRange and shrinks to each closer plane found: with
                // range 50 and planes at 40 then 30, both are recorded in turn and 30 is kept; a
                // plane at exactly 50 is not locked.
                float min = inputEntity.lockFireRange.value;
                for (int j = 0; j < planes.GetEntities().Length; j++)
                {
                    GameEntity planeEntity = planes.GetEntities()[j];
                    // Planes inside a cloud, and the entity's own plane, are never lock targets.
                    if (planeEntity.isInCloud || planeEntity.iD.value == inputEntity.iD.value)
                        continue;

                    float mag = Vector3.Distance(inputEntity.position.value, planeEntity.position.value);
                    if (mag < min)
                    {
                        canLockFire = true;
                        min = mag;
                        if (inputEntity.hasLockFireTargetPos)
                        {
                            inputEntity.ReplaceLockFireTargetPos(planeEntity.position.value);
                        }
                        else
                        {
                            inputEntity.AddLockFireTargetPos(planeEntity.position.value);
                        }
                        if (inputEntity.hasLockFireTargetID)
                        {
                            inputEntity.ReplaceLockFireTargetID(planeEntity.iD.value);
                        }
                        else
                        {
                            inputEntity.AddLockFireTargetID(planeEntity.iD.value);
                        }
                    }
                }

                // When nothing is in range, LockFireTargetPos and LockFireTargetID keep whatever
                // they held before; only CanLockFire reports the miss.
                inputEntity.ReplaceCanLockFire(canLockFire);


            }
            else
            {
                inputEntity.ReplaceCanLockFire(false);
            }






        }
    }

    protected override bool Filter(GameEntity entity)
    {
        return entity.bulletType.value != EnumType.BulletType.laser;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.AllOf(GameMatcher.Plane, GameMatcher.ID, GameMatcher.BulletType, GameMatcher.LockFireInput));
    }
}
