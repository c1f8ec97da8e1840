/*
 * Applies the damage of back and side bullets to the plane they hit. For each collected hurt
 * entity carrying either flag, the source and target planes are looked up by ID. If the target
 * still has health, the damage is subtracted, reduced by a shield percentage when the target's
 * skill is a shield. A drop to zero or below counts as a kill: it updates the kill count,
 * experience and the NoHealth flag, and shows a shootdown label when the local player fired. Each
 * such hurt entity is marked for destroy, while entities with neither flag are left as they are.
 */
using System.Collections.Generic;
using UnityEngine;
using Entitas;
using System.Globalization;

public class ExtraBulletDamageSystem : ReactiveSystem<GameEntity>
{

    /// <summary>
    /// Planes keyed by ID; GetPlaneByID scans this group.
    /// </summary>
    IGroup<GameEntity> planes;
    /// <summary>
    /// Resolved once, when the system is constructed. GameObject.Find only finds an active object
    /// named "CanvasHealth", and shootdown labels are parented under that object's second child.
    /// </summary>
    GameObject CanvasHealthtext = GameObject.Find("CanvasHealth").transform.GetChild(1).gameObject;
    public ExtraBulletDamageSystem(Contexts c) : base(c.game)
    {
        planes = Contexts.sharedInstance.game.GetGroup(
          GameMatcher.AllOf(
              GameMatcher.Plane,
              GameMatcher.ID
              ));
    }

    /// <summary>
    /// When both flags are set, the side block runs first and writes the target's health, then the
    /// back block reads that result, so the damage is applied twice.
    /// </summary>
    protected override void Execute(List<GameEntity> entities)
    {
        foreach (var item in entities)
        {
            // Hurt entities with neither flag are not destroyed here.
            if (item.isBackBullet || item.isSideBullet)
            {
                // Each lookup returns the first plane with that ID, or null when there is none.
                GameEntity source = GetPlaneByID(item.hurtSource.value);
                GameEntity target = GetPlaneByID(item.hurtTarget.value);

                // A target down to zero or without CurrentHealth takes no damage from the bullet,
                // which is only marked for destroy.
                if (target.hasCurrentHealth && target.currentHealth.value > 0)
                {
                    float health = target.currentHealth.value;
                
                    if (item.isSideBullet)
                    {
                        health = target.currentHealth.value;
                        // The shield scales damage by (1 - shieldPercent): a damage of 100 with
                        // shieldPercent "0.3" removes 70. For the local player the shield entry is
                        // chosen by a PlayerPrefs value whose key combines REFORM_SKILL_LEVEL with
                        // the stored IN_USE_JET value, defaulting to 0. Every other plane uses
                        // entry 0.
                        if (target.skillType.value == EnumType.SkillType.shield)
                        {
                            if (target.iD.value == GamingData.Instance.LocalID)
                            {
                                if (target.skillType.value == EnumType.SkillType.shield)
                                {
                                 
                                    int SkillLevel = PlayerPrefs.GetInt(PrefsString.REFORM_SKILL_LEVEL + PlayerPrefs.GetInt(PrefsString.IN_USE_JET), 0);
                                    plane.config.SkillShield data = plane.config.LoadedConfigData.configData.skillShield[SkillLevel];
                                    health -= MathMethods.DamageAfterCirt(item.hurtValue.value, source.crit.value, false) * (1f - float.Parse(data.shieldPercent, CultureInfo.InvariantCulture));
                                }
                            }
                            else
                            {
                                plane.config.SkillShield data = plane.config.LoadedConfigData.configData.skillShield[0];
                                health -= MathMethods.DamageAfterCirt(item.hurtValue.value, source.crit.value, false) * (1f - float.Parse(data.shieldPercent, CultureInfo.InvariantCulture));

                            }
                        }
                        else
                        {
                            // An unshielded target takes the full DamageAfterCirt result, computed
                            // from the hurt value and the source's crit.
                            health -= MathMethods.DamageAfterCirt(item.hurtValue.value, source.crit.value, false);
                        }
                        // Reaching zero counts as a kill.
                        if (health <= 0)
                        {

                            // The label is placed at the target's screen position, shifted so the
                            // screen centre becomes the origin, then raised by 80. On a 1920x1080
                            // screen, a target at screen point (960, 540) lands at (0, 80).
                            if (source.iD.value == GamingData.Instance.LocalID)
                            {

                                GameObject prefab = UnityEngine.Resources.Load<GameObject>("shootdownText");
                                GameObject shootdownText = GameObject.Instantiate(prefab, Vector3.zero, Quaternion.identity, CanvasHealthtext.transform);
                                shootdownText.transform.localScale = Vector3.one;
                                shootdownText.transform.localRotation = Quaternion.identity;
                                Vector3 screenPosition = Camera.main.WorldToScreenPoint(target.position.value);
                                shootdownText.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(screenPosition.x - Screen.width / 2, screenPosition.y - Screen.height / 2 + 80f, screenPosition.z);
                            }
                            // Health is clamped at zero, so a kill never stores a negative value.
                            health = 0;
                            source.ReplaceKillNum(source.killNum.value + 1);
                            // When the local plane is the one shot down, the killer's name is
                            // recorded.
                            if (target.iD.value == GamingData.Instance.LocalID)
                                GamingData.Instance.killByWhicjEntity = source.name.value;
                            target.isNoHealth = true;
                            // Kill experience comes from killexpConfig, indexed by the target's
                            // level. Only the local player's running total also receives it.
                            float totalAddExp = float.Parse(plane.config.LoadedConfigData.configData.killexpConfig[target.level.value].exp, CultureInfo.InvariantCulture);
                            if (item.hurtSource.value == GamingData.Instance.LocalID)
                            {
                                GamingData.Instance.totalExp += totalAddExp;
                            }
                            MusicCtrl.instance.KillPlane();
                            float sourceCurrentExp = source.currentExp.value + totalAddExp;
                            // Experience is capped at nextExp: 90 current, 30 gained and a next of
                            // 100 stores 100, so the surplus is lost.
                            if (sourceCurrentExp >= source.nextExp.value)
                            {
                                sourceCurrentExp = source.nextExp.value;
                            }
                            source.ReplaceCurrentExp(sourceCurrentExp);
                        }
                        target.ReplaceCurrentHealth(health);
                        item.isDestroy = true;
                    }
                    if (item.isBackBullet)
                    {
                        // Health is read again here, so it already includes the side damage if
                        // that block just ran.
                        health = target.currentHealth.value;
                        if (target.skillType.value == EnumType.SkillType.shield)
                        {
                            if (target.iD.value == GamingData.Instance.LocalID)
                            {
                                if (target.skillType.value == EnumType.SkillType.shield)
                                {

                                    int SkillLevel = PlayerPrefs.GetInt(PrefsString.REFORM_SKILL_LEVEL + PlayerPrefs.GetInt(PrefsString.IN_USE_JET), 0);
                                    plane.config.SkillShield data = plane.config.LoadedConfigData.configData.skillShield[SkillLevel];
                                    health -= MathMethods.DamageAfterCirt(item.hurtValue.value, source.crit.value, false) * (1f - float.Parse(data.shieldPercent, CultureInfo.InvariantCulture));
                                }
                            }
                            else
                            {
                                plane.config.SkillShield data = plane.config.LoadedConfigData.configData.skillShield[0];
                                health -= MathMethods.DamageAfterCirt(item.hurtValue.value, source.crit.value, false) * (1f - float.Parse(data.shieldPercent, CultureInfo.InvariantCulture));

                            }
                        }
                        else
                        {
                            health -= MathMethods.DamageAfterCirt(item.hurtValue.value, source.crit.value, false);
                        }
                        // Same kill handling as for side bullets.
                        if (health <= 0)
                        {
                           
                            if (source.iD.value == GamingData.Instance.LocalID)
                            {
                               
                                GameObject prefab = UnityEngine.Resources.Load<GameObject>("shootdownText");
                                GameObject shootdownText = GameObject.Instantiate(prefab, Vector3.zero, Quaternion.identity, CanvasHealthtext.transform);
                                shootdownText.transform.localScale = Vector3.one;
                                shootdownText.transform.localRotation = Quaternion.identity;
                                Vector3 screenPosition = Camera.main.WorldToScreenPoint(target.position.value);
                                shootdownText.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(screenPosition.x - Screen.width / 2, screenPosition.y - Screen.height / 2 + 80f, screenPosition.z);
                            }
                            health = 0;
                            source.ReplaceKillNum(source.killNum.value + 1);
                            if (target.iD.value == GamingData.Instance.LocalID)
                                GamingData.Instance.killByWhicjEntity = source.name.value;
                            target.isNoHealth = true;
                            float totalAddExp = float.Parse(plane.config.LoadedConfigData.configData.killexpConfig[target.level.value].exp, CultureInfo.InvariantCulture);
                            if (item.hurtSource.value == GamingData.Instance.LocalID)
                            {
                                GamingData.Instance.totalExp += totalAddExp;
                            }
                            MusicCtrl.instance.KillPlane();
                            float sourceCurrentExp = source.currentExp.value + totalAddExp;
                            if (sourceCurrentExp >= source.nextExp.value)
                            {
                                sourceCurrentExp = source.nextExp.value;
                            }
                            source.ReplaceCurrentExp(sourceCurrentExp);

                        }
                        target.ReplaceCurrentHealth(health);
                        item.isDestroy = true;
                    }
                    // The hurt entity is destroyed once it has hit a living target.
                    item.isDestroy = true;
                }
                else
                {
                    // A target at zero health, or without CurrentHealth, takes no damage, and the
                    // bullet is simply destroyed.
                    item.isDestroy = true;
                }
            }

        }
    }

    protected override bool Filter(GameEntity entity)
    {
        // Hits whose source ID equals their target ID are dropped, so a plane never damages itself
        // here.
        return entity.hurtSource.value != entity.hurtTarget.value;
    }

    /// <summary>
    /// Only hurt entities carrying all five components are collected.
    /// </summary>
    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.AllOf
             (
                 GameMatcher.HurtCollider,
                 GameMatcher.HurtSource,
                 GameMatcher.HurtTarget,
                 GameMatcher.HurtValue,
                 GameMatcher.ID
             )
           );
    }


    /// <summary>
    /// A linear scan that returns the first plane whose ID matches, or null when none does.
    /// </summary>
    private GameEntity GetPlaneByID(int id)
    {
        foreach (var item in planes.GetEntities())
        {
            if (item.iD.value == id)
            {
                return item;
            }
        }
        return null;
    }
}
