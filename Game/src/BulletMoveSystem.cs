/*
 * Each frame, moves every live bullet along its GameObject's forward axis by bulletSpeed divided
 * by FPSManager.fps, turning a per-second speed into a per-frame step. For example, speed 30 at 60
 * fps moves 0.5 per frame. Back bullets lose 4% of their speed each frame. Multi-bullets can swing
 * back toward their spawn rotation. Lasers do not travel; they are re-placed on their owning plane
 * every frame.
 */
using Entitas;
using UnityEngine;
using static EnumType;

public class BulletMoveSystem : IExecuteSystem
{
    IGroup<GameEntity> bullets;

    IGroup<GameEntity> planes;

    public BulletMoveSystem(Contexts c)
    {
        bullets = c.game.GetGroup(GameMatcher.AllOf(GameMatcher.Bullet, GameMatcher.Position,GameMatcher.Rotation, GameMatcher.GameObject,GameMatcher.BulletType));
        // Owner planes, looked up by the bullet's bulletPlane ID.
        planes = c.game.GetGroup(GameMatcher.AllOf(GameMatcher.Plane, GameMatcher.ID));
    }

    public void Execute()
    {

        for (int i = 0; i < bullets.GetEntities().Length; i++)
        {
            var b = bullets.GetEntities()[i];
            // Bullets whose GameObject component is gone or whose object has been destroyed are
            // skipped.
            if (!b.hasGameObject || b.gameObject.value == null)
            {
                continue;
            }

            if (b.bulletType.value == BulletType.none)
            {
                if (b.isBackBullet)
                {
                    // Compounds each frame: after 10 frames the speed is about 0.66 of its start.
                    b.ReplaceBulletSpeed(b.bulletSpeed.value * 0.96f);
                }
                //没有子弹类型以前的执行的逻辑
                b.ReplacePosition(b.position.value + b.gameObject.value.transform.forward * b.bulletSpeed.value / FPSManager.fps);
            }
            else
            {
                switch (b.bulletType.value)
                {
                    case BulletType.missile:
                        b.ReplacePosition(b.position.value + b.gameObject.value.transform.forward * b.bulletSpeed.value / FPSManager.fps);
                        break;
                    case BulletType.smallPlane:
                        b.ReplacePosition(b.position.value + b.gameObject.value.transform.forward * b.bulletSpeed.value / FPSManager.fps);
                        break;
                    case BulletType.multiBullet:
                        float halfSpeed = 0; //当机体速度为1/2 初始速度时
                        if (GetPlaneByID(b.bulletPlane.value).isBulletLevelUpHitRangeDown)
                        {
                            halfSpeed = 0.08f;//设计书上 的值是50%  但是目测实际值小点也可以
                        }
                        // With t at 0 the rotation is unchanged. With 0.08, each frame closes 8%
                        // of the remaining gap to the spawn rotation, so 10° left becomes 9.2°.
                        b.ReplaceRotation(Quaternion.LerpUnclamped(b.rotation.value, b.initRotation.value, halfSpeed));
                        b.ReplacePosition(b.position.value + b.gameObject.value.transform.forward * b.bulletSpeed.value / FPSManager.fps);
                        break;
                    case BulletType.laser:
                        // The owner's transform gives the up, forward and right axes for the
                        // twin-laser offsets.
                        var plane = GetPlaneByID(b.bulletPlane.value).gameObject.value.transform;
                        if (!b.isBulletLevelUpNumUp)
                        {
                            b.ReplaceRotation(GetPlaneByID(b.bulletPlane.value).rotation.value);
                            b.ReplacePosition(GetPlaneByID(b.bulletPlane.value).position.value);
                        }
                        else
                        {
                            b.ReplaceRotation(GetPlaneByID(b.bulletPlane.value).rotation.value);
                            // With NumUp, index 0 sits 0.5 to the plane's left and index 1 sits
                            // 0.5 to its right; both are 0.488 up and 0.65 forward. Any other
                            // index keeps its position.
                            if(b.index.value == 0)
                            {
                                b.ReplacePosition(plane.position + plane.up * 0.488f + plane.forward * 0.65f - plane.right * 0.5f);
                            }else if (b.index.value == 1)
                            {
                                b.ReplacePosition(plane.position + plane.up * 0.488f + plane.forward * 0.65f + plane.right * 0.5f);
                            }
                        }
                        break;
                    case BulletType.runningFire:
                        b.ReplacePosition(b.position.value + b.gameObject.value.transform.forward * b.bulletSpeed.value / FPSManager.fps);
                        break;
                }
            }
          
        }
    }


    /// <summary>
    /// Linear scan of the plane group; returns null when no plane has the ID.
    /// </summary>
    private GameEntity GetPlaneByID(int id)
    {
        foreach (var item in planes.GetEntities())
        {
            if (item.iD.value == id)
            {
                return item;
            }
        }
        return null;
    }

}
