/*
 * Runs a per-frame fire cooldown on input entities that have an AttackSpeed.
 */
using Entitas;
using UnityEngine;
using static EnumType;
public class AttackSpeedSystem : IExecuteSystem
{

    IGroup<GameEntity> inputs;

    public AttackSpeedSystem(Contexts c)
    {
        inputs = c.game.GetGroup(GameMatcher.AllOf(GameMatcher.Input, GameMatcher.AttackSpeed));
    }

    public void Execute()
    {
        for (int i = 0; i < inputs.GetEntities().Length; i++)
        {
            var input = inputs.GetEntities()[i];
            var speedCurrentCD = input.attackSpeedCoolDown.value;
            // The cooldown drops by one per frame and never below zero.
            if (speedCurrentCD > 0)
            {
                speedCurrentCD -= 1;
                if (speedCurrentCD < 0)
                    speedCurrentCD = 0;
                input.ReplaceAttackSpeedCoolDown(speedCurrentCD);
            }

            // This reads the value after the decrement, so a cooldown that reaches 0 this frame
            // can restart at once. With attackSpeed 3 and fire held, it restarts every third
            // frame.
            if (input.firePress.value == ButtonState.down && input.attackSpeedCoolDown.value == 0)
            {
                input.ReplaceAttackSpeedCoolDown(input.attackSpeed.value);
            }
        }

    }



}
