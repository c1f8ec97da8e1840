/*
 * Heals every living plane by its HealthRecover amount once per counted cycle of frames and caps
 * the result at its total health. A frame counter shared across all planes decides on which frame
 * the healing is applied.
 */
using Entitas;
using UnityEngine;

public class HealthRecoverSystem : IExecuteSystem
{
    IGroup<GameEntity> planes;
    float everysecondhealth=0;
    int frameCounter = 0;
    bool addhealth = false;
    public HealthRecoverSystem(Contexts c)
    {
        planes = c.game.GetGroup(GameMatcher.AllOf(GameMatcher.Plane, GameMatcher.CurrentHealth, GameMatcher.TotalHealth));
    }
    public void Execute()
    {
        // The counter climbs from 0 to the fps value and then resets, so healing happens once
        // every fps + 1 frames. Example: at an fps of 30, the 31st call heals.
        if (frameCounter < FPSManager.fps)
        {
            frameCounter++;
            addhealth = false;
        }
        else
        {
            frameCounter = 0;
            addhealth = true;
        }
        if (addhealth)
        {
            for (int i = 0; i < planes.GetEntities().Length; i++)
            {       
                var entity = planes.GetEntities()[i];
                if (entity.isNoHealth)
                    continue;
                var curhp = entity.currentHealth.value;
                // HealthRecover is not part of the group's matcher, so every plane in the group
                // must have it.
                everysecondhealth = entity.healthRecover.value;
                curhp += everysecondhealth;
                // Clamps the value so healing never goes past total health. Example: 95 + 10 with
                // a total of 100 gives 100.
                if (curhp > entity.totalHealth.value)
                {
                    curhp = entity.totalHealth.value;
                }
                entity.ReplaceCurrentHealth(curhp);
            }
        }
    }
}
