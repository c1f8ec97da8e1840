/*
 * Applies laser damage by polling, every frame, all entities that carry the five hurt components,
 * rather than reacting to new ones. Only hits whose source plane currently has the laser bullet
 * type are handled here; HurtHealthSystem skips those same hits. Damage, shield reduction, kill
 * credit, experience and the shoot-down label follow the same steps as there, except that
 * DamageAfterCirt is called with true instead of false. Each hit that passes the checks is marked
 * for destruction after the target's health is written.
 */
using Entitas;
using UnityEngine;
using System.Globalization;

/// <summary>
/// 激光击中判定,只存于激光
/// </summary>
public class LaserHitDamgeSystem : IExecuteSystem
{

    IGroup<GameEntity> hurtColis;
    IGroup<GameEntity> planes;
    /// <summary>
    /// Found when the system is built, so the CanvasHealth object must exist by then.
    /// </summary>
    GameObject CanvasHealthtext = GameObject.Find("CanvasHealth").transform.GetChild(1).gameObject;

    public LaserHitDamgeSystem(Contexts c)
    {
        hurtColis = c.game.GetGroup(GameMatcher.AllOf(GameMatcher.HurtCollider, GameMatcher.HurtSource, GameMatcher.HurtTarget, GameMatcher.HurtValue, GameMatcher.ID));
        // Planes need ID and Plane, the same set HurtHealthSystem searches.
        planes = Contexts.sharedInstance.game.GetGroup(GameMatcher.AllOf(GameMatcher.ID, GameMatcher.Plane));
    }
    /// <summary>
    /// 执行
    /// </summary>
    public void Execute()
    {
        foreach (GameEntity entity in hurtColis.GetEntities())
        {
            GameEntity hurtSource = GetPlaneByID(entity.hurtSource.value);
            GameEntity hurtTarget = GetPlaneByID(entity.hurtTarget.value);

            // Hits skipped by this check or the next are not marked for destruction here, so they
            // stay in the group and are checked again next frame.
            if (hurtSource.bulletType.value != EnumType.BulletType.laser)
            {
                continue;
            }

            //旁边飞弹和尾巴飞弹不受影响
            // A target already down to zero takes no damage.
            if (entity.isBackBullet || entity.isSideBullet || !hurtTarget.hasCurrentHealth || hurtTarget.currentHealth.value <= 0)
                continue;

            float currentHealth = hurtTarget.currentHealth.value;

            // Shielded targets take damage times one minus shieldPercent; the local player's entry
            // is chosen by the saved skill level, and every other target uses entry 0.
            if (hurtTarget.skillType.value == EnumType.SkillType.shield)
            {
                if (entity.hurtTarget.value == GamingData.Instance.LocalID)
                {
                    if (hurtTarget.skillType.value == EnumType.SkillType.shield)
                    {
                        int currentSkillLevel=PlayerPrefs.GetInt(PrefsString.REFORM_SKILL_LEVEL + PlayerPrefs.GetInt(PrefsString.IN_USE_JET), 0);
                        plane.config.SkillShield skillShield = plane.config.LoadedConfigData.configData.skillShield[currentSkillLevel];

                        currentHealth -= MathMethods.DamageAfterCirt(entity.hurtValue.value, hurtSource.crit.value,true) * (1 - float.Parse(skillShield.shieldPercent, CultureInfo.InvariantCulture));
                    }

                }
                else
                {
                    //防御***现在是写死的

                    plane.config.SkillShield skillShield = plane.config.LoadedConfigData.configData.skillShield[0];
                    currentHealth -=  MathMethods.DamageAfterCirt(entity.hurtValue.value, hurtSource.crit.value, true) * (1 - float.Parse(skillShield.shieldPercent, CultureInfo.InvariantCulture));

                }
            }
            else
            {
                currentHealth -=  MathMethods.DamageAfterCirt(entity.hurtValue.value, hurtSource.crit.value, true);
            }



            if (currentHealth <= 0)
            {
                //加入击落提示
                if (hurtSource.iD.value == GamingData.Instance.LocalID)
                {
                    GameObject shootdownTextobj = Resources.Load<GameObject>("shootdownText");
                    GameObject shootdownT = GameObject.Instantiate(shootdownTextobj, Vector3.zero, Quaternion.identity, CanvasHealthtext.transform);
                    shootdownT.transform.localScale = Vector3.one;
                    shootdownT.transform.localRotation = Quaternion.identity;

                    Vector3 screenPosition = Camera.main.WorldToScreenPoint(hurtTarget.position.value);

                    // The target's screen point is recentred on the screen middle and raised 80
                    // units, the same placement HurtHealthSystem uses.
                    shootdownT.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(screenPosition.x - Screen.width / 2, screenPosition.y - Screen.height / 2 + 80f, screenPosition.z);

                }

                currentHealth = 0;

                hurtSource.ReplaceKillNum(hurtSource.killNum.value + 1);
                //记录自己最后击杀的飞机名称
                if (hurtTarget.iD.value == GamingData.Instance.LocalID)
                    GamingData.Instance.killByWhicjEntity = hurtSource.name.value;

                hurtTarget.isNoHealth = true;

                // Kill experience is indexed by the target's level; the shooter's currentExp is
                // then capped at nextExp, so any surplus is lost.
                var killConfigData = plane.config.LoadedConfigData.configData.killexpConfig[hurtTarget.level.value];
                float currentKillExp = float.Parse(killConfigData.exp, CultureInfo.InvariantCulture);
                if (entity.hurtSource.value == GamingData.Instance.LocalID)
                {
                    GamingData.Instance.totalExp += currentKillExp;
                }


                MusicCtrl.instance.KillPlane();

                //击杀经验获得
                float currentExp = hurtSource.currentExp.value + currentKillExp;

                if (currentExp >= hurtSource.nextExp.value)
                {
                    currentExp = hurtSource.nextExp.value;
                }

                hurtSource.ReplaceCurrentExp(currentExp);

            }



            // Health is written, clamped to 0 on a kill, and the hit is marked for destruction.
            hurtTarget.ReplaceCurrentHealth(currentHealth);
            entity.isDestroy = true;
        }

    }


    /// <summary>
    /// Linear scan of the plane group by ID, returning null when none matches.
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
}
