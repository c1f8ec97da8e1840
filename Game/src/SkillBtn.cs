/*
 * Drives the local player's skill button by binding it to the skill of the jet in use and showing
 * that skill's cooldown. On enable it reads the jet index and skill upgrade level from
 * PlayerPrefs, takes the skill kind from the jet's config, sets the icon and records the skill's
 * cooldown in seconds. A press writes the skill type, its parameters, and its duration and
 * cooldown in ticks onto the skill entity with the local ID, unless a cooldown is running.
 * Replacements on skill entities refresh the countdown text and mask. OnDisable undoes the
 * bindings made in OnEnable.
 */
using Entitas;
using UnityEngine;
using UnityEngine.UI;
using DarkTonic.MasterAudio;
using System.Globalization;

public class SkillBtn : MonoBehaviour 
{

    /// <summary>
    /// Icons are indexed by skill id: 0 speed-up, 1 flash, 2 shield, matching the branches in
    /// OnEnable.
    /// </summary>
    Sprite[] skillsprite = new Sprite[3];


    public Button skillbtn;

    public Text skillCoolTimeText;

    public Image skillMask;

    public Image skillImage;

    IGroup<GameEntity> skills;

    /// <summary>
    /// Same as skills, but only entities that have a cooldown; its update event feeds the countdown
    /// display.
    /// </summary>
    IGroup<GameEntity> skilladd;

    Contexts ctx;

    /// <summary>
    /// Full cooldown of the bound skill in seconds, used as the divisor for the mask fill; zero
    /// stops display updates.
    /// </summary>
    int coolDownSeconds;
	// Use this for initialization
	void OnEnable () 
    {
        skillsprite[0] = Resources.Load<Sprite>("accelerate");
        skillsprite[1] = Resources.Load<Sprite>("flash");
        skillsprite[2] = Resources.Load<Sprite>("shield");

        ctx = Contexts.sharedInstance;
        skills = ctx.game.GetGroup(GameMatcher.AllOf(GameMatcher.Skill, GameMatcher.ID));
        skilladd = ctx.game.GetGroup(GameMatcher.AllOf(GameMatcher.Skill, GameMatcher.ID,GameMatcher.SkillCoolDown));
        // OnEntityUpdated fires when a matched component such as SkillCoolDown is replaced on a
        // member, for any player's skill entity.
        skilladd.OnEntityUpdated += CoolTimeUpdate;

        var inuse = PlayerPrefs.GetInt(PrefsString.IN_USE_JET);
        // Config stores the skill id as text, so it is parsed; the id selects both the icon and
        // the handler the button gets.
        var skillid = int.Parse(plane.config.LoadedConfigData.configData.initProperty[inuse].skill);
        // Level defaults to 0 and indexes the skill's config rows, so row 0 is the base level.
        var skilllevel = PlayerPrefs.GetInt(PrefsString.REFORM_SKILL_LEVEL+inuse,0);

        skillImage.sprite = skillsprite[skillid];

        // One listener is added per enable; OnDisable removes them all, so listeners don't pile
        // up.
        if (skillid == 0)
        {
            coolDownSeconds = int.Parse(plane.config.LoadedConfigData.configData.skillSpeedUps[skilllevel].cd);
            skillbtn.onClick.AddListener(AccelerateSkill);
        }
        else if (skillid == 1)
        {
            coolDownSeconds = int.Parse(plane.config.LoadedConfigData.configData.skillFlash[skilllevel].cd);
            skillbtn.onClick.AddListener(FlickerSkill);
        }
        else if (skillid == 2)
        {
            coolDownSeconds = int.Parse(plane.config.LoadedConfigData.configData.skillShield[skilllevel].cd);
            skillbtn.onClick.AddListener(ShieldSkill);
        }
	}

    void AccelerateSkill() 
    {
        // The click sound plays on every press, even when the cooldown rejects it.
        MusicCtrl.instance.ChangeSkin();
        for(int i = 0;i<skills.GetEntities().Length;i++)
        {
            GameEntity entity = skills.GetEntities()[i];
            // Only the local player's skill entity is changed; other entities in the group are
            // passed over.
            if (entity.iD.value == GamingData.Instance.LocalID)
            {
                GameEntity skill = GetSkillByid(entity.iD.value);

                // A running cooldown ignores the press, and returning also ends the loop.
                if (skill.skillCoolDown.value > 0)
                {
                    return;
                }

                //get skill info
                int inuse = PlayerPrefs.GetInt(PrefsString.IN_USE_JET);
                int skilllevel = PlayerPrefs.GetInt(PrefsString.REFORM_SKILL_LEVEL + inuse, 0);
                // Prefs are read again at press time, so the row follows the current jet and level
                // rather than the values cached on enable.
                plane.config.SkillSpeedUp skillspeedup = plane.config.LoadedConfigData.configData.skillSpeedUps[skilllevel];

                skill.ReplaceSkillType(EnumType.SkillType.speedUp);

                if (!skill.hasSpeedPercent)
                {
                    skill.AddSpeedPercent(1);
                }
                else
                {
                    skill.ReplaceSpeedPercent(1);
                }
                if (!skill.hasExtraSpeed)
                {
                    skill.AddExtraSpeed(int.Parse(skillspeedup.extraSpeed));
                }
                else
                {
                    skill.ReplaceExtraSpeed(int.Parse(skillspeedup.extraSpeed));
                }

                // Duration and cooldown turn config seconds into ticks; for example, cd "8" at 30
                // fps is 240 ticks, which CoolTimeUpdate divides back into seconds.
                skill.ReplaceSkillLastTime(int.Parse(skillspeedup.lastTime) * FPSManager.fps);
                skill.ReplaceSkillCoolDown(int.Parse(skillspeedup.cd) * FPSManager.fps);
            }
        }
	}

    void FlickerSkill() 
    {
        MusicCtrl.instance.ChangeSkin();

            for(int i = 0;i<skills.GetEntities().Length;i++)
        {
            GameEntity entity = skills.GetEntities()[i];
            if (entity.iD.value == GamingData.Instance.LocalID)
            {
                GameEntity skill = GetSkillByid(entity.iD.value);

                if (skill.skillCoolDown.value > 0)
                {
                    return;
                }

                int inuse = PlayerPrefs.GetInt(PrefsString.IN_USE_JET);
                int skilllevel = PlayerPrefs.GetInt(PrefsString.REFORM_SKILL_LEVEL + inuse, 0);
                plane.config.SkillFlash skillflash = plane.config.LoadedConfigData.configData.skillFlash[skilllevel];

                skill.ReplaceSkillType(EnumType.SkillType.flash);
                if (!skill.hasFlashDistance)
                {
                    skill.AddFlashDistance(float.Parse(skillflash.distance, CultureInfo.InvariantCulture));
                }
                else
                {
                    skill.ReplaceFlashDistance(float.Parse(skillflash.distance, CultureInfo.InvariantCulture));
                }
                // Flash gets a one-tick duration instead of a config value.
                skill.ReplaceSkillLastTime(1 );
                skill.ReplaceSkillCoolDown(int.Parse(skillflash.cd) * FPSManager.fps);
            }
        }
    }

    void ShieldSkill() 
    {
        MusicCtrl.instance.ChangeSkin();
        for (int i = 0; i < skills.GetEntities().Length; i++)
        {
            GameEntity entity = skills.GetEntities()[i];
            if (entity.iD.value == GamingData.Instance.LocalID)
            {
                GameEntity skill = GetSkillByid(entity.iD.value);

                if (skill.skillCoolDown.value > 0)
                {
                    return;
                }
                int inuse = PlayerPrefs.GetInt(PrefsString.IN_USE_JET);
                int skilllevel = PlayerPrefs.GetInt(PrefsString.REFORM_SKILL_LEVEL + inuse, 0);

                plane.config.SkillShield skillshield = plane.config.LoadedConfigData.configData.skillShield[skilllevel];

                skill.ReplaceSkillType(EnumType.SkillType.shield);
                if (!skill.hasShieldPercent)
                {
                    skill.AddShieldPercent(float.Parse(skillshield.shieldPercent, CultureInfo.InvariantCulture));
                }
                else
                {
                    skill.ReplaceShieldPercent(float.Parse(skillshield.shieldPercent, CultureInfo.InvariantCulture));
                }
                skill.ReplaceSkillLastTime(int.Parse(skillshield.lastTime) * FPSManager.fps);
                skill.ReplaceSkillCoolDown(int.Parse(skillshield.cd) * FPSManager.fps);
            }
        }

    }

    /// <summary>
    /// Ignores other players' skills and skills with no cooldown length, which also keeps the
    /// divisor below from being zero.
    /// </summary>
    void CoolTimeUpdate(IGroup<GameEntity> group, GameEntity item, int index, IComponent previousComponent, IComponent newComponent)
    {
        if (item.iD.value != GamingData.Instance.LocalID)
        {
            return;
        }
        if (coolDownSeconds == 0)
        {
            return;
        }
        // Converts ticks back to seconds; for example, 240 ticks at 30 fps shows 8.
        skillCoolTimeText.text = (item.skillCoolDown.value / FPSManager.fps).ToString();
        // The text is cleared once the remaining time reaches zero or less, instead of showing 0.
        if (item.skillCoolDown.value / FPSManager.fps <= 0)
        {
            skillCoolTimeText.text = string.Empty;
        }
        // The mask fill goes from 1 at a fresh cooldown to 0 when it ends; for example, 120 of 240
        // ticks gives 0.5.
        skillMask.fillAmount = item.skillCoolDown.value/((float)coolDownSeconds*FPSManager.fps);

    }

	void OnDisable () 
    {
        skillbtn.onClick.RemoveAllListeners();
        // Unsubscribing here pairs with OnEnable, so re-enabling doesn't register the handler
        // twice.
        skilladd.OnEntityUpdated -= CoolTimeUpdate;
	}

    GameEntity GetSkillByid(int id) 
    {
        foreach(GameEntity entity in skills.GetEntities())
        {
            if (entity.iD.value == id) 
            {
                return entity;
            }
        }
        return null;
    }
}
