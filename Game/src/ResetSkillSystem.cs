/*
 * Resets the skill entity that belongs to a plane which has just become NoHealth. It sets the
 * skill type to none and zeroes the cool-down. It zeroes the remaining duration only for the local
 * player's ID.
 */
using System.Collections.Generic;
using Entitas;
using DG.Tweening;
public class ResetSkillSystem : ReactiveSystem<GameEntity>
{
    IGroup<GameEntity> skills;

    public ResetSkillSystem(Contexts c) : base(c.game)
    {
        skills = c.game.GetGroup(GameMatcher.AllOf(GameMatcher.Skill, GameMatcher.ID, GameMatcher.SkillCoolDown,
            GameMatcher.SkillLastTime));
    }

    protected override void Execute(List<GameEntity> entities)
    {
        foreach (var entity in entities)
        {
            foreach (var skill in skills.GetEntities())
            {
                if (skill.iD.value == entity.iD.value)
                {
                    // Setting the skill entity's type to none matches SkillSystem's trigger, which
                    // then clears the skill components from the plane with that ID.
                    skill.ReplaceSkillType(EnumType.SkillType.none);
                    if (entity.iD.value == GamingData.Instance.LocalID)
                    {
                        skill.ReplaceSkillLastTime(0);
                    }

                    skill.ReplaceSkillCoolDown(0);
                }
            }
        }
    }

    protected override bool Filter(GameEntity entity)
    {
        // This re-checks NoHealth at execution time, so a plane that regained health after being
        // collected is skipped.
        return entity.isNoHealth;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.AllOf(GameMatcher.Plane, GameMatcher.ID, GameMatcher.NoHealth));
    }
}
