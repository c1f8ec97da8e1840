/*
 * Handles the flash skill. When a plane's skill type becomes flash, the plane is moved forward
 * along its model's facing by its flash distance, but only if ScreenCount.IsInMaxOffset accepts
 * the destination. Otherwise its current position is written back unchanged.
 */
using Entitas;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public class FlashSystem : ReactiveSystem<GameEntity>
{
    public FlashSystem(Contexts c):base(c.game)
    {

    }
    protected override void Execute(List<GameEntity> entities)
    {
        for (int i = 0; i < entities.Count; i++)
        {
            var plane = entities[i];
            Transform tran = plane.gameObject.value.transform;
            // Example: a plane at (0, 0, 0) facing +z with a flash distance of 5 targets (0, 0,
            // 5).
            Vector3 pos = plane.position.value + tran.forward *plane.flashDistance.value;
            if (ScreenCount.IsInMaxOffset(pos))
            {
                plane.ReplacePosition(plane.position.value + tran.forward * plane.flashDistance.value);
            }
            else
            {
                plane.ReplacePosition(plane.position.value);
            }
           
        }
    }
    protected override bool Filter(GameEntity entity)
    {
        // The trigger fires on any plane with a SkillType, and only the flash value is handled
        // here.
        return entity.skillType.value == EnumType.SkillType.flash;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.AllOf(GameMatcher.Plane, GameMatcher.SkillType));
    }
}
