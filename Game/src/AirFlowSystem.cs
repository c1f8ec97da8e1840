/*
 * Pushes each plane marked as in an air flow along the forward axis of the air flow object it is
 * linked to, once per tick. The link is the plane's AirFlowEntity value matched against the air
 * flow's ID. The push speed comes from the trapAirFlow config row indexed by that same ID.
 */
using Entitas;
using UnityEngine;
using System.Globalization;

/// <summary>
/// 气流系统
/// </summary>
public class AirFlowSystem : IExecuteSystem
{
    private IGroup<GameEntity> airs;
    private IGroup<GameEntity> planes;
    float speed;
    public AirFlowSystem(Contexts c)
    {
        airs = c.game.GetGroup(GameMatcher.AllOf(GameMatcher.AirFlow, GameMatcher.GameObject));

        planes = c.game.GetGroup(GameMatcher.AllOf(GameMatcher.Plane, GameMatcher.InAirFlow, GameMatcher.AirFlowEntity));
    }



    public void Execute()
    {
        for (int i = 0; i < planes.GetEntities().Length; i++)
        {
            var planeEntity = planes.GetEntities()[i];

            for (int j = 0; j < airs.GetEntities().Length; j++)
            {
                var air = airs.GetEntities()[j];
                if (air.iD.value == planeEntity.airFlowEntity.value)
                {
                    speed = float.Parse(plane.config.LoadedConfigData.configData.trapAirFlow[air.iD.value].speed, CultureInfo.InvariantCulture);

                    // Speed is per second, so dividing by fps gives the step per tick; for
                    // example, speed 6 at 30 fps moves the plane 0.2 units.
                    Vector3 movedPosition = planeEntity.position.value + (air.gameObject.value.transform.forward * speed / FPSManager.fps);

                      if (ScreenCount.IsInMaxOffset(movedPosition))
                      {
                          planeEntity.ReplacePosition(movedPosition);
                      }
                      else
                      {
                          // A move that would leave the allowed area is dropped, and the plane
                          // keeps its current position.
                          planeEntity.ReplacePosition(planeEntity.position.value);
                      }
                   
                }
            }
        }
    }
}
