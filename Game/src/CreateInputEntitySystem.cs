/*
 * Initialises each new player entity that has ID and Input. It gets an identity rotation, an idle
 * fire press and its movement components. AI players start moving in a random horizontal direction
 * and face it; other players start with no move press and a zero direction.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

public class CreateInputEntitySystem : ReactiveSystem<GameEntity>
{

    readonly Contexts ctx;

    public CreateInputEntitySystem(Contexts c) : base(c.game)
    {
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.AllOf(GameMatcher.ID, GameMatcher.Input));
    }

    protected override bool Filter(GameEntity entity)
    {
        return true;
    }

    protected override void Execute(List<GameEntity> entities)
    {
        for (var i = 0; i < entities.Count; i++)
        {
            GameEntity player = entities[i];
            player.AddRotation(Quaternion.identity);
            player.AddFirePress(EnumType.ButtonState.none);
            if (player.isAI)
            {
                // onUnitSphere with y cleared gives an XZ vector of length at most 1. For (0.6,
                // 0.8, 0), the move way is (0.6, 0).
                Vector3 dir = UnityEngine.Random.onUnitSphere;
                dir.y = 0;

                player.AddInputMoveWay(new Vector2(dir.x, dir.z));
                player.AddInputMovePress(EnumType.ButtonState.down);

                player.ReplaceRotation(Quaternion.LookRotation(dir));

            }
            else
            {
                player.AddInputMovePress(EnumType.ButtonState.none);
                player.AddInputMoveWay(Vector2.zero);
            }
        }
    }
}
