/*
 * Gives each new bullet entity its visible object. When an entity gains Bullet and BulletType,
 * Execute finds the owning input entity through the bullet's bulletPlane ID. GetBulletPrefabByType
 * then picks a prefab from the bullet type and that owner's last upgrade, or from the side and
 * back flags for type none. The prefab is spawned from the "p" pool at the entity's position and
 * rotation, and the object is linked to the entity. Laser shots also get their shader width,
 * shader length and one child's scale from config.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;
using DG.Tweening;
using PathologicalGames;
using System.Globalization;

public class CreateBulletSystem : ReactiveSystem<GameEntity>
{
    /// <summary>
    /// Prefabs are loaded from Resources once in the constructor and shared by every spawn. They
    /// are grouped by bullet type, with one variant per upgrade.
    /// </summary>
    GameObject missile, missileDouble, missilePower, missileRange;
    GameObject bulletSide, bulletBack, bulletBack2, small, smallPower, smallRange, smallDouble;
    GameObject running, runingSpeed, runingNum;
    GameObject multi, multiPower;
    GameObject laser, laserWidth, laserRange;
    /// <summary>
    /// Holds the entities that have both Input and ID; GetInputByID scans it to find a bullet's
    /// owner.
    /// </summary>
    IGroup<GameEntity> inputs;

    public CreateBulletSystem(Contexts c) : base(c.game)
    {
        missile = Resources.Load<GameObject>("MultiMissile");
        missileDouble = Resources.Load<GameObject>("bulletMissleDouble");
        missilePower = Resources.Load<GameObject>("bulletMisslePower");
        missileRange = Resources.Load<GameObject>("bulletMissleRange");

        bulletSide = Resources.Load<GameObject>("bulletSide");
        bulletBack = Resources.Load<GameObject>("bulletBack");
        bulletBack2 = Resources.Load<GameObject>("bulletBack2");
        small = Resources.Load<GameObject>("bullet");
        smallDouble = Resources.Load<GameObject>("bulletDouble");
        smallPower = Resources.Load<GameObject>("bulletPower");
        smallRange = Resources.Load<GameObject>("bulletRange");

        running = Resources.Load<GameObject>("RunningFire");
        runingNum = Resources.Load<GameObject>("RunningFireNum");
        runingSpeed = Resources.Load<GameObject>("RunningFireSpeed");

        multi = Resources.Load<GameObject>("MultiMissile");
        multiPower = Resources.Load<GameObject>("MultiMissilePower");

        laser = Resources.Load<GameObject>("LazerBlue");
        laserWidth = Resources.Load<GameObject>("LazerBlack"); ;
        laserRange = Resources.Load<GameObject>("LazerRed"); ;

        inputs = c.game.GetGroup(GameMatcher.AllOf(GameMatcher.Input, GameMatcher.ID));
    }

    protected override void Execute(List<GameEntity> entities)
    {
        foreach (var e in entities)
        {
            // The owner's input entity is found through bulletPlane. Every branch of
            // GetBulletPrefabByType reads it, except the plain and side cases of type none.
            GameEntity input = GetInputByID(e.bulletPlane.value);
            GameObject prefab = GetBulletPrefabByType(e, input);
            // A pooled object keeps whatever state an earlier bullet left on it. That is why the
            // laser branch below writes default values as well as upgraded ones.
            GameObject bullet = PoolManager.Pools["p"].Spawn(prefab, e.position.value, e.rotation.value).gameObject;

            // Laser scaling reads the owner's isBulletLevelUpHitRangeUp and
            // isBulletLevelUpAttackRangeUp flags, not lastBulletUpGrade. Width and range can
            // therefore both apply to one shot, even though the prefab reflects only the last
            // upgrade.
            if (e.bulletType.value == EnumType.BulletType.laser)
            {
                Vector3 scale = Vector3.one;
                if (input.isBulletLevelUpHitRangeUp)
                {
                    float width = 1;
                    // The width factor is the param1 text of weaponUpgrade entry 10, parsed with
                    // the invariant culture so a dot decimal separator works on any locale. With
                    // "1.5", the shader _Width becomes 1.5 and the child's x scale 1.5.
                    float addWidthScale = float.Parse(plane.config.LoadedConfigData.configData.weaponUpgrade[10].param1, CultureInfo.InvariantCulture);
                    width *= addWidthScale;
                    // Child 0 must carry a SkinnedMeshRenderer. Renderer.material returns a
                    // per-renderer material instance, so the change stays on this bullet.
                    bullet.transform.GetChild(0).GetComponent<SkinnedMeshRenderer>().material.SetFloat("_Width", width);
                    scale.x = addWidthScale;
                }
                else
                {
                    scale.x = 1;
                    bullet.transform.GetChild(0).GetComponent<SkinnedMeshRenderer>().material.SetFloat("_Width", 1);
                }

                if (input.isBulletLevelUpAttackRangeUp)
                {
                    float dis = 5;
                    // Range uses weaponUpgrade entry 11. With param1 "1.5", _lenth gets 5 × 1.5 =
                    // 7.5 and scale.z becomes 7 × 1.5 = 10.5; without the upgrade, both are 7.
                    float addRangeScale = float.Parse(plane.config.LoadedConfigData.configData.weaponUpgrade[11].param1, CultureInfo.InvariantCulture);
                    dis *= addRangeScale;
                    bullet.transform.GetChild(0).GetComponent<SkinnedMeshRenderer>().material.SetFloat("_lenth", dis);
                    scale.z = 7f * addRangeScale;
                }
                else
                {
                    scale.z = 7f;
                    bullet.transform.GetChild(0).GetComponent<SkinnedMeshRenderer>().material.SetFloat("_lenth", 7f);
                }
                // Child 3 takes the combined scale; y stays 1 from Vector3.one.
                bullet.transform.GetChild(3).localScale = scale;
            }

            bullet.gameObject.LinkEntity(e);
        }
    }

    /// <summary>
    /// Linear search of the input group for the first entity whose ID matches; returns null when no
    /// input entity has that ID.
    /// </summary>
    private GameEntity GetInputByID(int id)
    {
        foreach (GameEntity item in inputs.GetEntities())
        {
            if (item.iD.value == id)
            {
                return item;
            }
        }

        return null;
    }

    /// <summary>
    /// By execution time, a collected entity may already have a GameObject component. Such entities
    /// are skipped, so no second view is spawned.
    /// </summary>
    protected override bool Filter(GameEntity entity)
    {
        return !entity.hasGameObject;
    }

    /// <summary>
    /// Fires when an entity comes to have both Bullet and BulletType, as CreateExtraBulletSystem's
    /// CreateBullet produces by setting isBullet and then adding BulletType.
    /// </summary>
    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.AllOf(GameMatcher.Bullet, GameMatcher.BulletType));
    }

    /// <summary>
    /// Chooses by bullet type first, then by the owner's lastBulletUpGrade. Inside each nested
    /// switch, the none case shares its body with default, so any upgrade not listed for that type
    /// gives the base prefab.
    /// </summary>
    private GameObject GetBulletPrefabByType(GameEntity bul, GameEntity input)
    {
        switch (bul.bulletType.value)
        {
            case EnumType.BulletType.missile:
                {
                    switch (input.lastBulletUpGrade.value)
                    {
                        case EnumType.BulletUpGrade.none:
                        default:
                            {
                                return missile;
                            }
                        case EnumType.BulletUpGrade.BulletLevelUpNumUp:
                            {
                                return missileDouble;
                            }
                        case EnumType.BulletUpGrade.BulletLevelUpPowerUp:
                            {
                                return missilePower;
                            }
                        case EnumType.BulletUpGrade.BulletLevelUpAttackRangeUp:
                            {
                                return missileRange;
                            }
                    }
                }
            case EnumType.BulletType.smallPlane:
                {
                    switch (input.lastBulletUpGrade.value)
                    {
                        case EnumType.BulletUpGrade.none:
                        default:
                            {
                                return small;
                            }
                        case EnumType.BulletUpGrade.BulletLevelUpNumUp:
                            {
                                return smallDouble;
                            }
                        case EnumType.BulletUpGrade.BulletLevelUpPowerUp:
                            {
                                return smallPower;
                            }
                        // Small planes map HitRangeDown, not AttackRangeUp, to the range variant;
                        // AttackRangeUp reaches default and gives the plain bullet.
                        case EnumType.BulletUpGrade.BulletLevelUpHitRangeDown:
                            {
                                return smallRange;
                            }
                    }
                }
            // Only the power upgrade changes the multi-bullet prefab.
            case EnumType.BulletType.multiBullet:
                {
                    if (input.lastBulletUpGrade.value == EnumType.BulletUpGrade.BulletLevelUpPowerUp)
                    {
                        return multiPower;
                    }
                    return multi;
                }
            case EnumType.BulletType.laser:
                {
                    switch (input.lastBulletUpGrade.value)
                    {
                        case EnumType.BulletUpGrade.none:
                        // NumUp is listed with none, so it keeps the base laser look.
                        case EnumType.BulletUpGrade.BulletLevelUpNumUp:
                        default:
                            {
                                return laser;
                            }
                        case EnumType.BulletUpGrade.BulletLevelUpHitRangeUp:
                            {
                                return laserWidth;
                            }
                        case EnumType.BulletUpGrade.BulletLevelUpAttackRangeUp:
                            {
                                return laserRange;
                            }
                    }
                }
            case EnumType.BulletType.runningFire:
                {
                    switch (input.lastBulletUpGrade.value)
                    {
                        case EnumType.BulletUpGrade.none:
                        // NumUp shares the base running-fire prefab here, while RuningNumUp has
                        // its own.
                        case EnumType.BulletUpGrade.BulletLevelUpNumUp:
                        default:
                            {
                                return running;
                            }
                        case EnumType.BulletUpGrade.BulletLevelUpAttackSpeedUp:
                            {
                                return runingSpeed;
                            }
                        case EnumType.BulletUpGrade.BulletLevelUpRuningNumUp:
                            {
                                return runingNum;
                            }
                    }
                }
            // Type none is what the extra side and back bullets use. Side wins if both flags are
            // set. A back bullet whose owner ID equals LocalID gets bulletBack, and any other
            // owner gets bulletBack2. With neither flag, the plain small bullet is used.
            case EnumType.BulletType.none:
                {
                    if (bul.isSideBullet)
                    {
                        return bulletSide;
                    }
                    else if (bul.isBackBullet)
                    {
                        if (input.iD.value==GamingData.Instance.LocalID)
                        {
                            return bulletBack;
                        }
                        else
                        {
                            return bulletBack2;
                        }
                    }
                    return small;
                }
            // Any other bullet type falls back to the missile prefab.
            default:
                {
                    return missile;
                }
        }
    }
}
