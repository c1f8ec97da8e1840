/*
 * Every frame, each living AI plane counts down a per-plane tick and, only when that tick reaches
 * zero, picks a new AIState and target ID. The tick is then reset to the plane's total tick, so a
 * total of 10 gives one decision every 10 frames. A plane outside the allowed AI offset is sent
 * back to the centre. Otherwise a sphere scan of the plane and props layers picks a health prop,
 * an exp prop, escape from a higher-level plane, or following another plane. When nothing in range
 * qualifies, the state becomes none with target 0.
 */
using Entitas;
using UnityEngine;
using static EnumType;

/// <summary>
/// ai 状态系统
/// </summary>
public class AIStateSystem : IExecuteSystem
{


    /// <summary>
    /// Entities that have both the AI and Plane components; only these are driven here.
    /// </summary>
    IGroup<GameEntity> aiPlanes;


    public AIStateSystem(Contexts c)
    {
        aiPlanes = c.game.GetGroup(GameMatcher.AllOf(GameMatcher.AI, GameMatcher.Plane));
    }


    public void Execute()
    {
        for (int i = 0; i < aiPlanes.GetEntities().Length; i++)
        {
            GameEntity plane = aiPlanes.GetEntities()[i];
            // Dead planes are skipped before the decrement, so their countdown stays where it is.
            if (plane.isNoHealth)
            {
                continue;
            }

            //更新状态获取编辑
            plane.aIChangeStateCurrentTick.value--;
            if (plane.aIChangeStateCurrentTick.value > 0)
            {
                continue;
            }
            // Resetting here makes the decision below happen only on the frame the countdown hits
            // zero.
            if(plane.aIChangeStateCurrentTick.value == 0)
            {
                plane.ReplaceAIChangeStateCurrentTick(plane.aIChangeStateTotalTick.value);
            }


            //判断半径
            //  1.超出范围回调
            //  2.获取范围内的所有对象
            //      1.道具，经验，尸体
            //      2.飞机（自己，本地的飞机等级，其他的飞机对比大小）

            //回归中心
            if (!ScreenCount.IsInAIMaxOffset(plane.position.value))
            {
                // Leaving the allowed area overrides any scan result; target 0 is used to mean no
                // target.
                plane.ReplaceAIState(AIState.center);
                plane.ReplaceAITarget(0);
                continue;
            }

            // The shared collider field is reassigned with the result of each scan.
            cols = Physics.OverlapSphere(plane.position.value, plane.aISearchRange.value);
            bool haveState = false;
            for (int j = 0; j < cols.Length; j++)
            {
                var go = cols[j].gameObject;
                // Only colliders on the plane or props layers count; GetEntity maps the collider's
                // GameObject back to its linked entity.
                if(go.layer == LayerCtrl.instance.planeLayer || go.layer == LayerCtrl.instance.propsLayer)
                {
                    var ent = go.GetEntity();
                    if (ent.isNoHealth)
                    {
                        continue;
                    }
                    // Props and escape end the scan with break, so the first such collider in
                    // overlap order wins. A health prop only counts when current health is below
                    // the plane's threshold.
                    if (ent.isHealthprop && plane.currentHealth.value < plane.aIFindHealthUnderHealth.value)
                    {
                        plane.ReplaceAIState(AIState.findHealthProp);
                        plane.ReplaceAITarget(ent.iD.value);
                        haveState = true;
                        break;
                    }
                    else if (ent.isExpprop)
                    {
                        plane.ReplaceAIState(AIState.findExpProp);
                        plane.ReplaceAITarget(ent.iD.value);
                        haveState = true;
                        break;
                    }
                    else if (ent.isPlane)
                    {
                        // The scanning plane's own collider also lies inside the sphere and is
                        // ignored.
                        if (ent.iD.value == plane.iD.value)
                            continue;

                        // Escape only from a strictly higher level. Equal or lower levels fall
                        // through to follow, which does not break, so a later collider can still
                        // replace the target.
                        if (ent.level.value > plane.level.value)
                        {
                            plane.ReplaceAIState(AIState.escape);
                            plane.ReplaceAITarget(ent.iD.value);
                            haveState = true;
                            break;
                        }
                        else if (ent.iD.value != GamingData.Instance.LocalID)
                        {
                            plane.ReplaceAIState(AIState.follow);
                            plane.ReplaceAITarget(ent.iD.value);
                            haveState = true;
                        }
                        else
                        {
                            plane.ReplaceAIState(AIState.follow);
                            plane.ReplaceAITarget(ent.iD.value);
                            haveState = true;
                        }
                    }
                }
                
            }

            // Reached only when no qualifying collider was found or the sphere was empty.
            if(!haveState)
            {
                plane.ReplaceAIState(AIState.none);
                plane.ReplaceAITarget(0);
            }
            
        }
    }


    /// <summary>
    /// Holds the most recent OverlapSphere result.
    /// </summary>
    Collider[] cols;


}
