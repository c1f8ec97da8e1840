/*
 * Defines the rows of the game's configuration tables and the code that applies them. Each
 * Serializable row class mirrors one table with string fields, and ConfigData is a
 * ScriptableObject holding an array per table. LoadedConfigData loads that asset once from
 * Resources under the name ConfigAsset and reads it. The readers set a plane's starting stats,
 * scale them by the reform levels saved in PlayerPrefs, turn a kill count into money, diamonds and
 * a reward box level, sum upgrade scales, and pick a random name. Rows are reached by array index,
 * so a missing row throws IndexOutOfRangeException.
 */
using UnityEngine;
using Entitas;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace plane.config
{
    /// <summary>
    /// Every table field is a string parsed at use time; a malformed value throws then. Decimals
    /// are parsed with the invariant culture, so a point is read whatever the device's culture.
    /// </summary>
    [Serializable]
    public class InitProperty
    {
        public string type;
        public string health;
        public string attackPower;
        public string speed;
        public string recover;
        public string attackSpeed; //攻速 单位是秒
        public string attackRange; //范围
        public string bulletSpeed;
        public string scale;
        public string price;
        public string crit; //暴击率
        public string skill; //技能替能点
    }

    [Serializable]
    public class UpGrade
    {
        public string level;

        public string nextExp;

        /// <summary>
        /// Added level by level onto a starting scale by GetAllScalesByCurrentLevel.
        /// </summary>
        public string scale;
    }

    [Serializable]
    public class AttributePoint
    {
        public string level;

        public List<string> attributepoints;
    }

    [Serializable]
    public class AttributeAddNum
    {
        public string level; //属性点
        public string health; //血量
        public string speed; //移动速度
        public string attackPower; //攻击力
        public string attackSpeed; //攻速
        public string attackRange; //攻击范围
        public string recover; //回血
        public string bulletSpeed; //子弹速度
        public string crit; //暴击几率
    }

    [Serializable]
    public class SkillSpeedUp
    {
        public string level;
        public string extraSpeed;
        public string lastTime;
        public string cd;
        public string time;
        public string money;
    }

    [Serializable]
    public class SkillFlash
    {
        public string level;
        public string distance;
        public string cd;
        public string time;
        public string money;
    }

    [Serializable]
    public class SkillShield
    {
        public string level;
        public string shieldPercent;
        public string lastTime;
        public string cd;
        public string time;
        public string money;
    }

    [Serializable]
    public class WeaponUpgrade
    {
        public string bulletType;
        public string levelUpType;
        public string param1;
        public string param2;
    }

    [Serializable]
    public class WeaponCoefficient
    {
        public string bulletType;
        public string param1;
    }

    [Serializable]
    public class TrapBlackCloud
    {
        public string id;
        public string percent;
        public string x;
        public string z;
    }

    [Serializable]
    public class TrapAirFlow
    {
        public string id;
        public string speed;
        public string x;
        public string z;
    }

    [Serializable]
    public class TrapCloud
    {
        public string id;
        public string x;
        public string z;
    }

    /// <summary>
    /// Asset returned by LoadedConfigData.configData; each array is one table, filled in the asset
    /// and indexed directly by the readers below.
    /// </summary>
    public class ConfigData : ScriptableObject
    {
        /// <summary>
        /// Indexed by plane type in PlaneInitProperty and ReplacePlanePropertyByInitAndReform.
        /// </summary>
        public InitProperty[] initProperty;

        public SkillSpeedUp[] skillSpeedUps;

        public SkillFlash[] skillFlash;

        public SkillShield[] skillShield;

        /// <summary>
        /// Indexed by level; GetAllScalesByCurrentLevel reads rows 0 through the given level.
        /// </summary>
        public UpGrade[] upGrade;

        public AttributePoint[] attributePoint;

        public AttributeAddNum[] attributeAddNum;

        public WeaponUpgrade[] weaponUpgrade;

        public WeaponCoefficient[] weaponCoefficient;

        public TrapBlackCloud[] trapBlackCloud;

        public TrapAirFlow[] trapAirFlow;

        public TrapCloud[] trapCloud;

        /// <summary>
        /// Indexed by the reform level saved in PlayerPrefs; ReplacePlanePropertyByInitAndReform
        /// never reads row 0, because level 0 means no reform.
        /// </summary>
        public ReformPlaneConfig[] reformPlane;

        public ReformWeaponConfig[] reformWeapon;

        /// <summary>
        /// The first five rows are kill-count tiers in RewardByKilled and RewardBoxLevelByKilled.
        /// </summary>
        public RewardConfig[] rewardConfig;

        public AIConfig[] aiConfig;

        public AIBehaviorConfig[] aiBehaviorConfig;

        /// <summary>
        /// RandomName picks any row with equal chance.
        /// </summary>
        public NameConfig[] nameconfig;

        public HealthPropConfig[] healthconfig;

        public ExpPropConfig[] expconfig;

        public KillExpConfig[] killexpConfig;//killConfig的补充 击杀玩家增加看的经验

    }

    [Serializable]
    public class AIConfig
    {
        public string hard;
        public string type;
        public string level;
        public string num;
    }

    [Serializable]
    public class AIBehaviorConfig
    {
        public string searchRange;
        public string under;
        public string change;
    }

    [Serializable]
    public class NameConfig
    {
        public string name;
    }

    [Serializable]
    public class HealthPropConfig
    {
        public string health;
    }

    [Serializable]
    public class ExpPropConfig
    {
        public string exp;
    }

    [Serializable]
    public class KillExpConfig
    {
        public string level;
        public string exp;
    }

    public class LoadedConfigData
    {
        static plane.config.ConfigData _configData;

        /// <summary>
        /// Loads on first access and keeps the result; if the asset is not found, Resources.Load
        /// returns null and the load is tried again on the next access.
        /// </summary>
        public static ConfigData configData
        {
            get
            {
                if (_configData == null)
                {
                    _configData = Resources.Load<ConfigData>("ConfigAsset");
                }
                return _configData;
            }
        }

        //初始属性读表
        public static void PlaneInitProperty(GameEntity plane, int type)
        {
            // type indexes initProperty directly. Each component is added, so the entity must not
            // already have them; in Entitas, adding an existing component throws.
            InitProperty initProperty = configData.initProperty[type];
            plane.AddAttackPower(float.Parse(initProperty.attackPower, CultureInfo.InvariantCulture));
            plane.AddAttackRange(float.Parse(initProperty.attackRange, CultureInfo.InvariantCulture));
            //初始攻速读表对数据进行转换
            float attackSpeed = float.Parse(initProperty.attackSpeed, CultureInfo.InvariantCulture);
            // Attack speed is stored as a whole number of frames: 0.5 s at 30 fps gives 15, and
            // 0.55 s gives 16 because the cast truncates 16.5.
            int attackSpeedData = (int)(attackSpeed * FPSManager.fps);
            plane.AddAttackSpeed(attackSpeedData);
            plane.AddBulletSpeed(float.Parse(initProperty.bulletSpeed, CultureInfo.InvariantCulture));

            plane.AddCurrentHealth(float.Parse(initProperty.health, CultureInfo.InvariantCulture));
            plane.ReplaceCurrentHealth(float.Parse(initProperty.health, CultureInfo.InvariantCulture));
            plane.AddTotalHealth(float.Parse(initProperty.health, CultureInfo.InvariantCulture));
            plane.ReplaceTotalHealth(float.Parse(initProperty.health, CultureInfo.InvariantCulture));

            plane.AddHealthRecover(float.Parse(initProperty.recover, CultureInfo.InvariantCulture));

            plane.AddSpeed(float.Parse(initProperty.speed, CultureInfo.InvariantCulture));
            plane.AddCrit(float.Parse(initProperty.crit, CultureInfo.InvariantCulture));

            // Only the entity with ID 1 gets the saved reform bonuses on top of the table values.
            if (plane.iD.value == 1)
            {
                ReplacePlanePropertyByInitAndReform(plane, type);
            }
        }

        //改装替换属性读表
        public static void ReplacePlanePropertyByInitAndReform(GameEntity plane, int type)
        {
            InitProperty initProperty = configData.initProperty[type];

            //本地属性改变
            int level = 0;
            // Saved per plane type under the prefix plus the type number; 0, which is also the
            // default when nothing is saved, leaves the plane stats as they are.
            level = PlayerPrefs.GetInt(PrefsString.REFORM_PLANE_LEVEL + type.ToString(), 0);
            float ratio;
            if (level != 0)
            {
                //血量
                ratio = float.Parse(configData.reformPlane[level].health, CultureInfo.InvariantCulture);
                plane.ReplaceCurrentHealth(float.Parse(initProperty.health, CultureInfo.InvariantCulture) * (1.0f + ratio));
                plane.ReplaceTotalHealth(float.Parse(initProperty.health, CultureInfo.InvariantCulture) * (1.0f + ratio));
                //攻击
                float attackRatio = float.Parse(configData.reformPlane[level].attackPower, CultureInfo.InvariantCulture);
                plane.ReplaceAttackPower(float.Parse(initProperty.attackPower, CultureInfo.InvariantCulture) * (1.0f + attackRatio));
                //速度
                ratio = float.Parse(configData.reformPlane[level].speed, CultureInfo.InvariantCulture);
                plane.ReplaceSpeed(float.Parse(initProperty.speed, CultureInfo.InvariantCulture) * (1.0f + ratio));
            }

            // The weapon reform level is saved separately and adjusts attack speed, range and
            // crit.
            level = PlayerPrefs.GetInt(PrefsString.REFORM_WEAPON_LEVEL + type.ToString(), 0);
            if (level != 0)
            {
                //攻速
                float attackSpeed = float.Parse(configData.reformWeapon[level].attackSpeed, CultureInfo.InvariantCulture);
                ratio = float.Parse(initProperty.attackSpeed, CultureInfo.InvariantCulture) * (1.0f + attackSpeed);
                // The scaled interval is converted to frames as in PlaneInitProperty: base 1.0 s
                // with ratio -0.2 gives 0.8 s, which is 24 frames at 30 fps.
                int attackSpeedData = (int)(ratio * FPSManager.fps);
                plane.ReplaceAttackSpeed(attackSpeedData);
                //射程
                float rangeRatio = float.Parse(configData.reformWeapon[level].attackRange, CultureInfo.InvariantCulture);
                plane.ReplaceAttackRange(float.Parse(initProperty.attackRange, CultureInfo.InvariantCulture) * (1.0f + rangeRatio));
                //暴击率
                ratio = float.Parse(configData.reformWeapon[level].crit, CultureInfo.InvariantCulture);
                plane.ReplaceCrit(float.Parse(initProperty.crit, CultureInfo.InvariantCulture) * (1.0f + ratio));
            }
        }

        /// <summary>
        /// Finds the tier whose kill threshold covers killNum and pays that tier's per-kill money
        /// and diamonds, times killNum, times needDouble. The amounts are stored in GamingData and
        /// added to the totals saved in PlayerPrefs. Example: thresholds 3 and 6 in rows 0 and 1,
        /// killNum 5, needDouble 2 and money 10 in row 1 give 10 times 5 times 2, which is 100
        /// money. A negative killNum matches no branch and changes nothing.
        /// </summary>
        public static void RewardByKilled(int killNum, int needDouble)
        {
            RewardConfig[] reward = configData.rewardConfig;
            int money = PlayerPrefs.GetInt(PrefsString.MONEY, 0);
            int diamond = PlayerPrefs.GetInt(PrefsString.DIAMOND, 0);
            int param = int.Parse(reward[0].killed);
            int param1 = int.Parse(reward[1].killed);
            int param2 = int.Parse(reward[2].killed);
            int param3 = int.Parse(reward[3].killed);
            int param4 = int.Parse(reward[4].killed);
            // Upper bounds are inclusive: a killNum equal to row 0's threshold still pays at row
            // 0's rate.
            if (killNum >= 0 && killNum <= param)
            {
                GamingData.Instance.rewardMoney = int.Parse(reward[0].money) * killNum * needDouble;
                GamingData.Instance.rewardDiamond = int.Parse(reward[0].diamond) * killNum * needDouble;
                PlayerPrefs.SetInt(PrefsString.MONEY, money + int.Parse(reward[0].money) * killNum * needDouble);
                PlayerPrefs.SetInt(PrefsString.DIAMOND, diamond + int.Parse(reward[0].diamond) * killNum * needDouble);
            }
            else if (killNum > param && killNum <= param1)
            {
                GamingData.Instance.rewardMoney = int.Parse(reward[1].money) * killNum * needDouble;
                GamingData.Instance.rewardDiamond = int.Parse(reward[1].diamond) * killNum * needDouble;
                PlayerPrefs.SetInt(PrefsString.MONEY, money + int.Parse(reward[1].money) * killNum * needDouble);
                PlayerPrefs.SetInt(PrefsString.DIAMOND, diamond + int.Parse(reward[1].diamond) * killNum * needDouble);
            }
            else if (killNum > param1 && killNum <= param2)
            {
                GamingData.Instance.rewardMoney = int.Parse(reward[2].money) * killNum * needDouble;
                GamingData.Instance.rewardDiamond = int.Parse(reward[2].diamond) * killNum * needDouble;
                PlayerPrefs.SetInt(PrefsString.MONEY, money + int.Parse(reward[2].money) * killNum * needDouble);
                PlayerPrefs.SetInt(PrefsString.DIAMOND, diamond + int.Parse(reward[2].diamond) * killNum * needDouble);
            }
            else if (killNum > param2 && killNum <= param3)
            {
                GamingData.Instance.rewardMoney = int.Parse(reward[3].money) * killNum * needDouble;
                GamingData.Instance.rewardDiamond = int.Parse(reward[3].diamond) * killNum * needDouble;
                PlayerPrefs.SetInt(PrefsString.MONEY, money + int.Parse(reward[3].money) * killNum * needDouble);
                PlayerPrefs.SetInt(PrefsString.DIAMOND, diamond + int.Parse(reward[3].diamond) * killNum * needDouble);
            }
            else if (killNum > param3)
            {
                GamingData.Instance.rewardMoney = int.Parse(reward[4].money) * killNum * needDouble;
                GamingData.Instance.rewardDiamond = int.Parse(reward[4].diamond) * killNum * needDouble;
                PlayerPrefs.SetInt(PrefsString.MONEY, money + int.Parse(reward[4].money) * killNum * needDouble);
                PlayerPrefs.SetInt(PrefsString.DIAMOND, diamond + int.Parse(reward[4].diamond) * killNum * needDouble);
            }
        }
        //获取奖励时使用
        public static int RewardBoxLevelByKilled(int killNum)
        {
            RewardConfig[] reward = configData.rewardConfig;
            int killed0 = int.Parse(reward[0].killed);
            int killed1 = int.Parse(reward[1].killed);
            int killed2 = int.Parse(reward[2].killed);
            int killed3 = int.Parse(reward[3].killed);
            int killed4 = int.Parse(reward[4].killed);
            if (killNum >= 0 && killNum <= killed0)
            {
                return 2;
            }
            else if (killNum > killed0 && killNum <= killed1)
            {
                return 2;
            }
            else if (killNum > killed1 && killNum <= killed2)
            {
                return 1;
            }
            else if (killNum > killed2 && killNum <= killed3)
            {
                return 1;
            }
            else if (killNum > killed3)
            {
                return 0;
            }
            return 2;
        }

        /// <summary>
        /// i is the row index itself; an index past the table throws IndexOutOfRangeException.
        /// </summary>
        public static UpGrade GetUpgradeByCurrentLevel(int i=0)
        {
            return configData.upGrade[i];
        }

        /// <summary>
        /// Adds the scale of every row from 0 to lvl inclusive onto initScale: initScale 1 with row
        /// scales 0.1 and 0.2 and lvl 1 gives 1.3.
        /// </summary>
        public static float GetAllScalesByCurrentLevel(int lvl, float initScale)
        {
            float scale = initScale;
            for (int i = 0; i <= lvl; i++)
            {
                scale = scale + float.Parse(configData.upGrade[i].scale, CultureInfo.InvariantCulture);
            }
            return scale;
        }

        public static string RandomName()
        {
            // The integer Random.Range excludes its maximum, so every row can be picked; with an
            // empty table it returns 0 and the index then throws.
            int index = UnityEngine.Random.Range(0, configData.nameconfig.Length);
            return configData.nameconfig[index].name;
        }
    }

    /// <summary>
    /// The ratios read by ReplacePlanePropertyByInitAndReform are fractions added to one, e.g. 0.2
    /// multiplies the base stat by 1.2.
    /// </summary>
    [Serializable]
    public class ReformPlaneConfig
    {
        public string level;
        public string health;
        public string speed;
        public string attackPower;
        public string time;
        public string money;
    }

    /// <summary>
    /// Same ratio form as ReformPlaneConfig; attackSpeed scales the attack interval in seconds
    /// before the conversion to frames.
    /// </summary>
    [Serializable]
    public class ReformWeaponConfig
    {
        public string level;
        public string attackRange;
        public string crit;
        public string attackSpeed;
        public string time;
        public string money;
    }

    /// <summary>
    /// killed is a tier's upper kill bound; money and diamond are paid per kill.
    /// </summary>
    [Serializable]
    public class RewardConfig
    {
        public string killed;
        public string money;
        public string diamond;
    }
}
