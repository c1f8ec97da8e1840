/*
 * Turns bullet hits into hurt entities. When a bullet gains CreateHurt, Execute reads the hit
 * GameObject's entity and ignores the hit if that entity's ID equals the bullet's owning plane ID.
 * Otherwise CreateHurtEntity copies owner, position, power, hit target and hit position onto new
 * Hurt entities. It then marks most bullets for destruction.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

public class CreateHurtEntitySystem : ReactiveSystem<GameEntity>
{

    #region Private Field
    /// <summary>
    /// Used only inside Execute to reach the hit object's entity; it keeps its last value between
    /// runs.
    /// </summary>
    private GameObject beenHurtGameObject;

    #endregion

    #region Constructor 

    public CreateHurtEntitySystem(Contexts c) : base(c.game) { }

    #endregion


    #region Protected  Method
    protected override void Execute(List<GameEntity> entities)
    {
        for (var i = 0; i < entities.Count; i++)
        {
            GameEntity e = entities[i];

            beenHurtGameObject = e.createHurt.value;
            // The hit object must be linked to an entity with an ID. Comparing that ID with
            // bulletPlane skips hits on the shooter's own plane.
            GameEntity beenHurtEntity = beenHurtGameObject.GetEntity();
            if (beenHurtEntity.iD.value != e.bulletPlane.value)
            {

                CreateHurtEntity(e);


            }


        }
    }

    protected override bool Filter(GameEntity entity)
    {
        // Rechecks isDestroy, so a bullet already marked for destruction makes no further hurt
        // entities.
        return entity.hasCreateHurt && !entity.isDestroy;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.AllOf(GameMatcher.Bullet, GameMatcher.CreateHurt));

    }
    #endregion

    #region Private Method
    private void CreateHurtEntity(GameEntity bullet)
    {

        // A typed bullet makes one hurt entity. Missiles also pass their blast range and are
        // destroyed; lasers pass their attack range and are not destroyed here. Small-plane, multi
        // and running-fire bullets are destroyed.
        if (bullet.bulletType.value != EnumType.BulletType.none)
        {
            GameEntity hurt = Contexts.sharedInstance.game.CreateEntity();
            hurt.isHurt = true;
            hurt.AddID(bullet.iD.value);
            hurt.AddBulletPlane(bullet.bulletPlane.value);
            hurt.AddPosition(bullet.position.value);

            hurt.AddAttackPower(bullet.attackPower.value);
            hurt.AddCreateHurt(bullet.createHurt.value);
            hurt.AddHurtPosition(bullet.hurtPosition.value);

            if (bullet.bulletType.value == EnumType.BulletType.missile)
            {
                hurt.AddBulletBombRange(bullet.bulletBombRange.value);
                bullet.isDestroy = true;
            }
            else if (bullet.bulletType.value == EnumType.BulletType.laser)
            {
                hurt.AddAttackRange(bullet.attackRange.value);
            }
            else if (bullet.bulletType.value == EnumType.BulletType.smallPlane || bullet.bulletType.value == EnumType.BulletType.multiBullet || bullet.bulletType.value == EnumType.BulletType.runningFire)
            {
                bullet.isDestroy = true;
            }
        }

        // Back and side bullets have type none, so they skip the block above and get their own
        // hurt entity carrying the matching flag. A type-none bullet with neither flag produces no
        // hurt at all.
        if (bullet.isBackBullet)
        {
            GameEntity hurtBack = Contexts.sharedInstance.game.CreateEntity();
            hurtBack.isHurt = true;
            hurtBack.AddID(bullet.iD.value);
            hurtBack.AddBulletPlane(bullet.bulletPlane.value);
            hurtBack.AddPosition(bullet.position.value);

            hurtBack.AddAttackPower(bullet.attackPower.value);
            hurtBack.AddCreateHurt(bullet.createHurt.value);
            hurtBack.AddHurtPosition(bullet.hurtPosition.value);
            hurtBack.isBackBullet = true;
            bullet.isDestroy = true;
        }

        if (bullet.isSideBullet)
        {
            GameEntity hurtSide = Contexts.sharedInstance.game.CreateEntity();
            hurtSide.isHurt = true;
            hurtSide.AddID(bullet.iD.value);
            hurtSide.AddBulletPlane(bullet.bulletPlane.value);
            hurtSide.AddPosition(bullet.position.value);

            hurtSide.AddAttackPower(bullet.attackPower.value);
            hurtSide.AddCreateHurt(bullet.createHurt.value);
            hurtSide.AddHurtPosition(bullet.hurtPosition.value);
            hurtSide.isSideBullet = true;
            bullet.isDestroy = true;
        }
        

    }

    #endregion

}
