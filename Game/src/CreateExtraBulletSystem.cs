/*
 * Turns a fire press into extra bullets. When an input entity's FirePress is down, each plane with
 * the same ID that has the back or side flag gets new bullet entities. Execute builds the
 * rotations, and CreateBullet fills in the components later systems read, copying speed, power and
 * range from the plane. The bullets have type none, so CreateBulletSystem chooses their side or
 * back prefab from the flags.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

public class CreateExtraBulletSystem : ReactiveSystem<GameEntity>
{
    IGroup<GameEntity> planes;
    public CreateExtraBulletSystem(Contexts c) : base(c.game)
    {
        planes = c.game.GetGroup(GameMatcher.AllOf(GameMatcher.Plane, GameMatcher.ID));
    }

    protected override void Execute(List<GameEntity> entities)
    {
        for (var i = 0; i < entities.Count; i++)
        {
            var input = entities[i];

            // Planes and inputs are paired by equal ID values; a plane with no matching input
            // fires nothing.
            for (int j = 0; j < planes.GetEntities().Length; j++)
            {
                GameEntity plane = planes.GetEntities()[j];


                if (plane.iD.value == input.iD.value)
                {
                    if (plane.isBackBullet)
                    {
                        GameEntity backBullet = Contexts.sharedInstance.game.CreateEntity();

                        // The flag is set before CreateBullet because CreateBullet reads it to
                        // choose the attack range.
                        backBullet.isBackBullet = plane.isBackBullet;
                        // Back bullets face opposite the forward of the plane's GameObject, so the
                        // plane's view must already exist.
                        Quaternion rotation = Quaternion.LookRotation(-plane.gameObject.value.transform.forward);
                        CreateBullet(backBullet, plane, rotation, plane.position.value);

                    }
                    if (plane.isSideBullet)
                    {
                        GameEntity sideBullet1 = Contexts.sharedInstance.game.CreateEntity();
                        sideBullet1.isSideBullet = plane.isSideBullet;

                        Vector3 eulerAngle = plane.rotation.value.eulerAngles;

                        Vector3 angle = new Vector3(0, 90, 0);
                        // Side rotations add and subtract 90 degrees of yaw from the plane's
                        // rotation component: a plane at yaw 30 fires sides at 120 and -60.
                        Quaternion rotation1 = Quaternion.Euler(eulerAngle + angle);

                        CreateBullet(sideBullet1, plane, rotation1, plane.position.value);

                        GameEntity sideBullet2 = Contexts.sharedInstance.game.CreateEntity();

                        Quaternion rotation2 = Quaternion.Euler(eulerAngle - angle);
                        sideBullet2.isSideBullet = plane.isSideBullet;
                        CreateBullet(sideBullet2, plane, rotation2, plane.position.value); 

                    }

                }

            }


        }
    }

    private void CreateBullet(GameEntity bulletEntity, GameEntity BulletPlane, Quaternion rotation, Vector3 position)
    {
        // The ID comes from the entity's hash code. BulletPlane keeps the owner's ID, which
        // CreateBulletSystem uses to find the owner's input and CreateHurtEntitySystem uses to
        // skip self-hits.
        bulletEntity.AddID(bulletEntity.GetHashCode());
        bulletEntity.isBullet = true;
        bulletEntity.AddBulletPlane(BulletPlane.iD.value);
        bulletEntity.AddBulletType(EnumType.BulletType.none);
        bulletEntity.AddBulletSpeed(BulletPlane.bulletSpeed.value);
        bulletEntity.AddRotation(rotation);
        bulletEntity.isInPool = true;

        bulletEntity.AddPosition(position);
        bulletEntity.AddInitPos(position);
        
        bulletEntity.AddAttackPower(BulletPlane.attackPower.value);
        bulletEntity.AddAttackRange(BulletPlane.attackRange.value);

        // The range copied from the plane is then overridden: 6 for back bullets, 8 for side
        // bullets.
        if (bulletEntity.isBackBullet)
        {
            bulletEntity.ReplaceAttackRange(6);

        }
        if (bulletEntity.isSideBullet)
        {
            bulletEntity.ReplaceAttackRange(8);

        }

       


    }

    protected override bool Filter(GameEntity entity)
    {
        // Only a FirePress value of down fires; other values that reached the collector are
        // dropped.
        return entity.hasFirePress && entity.firePress.value == EnumType.ButtonState.down;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.AllOf(GameMatcher.Input, GameMatcher.ID, GameMatcher.FirePress));
    }
}
