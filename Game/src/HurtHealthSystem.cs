/*
 * Applies damage from non-laser hits to the plane they struck, and handles the kill that follows.
 * Each collected hit entity is matched to its source and target planes by ID. Damage is the
 * crit-adjusted hurt value, cut by the shield percentage while the target's skill is a shield. A
 * hit that takes health to zero or below credits the source with a kill and capped experience and
 * flags the target as down. For a local shooter it also spawns a shoot-down label over the target.
 * Each hit that reaches Execute is marked for destruction, whether or not it dealt damage.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;
using System.Globalization;

/// <summary>
/// 普通子弹击中判定,激光不在此处理
/// </summary>
public class HurtHealthSystem : ReactiveSystem<GameEntity>
{
    IGroup<GameEntity> planes;
    /// <summary>
    /// Resolved once, when the system is built, as the second child of the object named
    /// CanvasHealth; shoot-down labels are parented to it, so that object must already exist at
    /// construction.
    /// </summary>
    GameObject CanvasHealthtext = GameObject.Find("CanvasHealth").transform.GetChild(1).gameObject;

    public HurtHealthSystem(Contexts c) : base(c.game)
    {
        planes = Contexts.sharedInstance.game.GetGroup(GameMatcher.AllOf(GameMatcher.Plane, GameMatcher.ID));
    }

    /// <summary>
    /// Walks the whole plane group on each call and returns the first plane whose ID equals id, or
    /// null when none matches.
    /// </summary>
    GameEntity GetPlaneByID(int id)
    {
        foreach (GameEntity entity in planes.GetEntities())
        {
            if (entity.iD.value == id)
            {
                return entity;
            }
        }
        return null;
    }

    protected override void Execute(List<GameEntity> entities)
    {
        for (int i = 0; i < entities.Count; i++)
        {
            GameEntity entity = entities[i];
            GameEntity hurtSource = GetPlaneByID(entity.hurtSource.value);
            GameEntity hurtTarget = GetPlaneByID(entity.hurtTarget.value);

            // Targets without health, or already down to zero, take no damage. Laser hits are
            // skipped here based on the source plane's current bullet type. A skipped hit is still
            // marked for destruction.
            if (!hurtTarget.hasCurrentHealth || hurtTarget.currentHealth.value <= 0 || hurtSource.bulletType.value == EnumType.BulletType.laser)
            {
                entity.isDestroy = true;
                continue;
            }

            float currentHealth = hurtTarget.currentHealth.value;

            // Damage is multiplied by one minus shieldPercent, so a crit-adjusted 100 against a
            // shieldPercent of "0.3" costs 70 health. The local player's entry is picked by the
            // skill level saved in PlayerPrefs under REFORM_SKILL_LEVEL joined with the in-use jet
            // number, defaulting to level 0.
            if (hurtTarget.skillType.value == EnumType.SkillType.shield)
            {
                if (hurtTarget.iD.value == GamingData.Instance.LocalID)
                {
                    if (hurtTarget.skillType.value == EnumType.SkillType.shield)
                    {
                        int currentSkillLevel = PlayerPrefs.GetInt(PrefsString.REFORM_SKILL_LEVEL + PlayerPrefs.GetInt(PrefsString.IN_USE_JET), 0);
                        plane.config.SkillShield skillShield = plane.config.LoadedConfigData.configData.skillShield[currentSkillLevel];

                        currentHealth -= MathMethods.DamageAfterCirt(entity.hurtValue.value, hurtSource.crit.value, false) * (1 - float.Parse(skillShield.shieldPercent, CultureInfo.InvariantCulture));
                    }
                }
                else
                {
                    //防御***现在是写死的
                    plane.config.SkillShield skillShield = plane.config.LoadedConfigData.configData.skillShield[0];
                    currentHealth -= MathMethods.DamageAfterCirt(entity.hurtValue.value, hurtSource.crit.value, false) * (1 - float.Parse(skillShield.shieldPercent, CultureInfo.InvariantCulture));
                }
            }
            else
            {
                currentHealth -= MathMethods.DamageAfterCirt(entity.hurtValue.value, hurtSource.crit.value, false);
            }

            if (currentHealth <= 0)
            {
                // The label's screen point is shifted from the bottom-left origin to the screen
                // centre, then raised 80 units; on a 1920×1080 screen a target at pixel (1200,
                // 700) gets (240, 240).
                if (hurtSource.iD.value == GamingData.Instance.LocalID)
                {
                    GameObject shootdownTextobj = Resources.Load<GameObject>("shootdownText");
                    GameObject shootdownT = GameObject.Instantiate(shootdownTextobj, Vector3.zero, Quaternion.identity, CanvasHealthtext.transform);
                    shootdownT.transform.localScale = Vector3.one;
                    shootdownT.transform.localRotation = Quaternion.identity;

                    Vector3 screenPosition = Camera.main.WorldToScreenPoint(hurtTarget.position.value);

                    shootdownT.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(screenPosition.x - Screen.width / 2, screenPosition.y - Screen.height / 2 + 80f, screenPosition.z);
                }

                currentHealth = 0;

                hurtSource.ReplaceKillNum(hurtSource.killNum.value + 1);
                //记录自己最后击杀的飞机名称
                if (hurtTarget.iD.value == GamingData.Instance.LocalID)
                    GamingData.Instance.killByWhicjEntity = hurtSource.name.value;

                hurtTarget.isNoHealth = true;

                float currentKillExp = float.Parse(plane.config.LoadedConfigData.configData.killexpConfig[hurtTarget.level.value].exp, CultureInfo.InvariantCulture);
                if (entity.hurtSource.value == GamingData.Instance.LocalID)
                {
                    GamingData.Instance.totalExp += currentKillExp;
                }

                MusicCtrl.instance.KillPlane();

                //击杀经验获得
                float currentExp = hurtSource.currentExp.value + currentKillExp;

                // Experience is capped at nextExp: with 80 current, a 50-point kill and nextExp
                // 100, the source ends at 100 and the surplus is dropped.
                if (currentExp >= hurtSource.nextExp.value)
                {
                    currentExp = hurtSource.nextExp.value;
                }

                hurtSource.ReplaceCurrentExp(currentExp);
            }

            hurtTarget.ReplaceCurrentHealth(currentHealth);
            entity.isDestroy = true;
        }
    }

    protected override bool Filter(GameEntity entity)
    {
        // Self-hits and side or back bullet hits never reach Execute, so this system neither
        // damages nor destroys them.
        return entity.hurtSource.value != entity.hurtTarget.value && !entity.isSideBullet && !entity.isBackBullet;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.AllOf(GameMatcher.HurtCollider, GameMatcher.HurtSource, GameMatcher.HurtTarget, GameMatcher.HurtValue, GameMatcher.ID));
    }
}
