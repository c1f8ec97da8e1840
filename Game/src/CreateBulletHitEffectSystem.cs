/*
 * Turns each bullet-hit event entity into a visual effect request sent to EFXCtrl. The event
 * entity is flagged for destruction right away. Duration, scale and prefab are derived from the
 * bullet type and bomb range before the request is sent.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;
using static EnumType;
public class CreateBulletHitEffectSystem : ReactiveSystem<GameEntity>
{
    /// <summary>
    /// A single EFXItem is reused for every hit, so each SetGO call overwrites the previous values.
    /// </summary>
    EFXItem efx;

    List<GameObject> listHit;
    public CreateBulletHitEffectSystem(Contexts c) : base(c.game)
    {
        listHit = new List<GameObject>();
        listHit.Add(Resources.Load<GameObject>("MissileHit"));
        listHit.Add(Resources.Load<GameObject>("BulletHit"));
        efx = new EFXItem();
    }

    protected override void Execute(List<GameEntity> entities)
    {
        foreach (var ent in entities)
        {
            ent.isDestroy = true;
            int weight = 1;    //效果持续时间1S
            if (ent.bulletType.value == BulletType.none) //没有类型的从炮台射出的子弹类型为2   2S
                weight = 2;

            // Without a bomb range the effect plays at scale 1.
            float scale = 1;
            if (ent.hasBulletBombRange)
                scale = ent.bulletBombRange.value;  //等级越高爆炸范围越大


            efx.SetGO(ent.position.value, weight, GetGoByType(ent.bulletType.value), scale);
            EFXCtrl.instance.AddEFX(efx);
        }
    }


    /// <summary>
    /// missile, multiBullet and untyped bullets use MissileHit; smallPlane and runningFire use
    /// BulletHit. laser and any other type give null, which is still passed to SetGO.
    /// </summary>
    private GameObject GetGoByType(BulletType type)
    {
        switch (type)
        {
            case BulletType.missile:
            case BulletType.multiBullet:
            case BulletType.none:
                return listHit[0];
            case BulletType.smallPlane:
            case BulletType.runningFire:
                return listHit[1];
            default:
                break;
        }
        return null;
    }
    protected override bool Filter(GameEntity entity)
    {
        return true;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.AllOf(GameMatcher.BulletHitEFX, GameMatcher.Position, GameMatcher.BulletType));
    }
}
