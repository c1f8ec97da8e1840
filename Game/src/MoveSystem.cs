/*
 * Moves each living plane forward while its matching input entity reports the move button held
 * down. Planes and input entities are paired by equal ID. The plane turns gradually toward the
 * input's rotation. A step is kept only if ScreenCount.IsInMaxOffset accepts the new position.
 */
using Entitas;
using UnityEngine;

public class MoveSystem : IExecuteSystem
{
    /// <summary>
    /// Inputs and planes are matched by ID in a nested loop, so each frame costs planes × inputs
    /// comparisons.
    /// </summary>
    IGroup<GameEntity> inputs;
    IGroup<GameEntity> planes;
    public MoveSystem(Contexts c)
    {
        inputs = c.game.GetGroup(GameMatcher.AllOf(GameMatcher.Input,GameMatcher.ID));
        planes = c.game.GetGroup(GameMatcher.AllOf(GameMatcher.Plane,GameMatcher.ID));
    }

    /// <summary>
    /// These are scratch fields reused on every iteration, not state kept between frames.
    /// </summary>
    float sp;
    Transform ts;
    Vector3 newPosition;
    public void Execute()
    {
        for (int i = 0; i < planes.GetEntities().Length; i++)
        {
            GameEntity p = planes.GetEntities()[i];
            for (int j = 0; j < inputs.GetEntities().Length; j++)
            {
                GameEntity input = inputs.GetEntities()[j];
                // For a plane with no health this else branch runs once per input entity, whatever
                // its ID, and rewrites the same position.
                if (!p.isNoHealth)
                {
                    if (p.iD.value == input.iD.value)
                    {
                        if (input.inputMovePress.value == EnumType.ButtonState.down)
                        {
                            p.ReplaceNextDirection(input.rotation.value);
                            // The plane eases 10% of the way toward the input rotation, scaled by
                            // FPSManager.lerpValue, while NextDirection is set straight to the
                            // target.
                            p.ReplaceRotation(Quaternion.Lerp(p.rotation.value, input.rotation.value, 0.1f * FPSManager.lerpValue));
                            sp = TotalSpeed(p);
                            ts = p.gameObject.value.transform;
                            // The step follows the GameObject's transform.forward, not the
                            // rotation component set just above. For example, a speed of 10 at an
                            // fps of 50 moves the plane 0.2 units this frame.
                            newPosition = p.position.value + ts.forward * sp / FPSManager.fps;
                            if (ScreenCount.IsInMaxOffset(newPosition))
                            {
                                p.ReplacePosition(newPosition);
                            }
                            else
                            {
                                // Replacing a component with an unchanged value still raises
                                // Entitas replace events, so systems that react to Position fire
                                // on every branch.
                                p.ReplacePosition(p.position.value);
                            }
                        }
                        else
                        {
                            p.ReplacePosition(p.position.value);
                        }
                    }
                }
                else
                {
                    p.ReplacePosition(p.position.value);
                }
            }
        }
    }

    /// <summary>
    /// The speed-up formula needs extraSpeed and speedPercent, which SkillSystem.SpeedUp adds in
    /// the same step that sets the speedUp type. For example, speed 10 with extra 5 and percent 1.5
    /// gives (10 + 5) × 1.5 = 22.5.
    /// </summary>
    float TotalSpeed(GameEntity p)
    {
        if (p.skillType.value == EnumType.SkillType.speedUp)
        {
            return (p.speed.value + p.extraSpeed.value) * p.speedPercent.value;
        }
        else
        {
            return p.speed.value;
        }
    }
}
