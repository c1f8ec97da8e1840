/*
 * Each frame, copies the seven BulletLevelUp flags from every input entity to the plane entity
 * with the same ID. Systems that read these flags on the plane, such as BulletMoveSystem, see the
 * input's current choices. An input with no matching plane has no effect.
 */
using Entitas;
using static EnumType;
using UnityEngine;
public class ChangePlaneBulletLevelUpSystem : IExecuteSystem
{
    IGroup<GameEntity> inputs;
    IGroup<GameEntity> planes;
    public ChangePlaneBulletLevelUpSystem(Contexts c)
    {
        inputs = c.game.GetGroup(GameMatcher.AllOf(GameMatcher.Input, GameMatcher.ID));
        planes = c.game.GetGroup(GameMatcher.AllOf(GameMatcher.Plane, GameMatcher.ID));
    }

    public void Execute()
    {

        for (int i = 0; i < inputs.GetEntities().Length; i++)
        {
            var input = inputs.GetEntities()[i];
            for (int j = 0; j < planes.GetEntities().Length; j++)
            {
                var plane = planes.GetEntities()[j];
                if(input.iD.value == plane.iD.value)
                {
                    SetBulletLevelUpComponents(plane, input);
                }
            }
            
        }
    }

    /// <summary>
    /// Assignment rather than OR, so clearing a flag on the input clears it on the plane next
    /// frame.
    /// </summary>
    private void SetBulletLevelUpComponents(GameEntity plane,GameEntity input)
    {
        plane.isBulletLevelUpAttackSpeedUp = input.isBulletLevelUpAttackSpeedUp;
        plane.isBulletLevelUpHitRangeDown = input.isBulletLevelUpHitRangeDown;
        plane.isBulletLevelUpHitRangeUp = input.isBulletLevelUpHitRangeUp;
        plane.isBulletLevelUpNumUp = input.isBulletLevelUpNumUp;
        plane.isBulletLevelUpPowerUp = input.isBulletLevelUpPowerUp;
        plane.isBulletLevelUpAttackRangeUp = input.isBulletLevelUpAttackRangeUp;
        plane.isBulletLevelUpRuningNumUp = input.isBulletLevelUpRuningNumUp;
    }
}
