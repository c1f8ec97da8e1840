using DG.Tweening;
using Entitas;
using UnityEngine;

public class InputSkillCoolDownSystem : IExecuteSystem
{
    IGroup<GameEntity> inputs;

    public InputSkillCoolDownSystem(Contexts c)
    {
        inputs = c.game.GetGroup(GameMatcher.AllOf(GameMatcher.Skill, GameMatcher.SkillCoolDown));
    }

    /// <summary>
    /// Each skill cooldown drops by one per execution and stops at zero. Cooldowns are set as
    /// seconds × FPSManager.fps, so they count frames.
    /// </summary>
    public void Execute()
    {
        for (int i = 0; i < inputs.GetEntities().Length; i++)
        {
            GameEntity input = inputs.GetEntities()[i];

            int skillCoolDown = input.skillCoolDown.value;
            skillCoolDown--;
            if (skillCoolDown <= 0)
            {
                skillCoolDown = 0;
            }

            input.ReplaceSkillCoolDown(skillCoolDown);
        }
    }
}
