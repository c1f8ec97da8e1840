/*
 * Counts down the remaining duration of each skill entity once per frame. When the count reaches
 * zero it sets the skill type back to none, which makes SkillSystem remove that skill's effects
 * from the plane.
 */
using Entitas;
using DG.Tweening;
public class SkillLastTimeSystem : IExecuteSystem
{
    IGroup<GameEntity> skills;
    public SkillLastTimeSystem(Contexts c)
    {
        skills = c.game.GetGroup(GameMatcher.AllOf(GameMatcher.ID, GameMatcher.Skill, GameMatcher.SkillLastTime));
    }
    public void Execute()
    {
        for (int i = 0; i < skills.GetEntities().Length; i++)
        {
            GameEntity s = skills.GetEntities()[i];
            if (s.skillLastTime.value > 0)
            {
                // The pre-decrement changes the field in place, and the Replace call then raises
                // the change event. Starting from 3, the value goes 2, 1, 0 over three frames.
                s.ReplaceSkillLastTime(--s.skillLastTime.value);
                if (s.skillLastTime.value <= 0)
                {
                    // Clamping keeps the value at exactly zero, so the > 0 guard skips this entity
                    // in later frames.
                    s.skillLastTime.value = 0;
                    s.ReplaceSkillType(EnumType.SkillType.none);
                }
            }
        }
    }
}
