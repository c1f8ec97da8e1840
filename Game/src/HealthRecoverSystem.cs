using Entitas;
using UnityEngine;

public class HealthRecoverSystem : IExecuteSystem
{
    IGroup<GameEntity> plane;
    float everysecondhealth=0;
    int myfps = 0;
    bool addhealth = false;
    public HealthRecoverSystem(Contexts c)
    {
        plane = c.game.GetGroup(GameMatcher.AllOf(GameMatcher.Plane, GameMatcher.CurrentHealth, GameMatcher.TotalHealth));
    }
    /// <summary>
    /// Heals once every fps + 1 calls. With fps 30, calls 1 to 30 only count and call 31 heals.
    /// </summary>
    public void Execute()
    {
        if (myfps < FPSManager.fps)
        {
            myfps++;
            addhealth = false;
        }
        else
        {
            myfps = 0;
            addhealth = true;
        }
        if (addhealth)
        {
            for (int i = 0; i < plane.GetEntities().Length; i++)
            {       
                var entity = plane.GetEntities()[i];
                if (entity.isNoHealth)
                    continue;
                var curhp = entity.currentHealth.value;
                // Needs a HealthRecover component, which the group does not require. The result is
                // capped at totalHealth.
                everysecondhealth = entity.healthRecover.value;
                curhp += everysecondhealth;
                if (curhp > entity.totalHealth.value)
                {
                    curhp = entity.totalHealth.value;
                }
                entity.ReplaceCurrentHealth(curhp);
            }
        }
    }
}
