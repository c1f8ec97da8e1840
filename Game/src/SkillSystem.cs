/*
 * Applies or clears a skill on the plane that shares the skill entity's ID. It runs whenever a
 * skill entity's SkillType is added or replaced. A type of none removes every skill component from
 * the plane and the skill parameters from the skill entity. Any other type is applied only if the
 * plane currently has no skill, and the types not listed in the switch change nothing.
 */
using System.Collections.Generic;
using Entitas;
public class SkillSystem : ReactiveSystem<GameEntity>
{
    IGroup<GameEntity> planes;
    public SkillSystem(Contexts c) : base(c.game)
    {
        planes = c.game.GetGroup(GameMatcher.AllOf(GameMatcher.Plane,GameMatcher.ID));
    }

    protected override void Execute(List<GameEntity> entities)
    {
        for (int i = 0; i < entities.Count; i++)
        {
            GameEntity s = entities[i];
            // A collected entity may have lost its ID since it was collected, so such entities are
            // skipped.
            if (!s.hasID)
            {
                continue;
            }
            for (int j = 0; j < planes.GetEntities().Length; j++)
            {
                GameEntity p = planes.GetEntities()[j];
                if (p.iD.value == s.iD.value)
                {
                    switch (s.skillType.value)
                    {
                        case EnumType.SkillType.none:
                            CleanSkillComponents(p,s);
                            break;
                        case EnumType.SkillType.speedUp:
                            SpeedUp(p, s);
                            break;
                        case EnumType.SkillType.flash:
                            Flash(p, s);
                            break;
                        case EnumType.SkillType.shield:
                            Shield(p, s);
                            break;
                        
                    }
                }
            }
        }
    }

    /// <summary>
    /// Add* requires that the plane lacks the component, so CleanSkillComponents must remove these
    /// before another speed-up can be applied. Only speed-up copies the cool-down onto the plane.
    /// </summary>
    void SpeedUp(GameEntity p,GameEntity s)
    {
        if (p.skillType.value != EnumType.SkillType.none)
        {
            return;
        }
        p.ReplaceSkillType(EnumType.SkillType.speedUp);
        p.AddExtraSpeed(s.extraSpeed.value);
        p.AddSpeedPercent(s.speedPercent.value);
        p.AddSkillCoolDown(s.skillCoolDown.value);
    }

    /// <summary>
    /// Flash and Shield each copy a single parameter. The none-type guard means a plane holds at
    /// most one active skill at a time.
    /// </summary>
    void Flash(GameEntity p, GameEntity s)
    {
        if (p.skillType.value != EnumType.SkillType.none)
        {
            return;
        }
        p.ReplaceSkillType(EnumType.SkillType.flash);
        p.AddFlashDistance(s.flashDistance.value);
    }

    void Shield(GameEntity p, GameEntity s)
    {
        if (p.skillType.value != EnumType.SkillType.none)
        {
            return;
        }
        p.ReplaceSkillType(EnumType.SkillType.shield);
        p.AddShieldPercent(s.shieldPercent.value);
    }

    /// <summary>
    /// This removes every skill-related component from the plane if present. On the skill entity it
    /// strips only the effect parameters and keeps SkillCoolDown and SkillLastTime, which
    /// ResetSkillSystem and SkillLastTimeSystem read.
    /// </summary>
    void CleanSkillComponents(GameEntity p, GameEntity skill)
    {
        p.ReplaceSkillType(EnumType.SkillType.none);
        if (p.hasExtraSpeed)
        {
            p.RemoveExtraSpeed();
        }

        if (p.hasSkillLastTime)
        {
            p.RemoveSkillLastTime();
        }

        if (p.hasSpeedPercent)
        {
            p.RemoveSpeedPercent();
        }

        if (p.hasSkillCoolDown)
        {
            p.RemoveSkillCoolDown();
        }

        if (p.hasFlashDistance)
        {
            p.RemoveFlashDistance();
        }

        if (p.hasShieldPercent)
        {
            p.RemoveShieldPercent();
        }

        if (skill.hasExtraSpeed)
        {
            skill.RemoveExtraSpeed();
        }

        if (skill.hasSpeedPercent)
        {
            skill.RemoveSpeedPercent();
        }

        if (skill.hasFlashDistance)
        {
            skill.RemoveFlashDistance();
        }

        if (skill.hasShieldPercent)
        {
            skill.RemoveShieldPercent();
        }
    }

    protected override bool Filter(GameEntity entity)
    {
        return true;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.AllOf(GameMatcher.Skill,GameMatcher.ID,GameMatcher.SkillType));
    }
}
