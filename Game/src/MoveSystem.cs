using Entitas;
using UnityEngine;

/// <summary>
/// A plane moves only while its input entity (same ID) holds the move button. In every other case
/// the position is replaced with itself, so collectors watching Position still fire each frame.
/// </summary>
public class MoveSystem : IExecuteSystem
{
    IGroup<GameEntity> inputs;
    IGroup<GameEntity> planes;
    public MoveSystem(Contexts c)
    {
        inputs = c.game.GetGroup(GameMatcher.AllOf(GameMatcher.Input,GameMatcher.ID));
        planes = c.game.GetGroup(GameMatcher.AllOf(GameMatcher.Plane,GameMatcher.ID));
    }

    float sp;
    Transform ts;
    Vector3 v3;
    public void Execute()
    {
        for (int i = 0; i < planes.GetEntities().Length; i++)
        {
            GameEntity p = planes.GetEntities()[i];
            for (int j = 0; j < inputs.GetEntities().Length; j++)
            {
                GameEntity h = inputs.GetEntities()[j];
                if (!p.isNoHealth)
                {
                    if (p.iD.value == h.iD.value)
                    {
                        if (h.inputMovePress.value == EnumType.ButtonState.down)
                        {
                            p.ReplaceNextDirection(h.rotation.value);
                            // Each frame the plane turns a fraction of the remaining angle toward
                            // the input rotation. With lerpValue 1, that is 10% of the remaining
                            // angle.
                            p.ReplaceRotation(Quaternion.Lerp(p.rotation.value, h.rotation.value, 0.1f * FPSManager.lerpValue));
                            sp = TotalSpeed(p);
                            ts = p.gameObject.value.transform;
                            // Speed is per second, so dividing by fps gives the step for one
                            // frame. At speed 30 and 60 fps, that is 0.5 units.
                            v3 = p.position.value + ts.forward * sp / (float)FPSManager.fps;
                            // A step that would leave the allowed area is dropped, not clamped.
                            // The plane stays where it is.
                            if (ScreenCount.IsInMaxOffset(v3))
                            {
                                p.ReplacePosition(v3);
                            }
                            else
                            {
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

    float TotalSpeed(GameEntity p)
    {
        // Example: (10 + 5) * 1.2 = 18. This needs ExtraSpeed and SpeedPercent, which
        // SkillSystem.SpeedUp adds together with the speedUp type.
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
