/*
 * Applies an upgrade to a plane whenever an input entity carries a non-empty CurrentUpGrade name.
 * Execute pairs each collected input entity with every plane in the Plane+HaveUpGrade group that
 * has the same ID and a level above zero. Five names swap the plane's bullet type. The attribute
 * names add an amount read from the loaded config, chosen by how many times that upgrade was taken
 * before, and raise that count in the plane's HaveUpGrade dictionary. "bullet" grants one random
 * unclaimed weapon sub-upgrade, and "back" and "side" set flags on the input entity. Every matched
 * plane spends one upgrade point, whatever the branch does.
 */
using System.Collections.Generic;
using UnityEngine;
using Entitas;
using System;
using System.Globalization;

/// <summary>
/// Execute only receives entities gathered by GetTrigger that also pass Filter.
/// </summary>
public class ExpUpGradeSystem : ReactiveSystem<GameEntity>
{

    /// <summary>
    /// Planes are matched against input entities by ID. An Entitas group stays live, so planes
    /// created after construction also show up in it.
    /// </summary>
    IGroup<GameEntity> planes;
    /// <summary>
    /// The collector uses c.game, while this group is taken from Contexts.sharedInstance.game
    /// rather than from c.
    /// </summary>
    public ExpUpGradeSystem(Contexts c) : base(c.game)
    {
        planes = Contexts.sharedInstance.game.GetGroup(
          GameMatcher.AllOf(
              GameMatcher.Plane,
              GameMatcher.HaveUpGrade
              ));
    }

    /// <summary>
    /// For each collected input entity the whole plane group is scanned, and only planes whose ID
    /// equals the input entity's ID are changed. Execute reads iD from the input entity, which the
    /// trigger does not require.
    /// </summary>
    protected override void Execute(List<GameEntity> entities)
    {
        
        for (int i = 0; i < entities.Count; i++)
        {
            // item is the input entity that chose the upgrade. The bullet sub-upgrade flags and
            // the back and side flags are stored on it, not on the plane p.
            GameEntity item = entities[i];
            // Each plane with a matching ID is handled on its own. If two planes shared an ID,
            // both would be upgraded and both would lose a point.
            for (int j = 0; j < planes.GetEntities().Length; j++)
            {
                GameEntity p = planes.GetEntities()[j];
                // A plane at level 0 or below is skipped entirely: its bullet type and attributes
                // do not change and no point is spent.
                if (p.level.value <= 0)
                {
                    continue;
                }
                if (p.iD.value == item.iD.value)
                {
                    // The five bullet-type names replace the plane's BulletType outright and leave
                    // the HaveUpGrade counts untouched, yet a point is still spent further down.
                    if (item.currentUpGrade.value == "missile")
                    {
                        p.ReplaceBulletType(EnumType.BulletType.missile);
                    }
                    else if (item.currentUpGrade.value == "runningFire")
                    {
                        p.ReplaceBulletType(EnumType.BulletType.runningFire);
                        // Only runningFire also sets LockFireInput to stop, and it does so on the
                        // input entity rather than on the plane.
                        item.ReplaceLockFireInput(EnumType.LockFireInputState.stop);
                    }
                    else if (item.currentUpGrade.value == "smallPlane")
                    {
                        p.ReplaceBulletType(EnumType.BulletType.smallPlane);
                    }
                    else if (item.currentUpGrade.value == "multiBullet")
                    {
                        p.ReplaceBulletType(EnumType.BulletType.multiBullet);
                    }
                    else if(item.currentUpGrade.value == "laser")
                    {
                        p.ReplaceBulletType(EnumType.BulletType.laser);
                    }
                    else
                    {
						// dic is the plane's own dictionary object, so the increments below change
						// the component value in place. ReplaceHaveUpGrade after the switch sets
						// it again so that Entitas raises a replace event for the component.
						Dictionary<string,int> dic = p.haveUpGrade.value;
                        switch (item.currentUpGrade.value)
                        {
                            case "health":
                                float addHealth = 0;
                                // The Dictionary indexer throws KeyNotFoundException when a key is
                                // missing, so every attribute name used here must already be a key
                                // in HaveUpGrade. The stored count picks the config entry: counts
                                // 0, 1 and 2 read attributeAddNum[0], [1] and [2]. Any other count
                                // logs an error and adds 0, but the count is still incremented
                                // below.
                                switch (p.haveUpGrade.value["health"])
                                {
                                    case 0:
                                        // Config amounts are strings parsed with the invariant
                                        // culture, so "1.5" reads as one and a half in every
                                        // locale. A string that float.Parse cannot read throws a
                                        // FormatException.
                                        addHealth = float.Parse(plane.config.LoadedConfigData.configData.attributeAddNum[0].health, CultureInfo.InvariantCulture);
                                        break;
                                    case 1:
                                        addHealth = float.Parse(plane.config.LoadedConfigData.configData.attributeAddNum[1].health, CultureInfo.InvariantCulture);
                                        break;
                                    case 2:
                                        addHealth = float.Parse(plane.config.LoadedConfigData.configData.attributeAddNum[2].health, CultureInfo.InvariantCulture);
                                        break;
                                    default:
                                        UnityEngine.Debug.LogError("升级health有问题");
                                        break;
                                }
                                // Maximum and current health rise by the same amount, so the
                                // missing portion stays the same: 80 of 100 with an add of 20
                                // becomes 100 of 120.
                                p.ReplaceTotalHealth(p.totalHealth.value + addHealth);
                                p.ReplaceCurrentHealth(p.currentHealth.value + addHealth);
                                // The count read before this increment chose the entry. The first
                                // health upgrade uses entry 0, the second entry 1 and the third
                                // entry 2; a fourth logs an error and adds nothing.
                                dic["health"]++;
                                break;
                            case "speed":
                                float addSpeed = 0;
                                // Same entry lookup as health, driven by the speed count.
                                switch (p.haveUpGrade.value["speed"])
                                {
                                    case 0:
                                        addSpeed = float.Parse(plane.config.LoadedConfigData.configData.attributeAddNum[0].speed, CultureInfo.InvariantCulture);
                                        break;
                                    case 1:
                                        addSpeed = float.Parse(plane.config.LoadedConfigData.configData.attributeAddNum[1].speed, CultureInfo.InvariantCulture);
                                        break;
                                    case 2:
                                        addSpeed = float.Parse(plane.config.LoadedConfigData.configData.attributeAddNum[2].speed, CultureInfo.InvariantCulture);
                                        break;
                                    default:
                                        UnityEngine.Debug.LogError("升级speed有问题");
                                        break;
                                }
                                // The speed gain is additive: a speed of 5 with an entry of "0.5"
                                // becomes 5.5.
                                p.ReplaceSpeed(p.speed.value+ addSpeed);
                                // Incremented even when the count was already past entry 2 and
                                // nothing was added.
                                dic["speed"]++;
                                break;
                            case "attackPower":
                                float addAttackPower = 0;
                                // Entry lookup by the attackPower count; past entry 2 nothing is
                                // added.
                                switch (p.haveUpGrade.value["attackPower"])
                                {
                                    case 0:
                                        addAttackPower = float.Parse(plane.config.LoadedConfigData.configData.attributeAddNum[0].attackPower, CultureInfo.InvariantCulture);
                                        break;
                                    case 1:
                                        addAttackPower = float.Parse(plane.config.LoadedConfigData.configData.attributeAddNum[1].attackPower, CultureInfo.InvariantCulture);
                                        break; 
                                    case 2:
                                        addAttackPower = float.Parse(plane.config.LoadedConfigData.configData.attributeAddNum[2].attackPower, CultureInfo.InvariantCulture);
                                        break;
                                    default:
                                        UnityEngine.Debug.LogError("升级attackPower有问题");
                                        break;
                                }
                                // Additive, like the other float attributes: an attack power of 10
                                // with an entry of "2" becomes 12.
                                p.ReplaceAttackPower(p.attackPower.value + addAttackPower);
                                dic["attackPower"]++;
                                break;
                            case "attackSpeed":
                                float addAttackSpeed = 0;
                                // Entry lookup by the attackSpeed count.
                                switch (p.haveUpGrade.value["attackSpeed"])
                                {
                                    case 0:
                                        addAttackSpeed = float.Parse(plane.config.LoadedConfigData.configData.attributeAddNum[0].attackSpeed, CultureInfo.InvariantCulture);
                                        break;
                                    case 1:
                                        addAttackSpeed = float.Parse(plane.config.LoadedConfigData.configData.attributeAddNum[1].attackSpeed, CultureInfo.InvariantCulture);
                                        break;
                                    case 2:
                                        addAttackSpeed = float.Parse(plane.config.LoadedConfigData.configData.attributeAddNum[2].attackSpeed, CultureInfo.InvariantCulture);
                                        break;
                                    default:
                                        UnityEngine.Debug.LogError("升级attackSpeed有问题");
                                        break;
                                }
                                // The parsed amount is multiplied by FPSManager.fps before it is
                                // added, and the sum is truncated to int. With attackSpeed 30, an
                                // entry of "0.5" and fps 60, the result is (int)(30 + 30) = 60. An
                                // entry of "0.01" at 60 fps gives 30.6, which truncates back to
                                // 30.
                                p.ReplaceAttackSpeed((int)(p.attackSpeed.value+ addAttackSpeed* FPSManager.fps));
                                dic["attackSpeed"]++;
                                break;
                            case "attackRange":
                                float addAttackRange = 0;
                                // Entry lookup by the attackRange count.
                                switch (p.haveUpGrade.value["attackRange"])
                                {
                                    case 0:
                                        addAttackRange = float.Parse(plane.config.LoadedConfigData.configData.attributeAddNum[0].attackRange, CultureInfo.InvariantCulture);
                                        break;
                                    case 1:
                                        addAttackRange = float.Parse(plane.config.LoadedConfigData.configData.attributeAddNum[1].attackRange, CultureInfo.InvariantCulture);
                                        break;
                                    case 2:
                                        addAttackRange = float.Parse(plane.config.LoadedConfigData.configData.attributeAddNum[2].attackRange, CultureInfo.InvariantCulture);
                                        break;
                                    default:
                                        UnityEngine.Debug.LogError("升级attackRange有问题");
                                        break;
                                }
                                // Additive gain on AttackRange.
                                p.ReplaceAttackRange(p.attackRange.value + addAttackRange);
                                dic["attackRange"]++;
                                break;
                            case "recover":
                                float addRecover = 0;
                                // Entry lookup by the recover count; the result is added to
                                // HealthRecover.
                                switch (p.haveUpGrade.value["recover"])
                                {
                                    case 0:
                                        addRecover = float.Parse(plane.config.LoadedConfigData.configData.attributeAddNum[0].recover, CultureInfo.InvariantCulture);
                                        break;
                                    case 1:
                                        addRecover = float.Parse(plane.config.LoadedConfigData.configData.attributeAddNum[1].recover, CultureInfo.InvariantCulture);
                                        break;
                                    case 2:
                                        addRecover = float.Parse(plane.config.LoadedConfigData.configData.attributeAddNum[2].recover, CultureInfo.InvariantCulture);
                                        break;
                                    default:
                                        UnityEngine.Debug.LogError("升级recover有问题");
                                        break;
                                }
                                // Additive gain: a HealthRecover of 1 with an entry of "0.5"
                                // becomes 1.5.
                                p.ReplaceHealthRecover(p.healthRecover.value + addRecover);
                                dic["recover"]++;
                                break;
                            case "bulletSpeed":
                                float addBulletSpeed = 0;
                                // Entry lookup by the bulletSpeed count.
                                switch (p.haveUpGrade.value["bulletSpeed"])
                                {
                                    case 0:
                                        addBulletSpeed = float.Parse(plane.config.LoadedConfigData.configData.attributeAddNum[0].bulletSpeed, CultureInfo.InvariantCulture);
                                        break;
                                    case 1:
                                        addBulletSpeed = float.Parse(plane.config.LoadedConfigData.configData.attributeAddNum[1].bulletSpeed, CultureInfo.InvariantCulture);
                                        break;
                                    case 2:
                                        addBulletSpeed = float.Parse(plane.config.LoadedConfigData.configData.attributeAddNum[2].bulletSpeed, CultureInfo.InvariantCulture);
                                        break;
                                    default:
                                        UnityEngine.Debug.LogError("升级bulletSpeed有问题");
                                        break;
                                }
                                // Additive gain on BulletSpeed.
                                p.ReplaceBulletSpeed(p.bulletSpeed.value + addBulletSpeed);
                                dic["bulletSpeed"]++;
                                break;
                            case "crit":
                                float addCrit = 0;
                                // Entry lookup by the crit count.
                                switch (p.haveUpGrade.value["crit"])
                                {
                                    case 0:
                                        addCrit = float.Parse(plane.config.LoadedConfigData.configData.attributeAddNum[0].crit, CultureInfo.InvariantCulture);
                                        break;
                                    case 1:
                                        addCrit = float.Parse(plane.config.LoadedConfigData.configData.attributeAddNum[1].crit, CultureInfo.InvariantCulture);
                                        break;
                                    case 2:
                                        addCrit = float.Parse(plane.config.LoadedConfigData.configData.attributeAddNum[2].crit, CultureInfo.InvariantCulture);
                                        break;
                                    default:
                                        UnityEngine.Debug.LogError("升级crit有问题");
                                        break;
                                }
                                // Additive. ExtraBulletDamageSystem reads this crit value from the
                                // shooting plane when it computes damage.
                                p.ReplaceCrit(p.crit.value + addCrit);
                                dic["crit"]++;
                                break;
                            case "bullet":
                                // Only for the local player's plane, and only when its current
                                // bullet type is neither runningFire nor laser, is the right
                                // joystick switched to joyStick mode. The log line goes through
                                // LogError on every such pass.
                                if (item.iD.value == GamingData.Instance.LocalID && p.bulletType.value != EnumType.BulletType.runningFire&&p.bulletType.value != EnumType.BulletType.laser)
                                {
                                    UnityEngine.Debug.LogError("切换成遥感攻击");
                                    // The mode is replaced only when it differs, so no replace
                                    // event fires when it is already joyStick.
                                    if (item.rightJoyStickMode.value != EnumType.RightJoyStickMode.joyStick)
                                    {
                                        item.ReplaceRightJoyStickMode(EnumType.RightJoyStickMode.joyStick);
                                    }
                                }
                                // Each supported bullet type offers three sub-upgrades, each
                                // tracked by a flag on the input entity. The flags are not reset
                                // when the bullet type changes, so a NumUp taken under missile is
                                // no longer offered after switching to laser.
                                switch (p.bulletType.value)
                                {
                                    case EnumType.BulletType.missile:                      
                                        // Collects the indices 0 to 2 of the options not yet
                                        // taken. Each index maps to the matching branch of the
                                        // if-chain below.
                                        List<int> levelUpIndex0 = new List<int>();
                                        if (!item.isBulletLevelUpNumUp)
                                        {
                                            levelUpIndex0.Add(0);
                                        }
                                        if (!item.isBulletLevelUpPowerUp)
                                        {
                                            levelUpIndex0.Add(1);
                                        }
                                        if (!item.isBulletLevelUpAttackRangeUp)
                                        {
                                            levelUpIndex0.Add(2);
                                        }
                                        // When all three options are already taken, an error is
                                        // logged and nothing is granted, but the bullet count
                                        // still rises and the point is still spent.
                                        if (levelUpIndex0.Count == 0)
                                        {
                                            UnityEngine.Debug.LogError("武器技能0升级失败");
                                        }
                                        else
                                        {
                                            // Unity's integer Random.Range excludes its upper
                                            // bound, so each remaining option is equally likely.
                                            // With NumUp already taken the list is [1, 2];
                                            // Range(0, 2) returns 0 or 1, which selects PowerUp or
                                            // AttackRangeUp.
                                            int random0 = UnityEngine.Random.Range(0, levelUpIndex0.Count);
                                            if (levelUpIndex0[random0] == 0)
                                            {
                                                item.isBulletLevelUpNumUp = true;
                                                // LastBulletUpGrade records the sub-upgrade just
                                                // granted.
                                                item.ReplaceLastBulletUpGrade(EnumType.BulletUpGrade.BulletLevelUpNumUp);
                                            }
                                            else if (levelUpIndex0[random0] == 1)
                                            {
                                                item.isBulletLevelUpPowerUp = true;
                                                item.ReplaceLastBulletUpGrade(EnumType.BulletUpGrade.BulletLevelUpPowerUp);
                                            }
                                            else if (levelUpIndex0[random0] == 2)
                                            {
                                                item.isBulletLevelUpAttackRangeUp = true;
                                                item.ReplaceLastBulletUpGrade(EnumType.BulletUpGrade.BulletLevelUpAttackRangeUp);
                                            }
                                        }
                                        levelUpIndex0.Clear();
                                        break;
                                    // smallPlane offers NumUp, PowerUp and HitRangeDown.
                                    case EnumType.BulletType.smallPlane:
                                        List<int> levelUpIndex1 = new List<int>();
                                        if (!item.isBulletLevelUpNumUp)
                                        {
                                            levelUpIndex1.Add(0);
                                        }
                                        if (!item.isBulletLevelUpPowerUp)
                                        {
                                            levelUpIndex1.Add(1);
                                        }
                                        if (!item.isBulletLevelUpHitRangeDown)
                                        {
                                            levelUpIndex1.Add(2);
                                        }
                                        // Every option already taken: an error is logged and
                                        // nothing is granted.
                                        if (levelUpIndex1.Count == 0)
                                        {
                                            UnityEngine.Debug.LogError("武器技能1升级失败");
                                        }
                                        else
                                        {
                                            // Same uniform draw among the remaining indices as for
                                            // missile.
                                            int random1 = UnityEngine.Random.Range(0, levelUpIndex1.Count);
                                            if (levelUpIndex1[random1] == 0)
                                            {
                                                item.isBulletLevelUpNumUp = true;
                                                item.ReplaceLastBulletUpGrade(EnumType.BulletUpGrade.BulletLevelUpNumUp);
                                            }
                                            else if (levelUpIndex1[random1] == 1)
                                            {
                                                item.isBulletLevelUpPowerUp = true;
                                                item.ReplaceLastBulletUpGrade(EnumType.BulletUpGrade.BulletLevelUpPowerUp);
                                            }
                                            else if (levelUpIndex1[random1] == 2)
                                            {
                                                item.isBulletLevelUpHitRangeDown = true;
                                                item.ReplaceLastBulletUpGrade(EnumType.BulletUpGrade.BulletLevelUpHitRangeDown);
                                            }
                                        }
                                        levelUpIndex1.Clear();
                                        break;
                                    // Same three options and flags as smallPlane, so an option
                                    // taken under either of these two types counts as taken under
                                    // the other.
                                    case EnumType.BulletType.multiBullet:
                                        List<int> levelUpIndex2 = new List<int>();
                                        if (!item.isBulletLevelUpNumUp)
                                        {
                                            levelUpIndex2.Add(0);
                                        }
                                        if (!item.isBulletLevelUpPowerUp)
                                        {
                                            levelUpIndex2.Add(1);
                                        }
                                        if (!item.isBulletLevelUpHitRangeDown)
                                        {
                                            levelUpIndex2.Add(2);
                                        }
                                        if (levelUpIndex2.Count == 0)
                                        {
                                            UnityEngine.Debug.LogError("武器技能2升级失败");
                                        }
                                        else
                                        {
                                            int random2 = UnityEngine.Random.Range(0, levelUpIndex2.Count);
                                            if (levelUpIndex2[random2] == 0)
                                            {
                                                item.isBulletLevelUpNumUp = true;
                                                item.ReplaceLastBulletUpGrade(EnumType.BulletUpGrade.BulletLevelUpNumUp);
                                            }
                                            else if (levelUpIndex2[random2] == 1)
                                            {
                                                item.isBulletLevelUpPowerUp = true;
                                                item.ReplaceLastBulletUpGrade(EnumType.BulletUpGrade.BulletLevelUpPowerUp);
                                            }
                                            else if (levelUpIndex2[random2] == 2)
                                            {
                                                item.isBulletLevelUpHitRangeDown = true;
                                                item.ReplaceLastBulletUpGrade(EnumType.BulletUpGrade.BulletLevelUpHitRangeDown);
                                            }
                                        }
                                        levelUpIndex2.Clear();
                                        break;
                                    // laser drops PowerUp in favour of HitRangeUp and keeps
                                    // AttackRangeUp, whose flag it shares with missile.
                                    case EnumType.BulletType.laser:
                                        List<int> levelUpIndex3 = new List<int>();
                                        if (!item.isBulletLevelUpNumUp)
                                        {
                                            levelUpIndex3.Add(0);
                                        }
                                        if (!item.isBulletLevelUpHitRangeUp)
                                        {
                                            levelUpIndex3.Add(1);
                                        }
                                        if (!item.isBulletLevelUpAttackRangeUp)
                                        {
                                            levelUpIndex3.Add(2);
                                        }
                                        if (levelUpIndex3.Count == 0)
                                        {
                                            UnityEngine.Debug.LogError("武器技能3升级失败");
                                        }
                                        else
                                        {
                                            // Same uniform draw: with only HitRangeUp left the
                                            // list is [1], and Range(0, 1) always returns 0.
                                            int random3 = UnityEngine.Random.Range(0, levelUpIndex3.Count);
                                            if (levelUpIndex3[random3] == 0)
                                            {
                                                item.isBulletLevelUpNumUp = true;
                                                item.ReplaceLastBulletUpGrade(EnumType.BulletUpGrade.BulletLevelUpNumUp);
                                            }
                                            else if (levelUpIndex3[random3] == 1)
                                            {
                                                item.isBulletLevelUpHitRangeUp = true;
                                                item.ReplaceLastBulletUpGrade(EnumType.BulletUpGrade.BulletLevelUpHitRangeUp);
                                            }
                                            else if (levelUpIndex3[random3] == 2)
                                            {
                                                item.isBulletLevelUpAttackRangeUp= true;
                                                item.ReplaceLastBulletUpGrade(EnumType.BulletUpGrade.BulletLevelUpAttackRangeUp);
                                            }
                                        }
                                        levelUpIndex3.Clear();
                                        break;
                                    // runningFire offers NumUp, AttackSpeedUp and RuningNumUp;
                                    // NumUp is the only flag it shares with the other types.
                                    case EnumType.BulletType.runningFire:
                                        List<int> levelUpIndex4 = new List<int>();
                                        if (!item.isBulletLevelUpNumUp)
                                        {
                                            levelUpIndex4.Add(0);
                                        }
                                        if (!item.isBulletLevelUpAttackSpeedUp)
                                        {
                                            levelUpIndex4.Add(1);
                                        }
                                        if (!item.isBulletLevelUpRuningNumUp)
                                        {
                                            levelUpIndex4.Add(2);
                                        }
                                        if (levelUpIndex4.Count == 0)
                                        {
                                            UnityEngine.Debug.LogError("武器技能4升级失败");
                                        }
                                        else
                                        {
                                            // Same uniform draw among the remaining indices.
                                            int random4 = UnityEngine.Random.Range(0, levelUpIndex4.Count);
                                            if (levelUpIndex4[random4] == 0)
                                            {
                                                item.isBulletLevelUpNumUp = true;
                                                item.ReplaceLastBulletUpGrade(EnumType.BulletUpGrade.BulletLevelUpNumUp);
                                            }
                                            else if (levelUpIndex4[random4] == 1)
                                            {
                                                item.isBulletLevelUpAttackSpeedUp = true;
                                                item.ReplaceLastBulletUpGrade(EnumType.BulletUpGrade.BulletLevelUpAttackSpeedUp);
                                            }
                                            else if (levelUpIndex4[random4] == 2)
                                            {
                                                item.isBulletLevelUpRuningNumUp = true;
                                                item.ReplaceLastBulletUpGrade(EnumType.BulletUpGrade.BulletLevelUpRuningNumUp);
                                            }
                                        }
                                        levelUpIndex4.Clear();
                                        break;
                                    // Any other bullet type logs an error and gets no sub-upgrade.
                                    default:
                                        UnityEngine.Debug.LogError("升级bullet有问题");
                                        break;
                                }
                                // The bullet count rises whether or not a sub-upgrade was granted.
                                dic["bullet"]++;
                                break;
                            // back only sets a flag on the input entity. Repeating it still raises
                            // the count, even though the flag is already true.
                            case "back":
                                item.isBackBullet = true;
                                dic["back"]++;
                                break;
                            // side works like back, with its own flag and count.
                            case "side":
                                item.isSideBullet = true;
                                dic["side"]++;
                                break;
                            // For an unknown name, the input ID is logged, then the level and
                            // upgrade points of every plane with that ID, then the failing name.
                            // The dictionary is unchanged but is still set again below, and a
                            // point is still spent.
                            default:
                                UnityEngine.Debug.LogError("plane id " + item.iD.value);
                                for (int k = 0; k < planes.GetEntities().Length; k++)
                                {
                                    if (planes.GetEntities()[k].iD.value == item.iD.value)
                                    {
                                        UnityEngine.Debug.LogError("plane level " + planes.GetEntities()[k].level.value+"   ungradepoints"+ planes.GetEntities()[k].upGradePoints.value);
                                    }
                                }
                                UnityEngine.Debug.LogError("升级" + item.currentUpGrade.value + "属性失败");
                                break;
                        }
                        // Runs after every attribute branch, including the ones that logged an
                        // error.
                        p.ReplaceHaveUpGrade(dic);
                    }
                    // A point is spent for each matched plane, whatever the upgrade name. No lower
                    // bound is applied here, so 0 points becomes -1.
                    p.ReplaceUpGradePoints(p.upGradePoints.value - 1);
                }
            }
        }
    }

    /// <summary>
    /// Null or empty upgrade names are dropped before Execute.
    /// </summary>
    protected override bool Filter(GameEntity entity)
    {
        return !string.IsNullOrEmpty(entity.currentUpGrade.value);
    }

    /// <summary>
    /// Collects an input entity when it gains both Input and CurrentUpGrade, and again whenever
    /// CurrentUpGrade is replaced while Input is present. Choosing the same name twice therefore
    /// triggers twice.
    /// </summary>
    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.AllOf(
            GameMatcher.Input, GameMatcher.CurrentUpGrade
            ));
    }

    #region field
    static Dictionary<string, int> upGradeDic;
    #endregion field

}
