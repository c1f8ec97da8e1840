/*
 * Turns each AI plane's state and target into button and rotation values on the input entity that
 * shares its ID, once per Execute. The groups built in the constructor are scanned linearly to
 * pair an AI with its input, skill and target entities by ID. On every tick, an AI without the
 * NoHealth flag presses fire once its input's attack cooldown has run out, and a NoHealth AI has
 * fire set to none. In follow state the AI steers at its target on every tick and may fire a
 * random skill when chasing the local player. Other states re-aim only on the tick where the
 * state's current and total tick counters match.
 */
using System;
using Entitas;
using UnityEngine;
using UnityEngine.EventSystems;
using DarkTonic.MasterAudio;
using System.Globalization;

public class AIInputSystem : IExecuteSystem
{
    /// <summary>
    /// Planes driven by AI; only entities that also carry a target and a state are processed.
    /// </summary>
    private IGroup<GameEntity> ais;

    /// <summary>
    /// Input entities for AIs, paired with an AI by equal ID in GetAIInputByAI.
    /// </summary>
    private IGroup<GameEntity> aiInputs;

    IGroup<GameEntity> skills;

    /// <summary>
    /// Candidate targets; GetTargetByID picks one of these three groups by the AI's state.
    /// </summary>
    IGroup<GameEntity> planes;
    IGroup<GameEntity> healthprops;
    IGroup<GameEntity> expprops;

    /// <summary>
    /// Scratch values reused across iterations; each branch writes them before reading, so nothing
    /// carries over from one AI to the next.
    /// </summary>
    float xx;
    float zz;
    Vector3 direction ;
    Quaternion quat ;
    public AIInputSystem(Contexts c)
    {
        ais = c.game.GetGroup(GameMatcher.AllOf(GameMatcher.Plane, GameMatcher.AI, GameMatcher.ID, GameMatcher.AITarget, GameMatcher.AIState));
        aiInputs = c.game.GetGroup(GameMatcher.AllOf(GameMatcher.Input, GameMatcher.ID, GameMatcher.AI));

        skills = c.game.GetGroup(GameMatcher.AllOf(GameMatcher.Skill, GameMatcher.ID));
        planes = c.game.GetGroup(GameMatcher.AllOf(GameMatcher.Plane, GameMatcher.ID));
        healthprops = c.game.GetGroup(GameMatcher.AllOf(GameMatcher.Healthprop, GameMatcher.ID));
        expprops = c.game.GetGroup(GameMatcher.AllOf(GameMatcher.Expprop, GameMatcher.ID));
    }

    public void Execute()
    {
       
        for (int i = 0; i < ais.GetEntities().Length; i++)
        {
            GameEntity ai = ais.GetEntities()[i];
            // The target is a plane, or a health or exp prop in the prop-seeking states (prop and
            // plane ids overlap, so the state picks the kind). Null when nothing has the id.
            GameEntity otherTarget = GetTargetByID(ai.aITarget.value, ai.aIState.value);

            // Fire is decided before steering, so it still happens for AIs that later skip
            // steering because their target is gone.
            if (ai.isNoHealth)
            {
                GetAIInputByAI(ai).ReplaceFirePress(EnumType.ButtonState.none);
            }
            else
            {
                AIAutoFire(ai);
            }


            // Follow re-aims on every tick, regardless of the state tick counters, so the AI keeps
            // tracking a moving target.
            if (ai.aIState.value == EnumType.AIState.follow)
            {
                if (otherTarget==null)
                {
                    continue;
                }

                // Vector from the AI to the target; for example, a target at (10,0,0) seen from
                // the origin gives a rotation facing +X.
                direction = (otherTarget.position.value - ai.position.value);
                quat = Quaternion.LookRotation(direction);
                ReplaceAIRotation(ai, quat);

                // Skills are only tried when the chased plane is the local player.
                if (ai.aITarget.value == GamingData.Instance.LocalID)
                {
                    AIUseSkill(ai.iD.value);
                }

            }
            else
            {

                // Non-follow states act only on the tick where the current counter equals the
                // total; between those ticks this method leaves rotation and move press untouched.
                if (ai.aIChangeStateCurrentTick.value == ai.aIChangeStateTotalTick.value)
                {

                    switch (ai.aIState.value)
                    {

                        case EnumType.AIState.none:

                            // Random heading on the XZ plane; y is zero, so the AI never pitches.
                            xx = UnityEngine.Random.Range(-1f, 1f);
                            zz = UnityEngine.Random.Range(-1f, 1f);
                            direction = new Vector3(xx, 0f, zz);
                            quat = Quaternion.LookRotation(direction);
                            ReplaceAIRotation(ai, quat);
                            break;
                        case EnumType.AIState.escape:
                            // A continue inside the switch moves on to the next AI, which skips
                            // the NoHealth check below for this one.
                            if (otherTarget==null)
                            {
                                continue;
                            }
                            // The reversed subtraction points away from the target; for example,
                            // an AI at (0,0,0) and a target at (5,0,0) give (-5,0,0).
                            direction = ai.position.value - otherTarget.position.value ;
                            quat = Quaternion.LookRotation(direction);
                            ReplaceAIRotation(ai, quat);

                            break;
                        case EnumType.AIState.findHealthProp:

                            if (otherTarget==null)
                            {
                                continue;
                            }
                            direction =(otherTarget.position.value - ai.position.value);
                            quat = Quaternion.LookRotation(direction);
                            ReplaceAIRotation(ai, quat);
                            break;
                        case EnumType.AIState.findExpProp:

                            if (otherTarget==null)
                            {
                                continue;
                            }
                            direction =(otherTarget.position.value - ai.position.value);
                            quat = Quaternion.LookRotation(direction);
                            ReplaceAIRotation(ai, quat);
                            break;
                        case EnumType.AIState.center:

                            // Points at the world origin from the AI's position.
                            direction = Vector3.zero - ai.position.value;
                            quat = Quaternion.LookRotation(direction);
                            ReplaceAIRotation(ai, quat);
                            break;

                    }

                }

                if (ai.isNoHealth)
                {
                    GetAIInputByAI(ai).ReplaceFirePress(EnumType.ButtonState.none);
                }

            }

        }
    }

    /// <summary>
    /// Every re-aim also holds move down, so turning an AI always makes it move as well.
    /// </summary>
    void ReplaceAIRotation(GameEntity ai, Quaternion rot)
    {
        var aiInput = GetAIInputByAI(ai);
        aiInput.ReplaceInputMovePress(EnumType.ButtonState.down);
        aiInput.ReplaceRotation(rot);
    }

    /// <summary>
    /// Fire is only ever pressed here, never released; while the cooldown is above zero, the
    /// previous FirePress value is left as it is.
    /// </summary>
    void AIAutoFire(GameEntity ai)
    {
        GameEntity aIInput = GetAIInputByAI(ai);
        if (aIInput.attackSpeedCoolDown.value > 0)
        {
            return;
        }

        aIInput.ReplaceFirePress(EnumType.ButtonState.down);
    }

    /// <summary>
    /// Linear search by ID; returns null when no input entity has the AI's ID.
    /// </summary>
    GameEntity GetAIInputByAI(GameEntity ai)
    {
        for (int i = 0; i < aiInputs.GetEntities().Length; i++)
        {
            var input = aiInputs.GetEntities()[i];
            if (input.iD.value == ai.iD.value)
            {
                return input;
            }
        }
        return null;
    }

    /// <summary>
    /// Any state other than the two prop-seeking ones searches planes, which includes escape and
    /// follow.
    /// </summary>
    GameEntity GetTargetByID(int id, EnumType.AIState state) 
    {
        var targets = state == EnumType.AIState.findHealthProp ? healthprops : state == EnumType.AIState.findExpProp ? expprops : planes;
        for (int i = 0; i < targets.GetEntities().Length; i++)
        {
            var target = targets.GetEntities()[i];
            if (target.iD.value == id)
            {
                return target;
            }
        }
        return null;
    }


    /// <summary>
    /// Picks one of three skills at random, fills in its parameters from the first config row of
    /// that skill, then starts its duration and cooldown.
    /// </summary>
    void AIUseSkill(int id) 
    {
        GameEntity skill = GetSkillByid(id);

        // A running cooldown blocks any new skill.
        if (skill.skillCoolDown.value > 0)
        {
            return;
        }

        // The integer Range excludes its upper bound, so r is 0, 1 or 2, each with equal chance.
        int r = UnityEngine.Random.Range(0, 3);
        
        if (r == 0) 
        {

            plane.config.SkillSpeedUp skillspeedup = plane.config.LoadedConfigData.configData.skillSpeedUps[0];
            skill.ReplaceSkillType(EnumType.SkillType.speedUp);

            // Entitas Add fails when the component already exists, so the presence check chooses
            // between Add and Replace.
            if (skill.hasSpeedPercent)
            {
                skill.ReplaceSpeedPercent(1);
            }
            else
            {
                skill.AddSpeedPercent(1);
            }
            if (skill.hasExtraSpeed)
            {
                skill.ReplaceExtraSpeed(int.Parse(skillspeedup.extraSpeed));
            }
            else
            {
                skill.AddExtraSpeed(int.Parse(skillspeedup.extraSpeed));
            }

            // Config times are in seconds; multiplying by fps gives ticks, so lastTime "3" at 30
            // fps becomes 90.
            skill.ReplaceSkillLastTime(int.Parse(skillspeedup.lastTime) * FPSManager.fps);
            skill.ReplaceSkillCoolDown(int.Parse(skillspeedup.cd) * FPSManager.fps);
        }
        else if (r == 1)
        {
            plane.config.SkillFlash skillflash = plane.config.LoadedConfigData.configData.skillFlash[0];
            skill.ReplaceSkillType(EnumType.SkillType.flash);
            if (skill.hasFlashDistance)
            {
                skill.ReplaceFlashDistance(float.Parse(skillflash.distance, CultureInfo.InvariantCulture));
            }
            else
            {
                skill.AddFlashDistance(float.Parse(skillflash.distance, CultureInfo.InvariantCulture));
            }

            // Flash gets a single-tick duration instead of a config value.
            skill.ReplaceSkillLastTime(1);
            skill.ReplaceSkillCoolDown(int.Parse(skillflash.cd)*FPSManager.fps);
        }
        else if (r == 2)
        {
            plane.config.SkillShield skillshield = plane.config.LoadedConfigData.configData.skillShield[0];
            skill.ReplaceSkillType(EnumType.SkillType.shield);
            if (skill.hasShieldPercent)
            {
                skill.ReplaceShieldPercent(float.Parse(skillshield.shieldPercent, CultureInfo.InvariantCulture));
            }
            else
            {
                skill.AddShieldPercent(float.Parse(skillshield.shieldPercent, CultureInfo.InvariantCulture));
            }
            skill.ReplaceSkillLastTime(int.Parse(skillshield.lastTime) * FPSManager.fps);
            skill.ReplaceSkillCoolDown(int.Parse(skillshield.cd) * FPSManager.fps);
        }

    }

    /// <summary>
    /// Returns the first skill entity with the ID, or null.
    /// </summary>
    GameEntity GetSkillByid(int id)
    {
        foreach (GameEntity entity in skills.GetEntities())
        {
            if (entity.iD.value == id)
            {
                return entity;
            }
        }
        return null;
    }
}
