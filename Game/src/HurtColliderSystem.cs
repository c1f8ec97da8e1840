/*
 * Converts bullets that have registered a hit into hurt-info entities. The shooter's plane is
 * found by the bullet's bulletPlane ID, and the shooter's bullet type decides how the hit is
 * applied. A missile damages every plane inside its bomb radius except the shooter. Other types
 * damage the single GameObject stored in createHurt. Back and side bullets make their own flagged
 * records. In each case where a record is made, the bullet is marked for destruction.
 */
using Entitas;
using System.Collections.Generic;
using UnityEngine;

public class HurtColliderSystem : ReactiveSystem<GameEntity>
{
    /// <summary>
    /// Holds the latest OverlapSphere result and is replaced on each missile hit.
    /// </summary>
    Collider[] colsInner;
    IGroup<GameEntity> planes;
    public HurtColliderSystem(Contexts c):base(c.game)
    {
        planes = Contexts.sharedInstance.game.GetGroup(GameMatcher.AllOf(GameMatcher.Plane, GameMatcher.ID));
    }
    protected override void Execute(List<GameEntity> entities)
    {
        for (int i = 0; i < entities.Count; i++)
        {
            var bullet = entities[i];
            // The shooter must still be in the planes group, because its bullet type is read
            // directly from it.
            var bulletPlane = GetPlaneByID(bullet.bulletPlane.value);
            
            if (!bullet.isSideBullet && !bullet.isBackBullet)
            {
                switch (bulletPlane.bulletType.value)
                {
                    case EnumType.BulletType.missile:
                        // A missile without a bomb range produces no damage here and is not marked
                        // for destruction by this case.
                        if (bullet.hasBulletBombRange)
                        {
                            colsInner = Physics.OverlapSphere(bullet.position.value, bullet.bulletBombRange.value,LayerCtrl.instance.planeMask);
                            for (int j = 0; j < colsInner.Length; j++)
                            {
                                // Each collider on the plane layer must belong to an entity. The
                                // shooter's own plane is skipped.
                                if (colsInner[j].gameObject.GetEntity().iD.value != bullet.bulletPlane.value)
                                    CreateHurtInfoEntity(bullet.iD.value, bullet.bulletPlane.value, colsInner[j].gameObject.GetEntity(), bullet.attackPower.value, bullet.hurtPosition.value, false, false);
                            }
                            bullet.isDestroy = true;
                        }

                        break;
                    case EnumType.BulletType.smallPlane:
                    case EnumType.BulletType.multiBullet:
                    case EnumType.BulletType.runningFire:
                        CreateHurtInfoEntity(bullet.iD.value, bullet.bulletPlane.value, bullet.createHurt.value.GetEntity(), bullet.attackPower.value, bullet.hurtPosition.value, false, false);
                        bullet.isDestroy = true;
                        break;
                    case EnumType.BulletType.laser:
                        CreateHurtInfoEntity(bullet.iD.value, bullet.bulletPlane.value, bullet.createHurt.value.GetEntity(), bullet.attackPower.value, bullet.hurtPosition.value, false, false);
                        bullet.isDestroy = true;
                        break;


                }
            }
            // These checks are separate from the switch above, so a bullet flagged as both back
            // and side produces two hurt records.
            if (bullet.isBackBullet)
            {
                CreateHurtInfoEntity(bullet.iD.value, bullet.bulletPlane.value, bullet.createHurt.value.GetEntity(), bullet.attackPower.value, bullet.hurtPosition.value, true, false);
                bullet.isDestroy = true;
            }
            if (bullet.isSideBullet)
            {
                CreateHurtInfoEntity(bullet.iD.value, bullet.bulletPlane.value, bullet.createHurt.value.GetEntity(), bullet.attackPower.value, bullet.hurtPosition.value, false, true);
                bullet.isDestroy = true;
            }
        }
    }
    /// <summary>
    /// Reports whether the collider's GameObject matches the GameObject of any collider in the
    /// array. It compares GameObjects, not the Collider components themselves.
    /// </summary>
    bool OuterAlsoInInner(Collider outer, Collider[] inner)
    {
        var outerObject = outer.gameObject;
        for (int i = 0; i < inner.Length; i++)
        {
            var innerObject = inner[i].gameObject;
            if(outerObject == innerObject)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Builds one hurt record. Its ID is the bullet's ID, and it names the source and target
    /// planes, the damage amount and the hit position.
    /// </summary>
    void CreateHurtInfoEntity(int bulletID, int source, GameEntity target, float damage, Vector3 hurtpositon,bool isBackBullet,bool isSideBullet)
    {
        var sourceplane = GetPlaneByID(source);
        var hurtInfo = Contexts.sharedInstance.game.CreateEntity();
        hurtInfo.isHurtCollider = true;
        hurtInfo.AddID(bulletID);
        hurtInfo.AddHurtSource(source);
        hurtInfo.AddHurtTarget(target.iD.value);
        hurtInfo.AddHurtValue(damage);
        hurtInfo.AddHurtPosition(hurtpositon);
        hurtInfo.isBackBullet = isBackBullet;
        hurtInfo.isSideBullet = isSideBullet;
        if(sourceplane.bulletType.value == EnumType.BulletType.laser)
        {
            // Laser hits are shown two units higher than the impact point.
            hurtInfo.ReplaceHurtPosition(hurtpositon + new Vector3(0, 2, 0));
        }
    }

    /// <summary>
    /// Returns the first plane whose ID matches, or null if there is none.
    /// </summary>
    GameEntity GetPlaneByID(int id)
    {
        foreach (var plane in planes.GetEntities())
        {
            if(plane.iD.value == id)
            {
                return plane;
            }
        }
        return null;
    }
    protected override bool Filter(GameEntity entity)
    {
        // Every collected entity is processed; the trigger alone decides what arrives here.
        return true;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        // Fires for entities that have Hurt, Position and ID together.
        return context.CreateCollector(GameMatcher.AllOf(GameMatcher.Hurt, GameMatcher.Position, GameMatcher.ID));
    }
}
