/*
 * Each frame, positions every small escort plane next to the main plane named by its BulletPlane
 * value. With no level-up flag, a single escort sits ahead of the plane. With the flag set, index
 * 1 takes the right side and any other index takes the left. When the plane can lock fire and has
 * a target, the offsets follow the direction to the target instead of the plane's facing.
 */
using Entitas;
using UnityEngine;

public class SmallPlaneMoveSystem : IExecuteSystem {
    IGroup<GameEntity> smalls;
    IGroup<GameEntity> planes;
    public SmallPlaneMoveSystem(Contexts c) {
        smalls = c.game.GetGroup(GameMatcher.AllOf(GameMatcher.SmallPlane, GameMatcher.BulletPlane, GameMatcher.ID));
        planes = Contexts.sharedInstance.game.GetGroup(GameMatcher.AllOf(GameMatcher.Plane, GameMatcher.ID));
    }
    public void Execute() {
        for (int i = 0; i < smalls.GetEntities().Length; i++) {
            GameEntity s = smalls.GetEntities()[i];
            GameEntity p = GetPlaneByID(s.bulletPlane.value);
            if (!p.isBulletLevelUpNumUp) {
                // The lock-fire offset is 1.3 units toward the target. The plain offset is 2 units
                // along the plane's transform.forward.
                if (p.canLockFire.value && p.hasLockFireTargetPos) {
                    var dir = p.lockFireTargetPos.value - p.position.value;
                    s.ReplaceNextPosition(p.position.value + (dir.normalized*1.3f));
                    s.ReplaceNextDirection(Quaternion.LookRotation(dir.normalized));
                } else {
                    s.ReplaceNextPosition(p.position.value + p.gameObject.value.transform.forward*2);
                    s.ReplaceNextDirection(p.rotation.value);
                }
            } else {
                // The level-up branch measures from the transform's position, while the
                // single-escort branch uses the position component.
                Transform ts = p.gameObject.value.transform;
                if (s.index.value == 1) {
                    if (p.canLockFire.value && p.hasLockFireTargetPos) {
                        var dir = p.lockFireTargetPos.value - p.position.value;
                        // Crossing the aim direction with down gives its right-hand side. For
                        // example, forward (0,0,1) × (0,-1,0) = (1,0,0).
                        var right = Vector3.Cross(dir.normalized, Vector3.down);
                        s.ReplaceNextPosition(ts.position + (dir.normalized * 1.3f) + (right*1.3f));
                        s.ReplaceNextDirection(Quaternion.LookRotation(dir.normalized));
                    } else {
                        s.ReplaceNextPosition(ts.position + ts.forward*1.3f+ts.right*1.3f);
                        s.ReplaceNextDirection(p.rotation.value);
                    }
                } else {
                    if (p.canLockFire.value && p.hasLockFireTargetPos) {
                        var dir = p.lockFireTargetPos.value - p.position.value;
                        var right = Vector3.Cross(dir.normalized, Vector3.down);
                        s.ReplaceNextPosition(ts.position + (dir.normalized * 1.3f) + (-right * 1.3f));
                        s.ReplaceNextDirection(Quaternion.LookRotation(dir.normalized));
                    } else {
                        // The left escort sits 1.5 units out and copies the transform's rotation,
                        // while the right escort uses 1.3 units and the rotation component.
                        s.ReplaceNextPosition(ts.position + ts.forward * 1.5f + (-ts.right) * 1.5f);
                        s.ReplaceNextDirection(ts.rotation);
                    }
                }
            }
        }
    }

    /// <summary>
    /// This returns the first escort whose BulletPlane and index match, or null if none does.
    /// </summary>
    GameEntity GetSmallPlaneByPlaneID(GameEntity plane, int index) {
        for (int i = 0; i < smalls.GetEntities().Length; i++) {
            GameEntity s = smalls.GetEntities()[i];
            if (s.bulletPlane.value == plane.iD.value && s.index.value == index) {
                return s;
            }
        }
        return null;
    }

    /// <summary>
    /// A linear scan over all planes that returns null if no plane has the ID.
    /// </summary>
    GameEntity GetPlaneByID(int id) {
        foreach (var p in planes.GetEntities()) {
            if (p.iD.value == id) {
                return p;
            }
        }
        return null;
    }
}
