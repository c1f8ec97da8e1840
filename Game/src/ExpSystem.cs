/*
 * Levels a plane up whenever its current exp or level changes. While the exp reaches the nextExp
 * threshold for the plane's level in the upGrade config, the threshold is subtracted and the plane
 * grows by the next level's scale factor. Its level, next threshold and upgrade points then
 * advance. The loop allows several levels from one large gain.
 */
using Entitas;
using System.Collections.Generic;
using UnityEngine;
using System.Globalization;

public class ExpSystem : ReactiveSystem<GameEntity>
{
    public ExpSystem(Contexts c) : base(c.game)
    {
    }

    protected override void Execute(List<GameEntity> entities)
    {
        for (var i = 0; i < entities.Count; i++)
        {
            var e = entities[i];
            // Example: level 2, exp 150, threshold "100", next level's scale "0.1" and scale 1
            // give exp 50, scale 1.1, level 3 and one more point. The loop repeats only if 50
            // reaches level 3's threshold.
            while (e.currentExp.value >= float.Parse(plane.config.LoadedConfigData.configData.upGrade[e.level.value].nextExp, CultureInfo.InvariantCulture))
            {
                e.ReplaceCurrentExp(e.currentExp.value - float.Parse(plane.config.LoadedConfigData.configData.upGrade[e.level.value].nextExp, CultureInfo.InvariantCulture));
                e.ReplaceScale(e.scale.value * (1 + float.Parse(plane.config.LoadedConfigData.configData.upGrade[e.level.value + 1].scale, CultureInfo.InvariantCulture)));
                e.ReplaceNextExp(float.Parse(plane.config.LoadedConfigData.configData.upGrade[e.level.value + 1].nextExp, CultureInfo.InvariantCulture));
                e.ReplaceLevel(e.level.value + 1);
                e.ReplaceUpGradePoints(e.upGradePoints.value + 1);
            }
        }
    }

    protected override bool Filter(GameEntity entity)
    {
        // Only planes at level 29 or below are processed; this is checked once, before the loop
        // runs.
        return entity.hasLevel && entity.level.value <= 29;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.AllOf(GameMatcher.Plane, GameMatcher.CurrentExp, GameMatcher.Level));
    }
}
