/*
 * Scales each new bullet's attack power once by the weapon coefficient for its bullet type. The
 * coefficient comes from param1 of the matching weaponCoefficient row. For example, power 10 with
 * "1.5" becomes 15. The isAddedWeaponParam flag marks a bullet as done, which stops the Replace
 * call from scaling it again when AttackPower changes.
 */
using System.Collections.Generic;
using Entitas;

using UnityEngine;
using static EnumType;
using System.Globalization;

public class BulletAttackPowerSystem : ReactiveSystem<GameEntity>
{
    /// <summary>
    /// Read once at construction, so the config must be loaded before this system is created.
    /// </summary>
    plane.config.WeaponCoefficient[] weapons;

    public BulletAttackPowerSystem(Contexts c) : base(c.game)
    {
        weapons = plane.config.LoadedConfigData.configData.weaponCoefficient;


    }

    protected override void Execute(List<GameEntity> entities)
    {

        foreach (var e in entities)
        {
            // Coefficient rows: laser 0, missile 1, multiBullet 2, side 3, back 4, runningFire 5,
            // smallPlane 6. float.Parse throws on text it cannot read; the invariant culture reads
            // the config's decimal point.
            switch (e.bulletType.value)
            {
                case BulletType.laser:
                    e.ReplaceAttackPower(e.attackPower.value * float.Parse(weapons[0].param1, CultureInfo.InvariantCulture));
                    break;
                case BulletType.missile:
                    e.ReplaceAttackPower(e.attackPower.value *float.Parse(weapons[1].param1, CultureInfo.InvariantCulture));
                    break;
                case BulletType.multiBullet:
                    e.ReplaceAttackPower(e.attackPower.value * float.Parse(weapons[2].param1, CultureInfo.InvariantCulture));
                    break;
                case BulletType.none:
                    // Untyped bullets are only scaled when they are side or back bullets; other
                    // untyped bullets keep their power but are still flagged.
                    if (e.isSideBullet)
                    {
                        e.ReplaceAttackPower(e.attackPower.value * float.Parse(weapons[3].param1, CultureInfo.InvariantCulture));
                    }
                    else if (e.isBackBullet)
                    {
                        e.ReplaceAttackPower(e.attackPower.value * float.Parse(weapons[4].param1, CultureInfo.InvariantCulture));

                    }
                    break;
                case BulletType.runningFire:
                    e.ReplaceAttackPower(e.attackPower.value * float.Parse(weapons[5].param1, CultureInfo.InvariantCulture));
                    break;
                case BulletType.smallPlane:
                    e.ReplaceAttackPower(e.attackPower.value *float.Parse(weapons[6].param1, CultureInfo.InvariantCulture));
                    break;
                default:
                    break;
            }

            // Set for every bullet, including the default case, so no bullet is ever processed
            // twice.
            e.isAddedWeaponParam = true;
        }
    }

    protected override bool Filter(GameEntity entity)
    {
        // ReplaceAttackPower above re-collects the entity, and this flag check drops it on the
        // next run.
        return entity.hasBulletType && !entity.isAddedWeaponParam;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        // AttackPower is part of the trigger, which is why replacing it re-collects the entity.
        return context.CreateCollector(GameMatcher.AllOf(GameMatcher.Bullet, GameMatcher.AttackPower, GameMatcher.BulletType, GameMatcher.ID));
    }
}
