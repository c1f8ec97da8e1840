/*
 * Reacts to AI planes that have upgrade points and, for each one, writes the name of a chosen
 * upgrade into the CurrentUpGrade of the input entity with the same ID. The config row is chosen
 * by level minus remaining points. A row whose first entry is "missile" yields a random bullet
 * type name. Any other row yields a random attribute from that row that is still below its cap.
 * When every attribute is capped, an error is logged and nothing is written.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

public class AIUseUpgradePointSystem : ReactiveSystem<GameEntity>
{
    IGroup<GameEntity> inputs;

    /// <summary>
    /// Scratch list of attributes still upgradeable; it is cleared before each use.
    /// </summary>
    List<string> canuseattribute;

    public AIUseUpgradePointSystem(Contexts c) : base(c.game)
    {
        canuseattribute = new List<string>();
        // Input entities for AI that carry an ID and a CurrentUpGrade slot; paired with the
        // triggering plane by ID.
        inputs = c.game.GetGroup(GameMatcher.AllOf(GameMatcher.Input, GameMatcher.AI, GameMatcher.ID,GameMatcher.CurrentUpGrade));
    }

    protected override void Execute(List<GameEntity> entities)
    {
        foreach (var e in entities)
        {
            foreach (var item in inputs.GetEntities())
            {
                if (item.iD.value == e.iD.value)
                {
                    // For example, level 5 with 2 unspent points reads attribute row 3.
                    int attributepointsindex = e.level.value - e.upGradePoints.value;
                    if (plane.config.LoadedConfigData.configData.attributePoint[attributepointsindex].attributepoints[0] == "missile")
                    {
                        // The int overload of Random.Range excludes its maximum, so values 0 to 4
                        // are drawn. GetName turns each one into the name of the BulletType member
                        // with that number.
                        item.ReplaceCurrentUpGrade(System.Enum.GetName(typeof(EnumType.BulletType), Random.Range(0, 5)));

                    }
                    else
                    {
                        int pointListCount = plane.config.LoadedConfigData.configData.attributePoint[attributepointsindex].attributepoints.Count;
                        canuseattribute.Clear();
                        for (int i = 0; i < pointListCount; i++)
                        {
                            var name = plane.config.LoadedConfigData.configData.attributePoint[attributepointsindex].attributepoints[i];
                            // back and side can be taken once (cap 1); every other attribute can
                            // be taken up to three times.
                            if (name == "back" || name == "side")
                            {
                                if (e.haveUpGrade.value[name] < 1)
                                {
                                    canuseattribute.Add(name);
                                }
                            }
                            else
                            {
                                if (e.haveUpGrade.value[name] < 3)
                                {
                                    canuseattribute.Add(name);
                                }
                            }
                        }
                        if (canuseattribute.Count > 0)
                        {
                            // Uniform pick among the uncapped names, again using the exclusive
                            // upper bound.
                            item.ReplaceCurrentUpGrade(canuseattribute[Random.Range(0, canuseattribute.Count)]);
                        }
                        else
                        {
                            Debug.LogError("所有技能都已经升满");
                        }
                    }
                }
            }

        }
    }

    protected override bool Filter(GameEntity entity)
    {
        // Planes whose points drop to zero are collected but not processed.
        return entity.hasUpGradePoints && entity.upGradePoints.value > 0;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        // Fires when an AI plane with an ID enters this group, including when UpGradePoints is
        // replaced.
        return context.CreateCollector(GameMatcher.AllOf(GameMatcher.Plane, GameMatcher.ID, GameMatcher.UpGradePoints, GameMatcher.AI));
    }
}
