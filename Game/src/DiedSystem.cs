/*
 * Handles planes that gain NoHealth. A bomb effect is spawned from the "p" pool at the plane's
 * position. The local player's death ends the game, and any other plane goes to RebuldAI.
 */
using Entitas;
using UnityEngine;
using System.Collections.Generic;
using PathologicalGames;

public class DiedSystem : ReactiveSystem<GameEntity>
{
    private GameObject bomb;

    public DiedSystem(Contexts c) : base(c.game)
    {
        bomb = Resources.Load<GameObject>("bomb");
    }

    protected override void Execute(List<GameEntity> entities)
    {
        for (var i = 0; i < entities.Count; i++)
        {
            var e = entities[i];
            GameObject bombObj = PoolManager.Pools["p"].Spawn(bomb, e.position.value, Quaternion.identity).gameObject;

            if (e.iD.value == GamingData.Instance.LocalID)
            {

                // A player who has already revived at least once goes to the reward branch; with
                // reviveCount 0, the revive screen is offered.
                if (GamingData.Instance.reviveCount >= 1)
                {
                    GameCtrl.instance.GameOver(EnumType.GameOverBranch.reward);
                }
                else
                {
                    GameCtrl.instance.GameOver(EnumType.GameOverBranch.reviveCanvas);
                }
            }
            else
            {
                RebuldAI(e);
            }
        }
    }

    protected override bool Filter(GameEntity entity)
    {
        return true;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.AllOf(GameMatcher.Plane, GameMatcher.ID, GameMatcher.NoHealth));
    }

    /// <summary>
    /// Only AI planes are reset; a plane that is neither local nor AI keeps NoHealth. The reset
    /// clears NoHealth, restores full health and zeroes exp and kills. It also moves the plane to a
    /// random XZ point within MaxOffset − 5 of the origin.
    /// </summary>
    void RebuldAI(GameEntity e)
    {
        if (e.isAI)
        {
            e.isNoHealth = false;
            Vector3 tagetPos = UnityEngine.Random.onUnitSphere * (ScreenCount.MaxOffset - 5);
            tagetPos.y = 0;
            e.ReplacePosition(tagetPos);
            e.ReplaceCurrentExp(0);
            e.ReplaceCurrentHealth(e.totalHealth.value);
            e.ReplaceKillNum(0);
        }
    }
}
