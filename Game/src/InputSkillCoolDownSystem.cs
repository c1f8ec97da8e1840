/*
 * Counts every skill's cooldown down by one per frame, stopping at zero; InputSystem stores
 * cooldowns as seconds times FPSManager.fps, so a 10 s cooldown at 30 fps clears after 300 frames.
 */
using DG.Tweening;
using Entitas;
using UnityEngine;

public class InputSkillCoolDownSystem : IExecuteSystem
{
    IGroup<GameEntity> skills;

    public InputSkillCoolDownSystem(Contexts c)
    {
        skills = c.game.GetGroup(GameMatcher.AllOf(GameMatcher.Skill, GameMatcher.SkillCoolDown));
    }

    public void Execute()
    {
        for (int i = 0; i < skills.GetEntities().Length; i++)
        {
            GameEntity skill = skills.GetEntities()[i];

            int skillCoolDown = skill.skillCoolDown.value;
            skillCoolDown--;
            if (skillCoolDown <= 0)
            {
                skillCoolDown = 0;
            }

            skill.ReplaceSkillCoolDown(skillCoolDown);
        }
    }
}
