/*
 * Drives a bullet's scene object from its entity and reports its hits. Once the linked entity
 * exists with a bullet type, a coroutine subscribes OnMove to a group of bullet entities, so
 * position and rotation updates are copied onto the transform. The trigger callbacks react only to
 * colliders on the plane layer. They skip the plane that fired the bullet, found through
 * bulletPlane and the planes group, and skip planes flagged isNoHealth; otherwise they write
 * CreateHurt and HurtPosition onto the bullet entity. Laser bullets keep refreshing their target
 * while overlapping and keep touched objects in cols with isShowLaserHit set until exit or
 * disable; other types record a first hit and create a hit-effect entity.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Entitas;
using DG.Tweening;
using PathologicalGames;

public class BulletMonoScript : MonoBehaviour
{
    /// <summary>
    /// Group of every bullet entity with position, rotation and ID, so OnMove is raised for updates
    /// to any bullet and has to pick out this one by ID.
    /// </summary>
    private IGroup<GameEntity> bulletsMove;
    private IGroup<GameEntity> planes;
    private Transform rotBullet;
    /// <summary>
    /// Objects a laser bullet currently touches and has flagged with isShowLaserHit; OnDisable
    /// clears the flag on each of them.
    /// </summary>
    private List<GameObject> cols;

    private void OnEnable()
    {
        // A new list for each activation, so objects gathered in an earlier activation are not
        // unflagged again by a later OnDisable.
        cols = new List<GameObject>();
        StartCoroutine(CorunEntity());
    }
    System.Collections.IEnumerator CorunEntity()
    {
        // Polls once per frame until the entity is linked and carries a bullet type; until then
        // OnMove is not subscribed for this activation, and the trigger callbacks return early as
        // long as planes is still null.
        while (gameObject.GetEntity() == null || !gameObject.GetEntity().hasBulletType)
        {
            yield return null;
        }
        // Child 0 is the model that OnMove spins; Transform.GetChild throws when the object has no
        // child.
        rotBullet = gameObject.transform.GetChild(0);
        bulletsMove = Contexts.sharedInstance.game.GetGroup(GameMatcher.AllOf(GameMatcher.Bullet, GameMatcher.Position, GameMatcher.Rotation, GameMatcher.ID));
        // Balanced by the unsubscribe in OnDisable.
        bulletsMove.OnEntityUpdated += OnMove;
        planes = Contexts.sharedInstance.game.GetGroup(GameMatcher.AllOf(new IMatcher<GameEntity>[] { GameMatcher.Plane, GameMatcher.ID }));
    }

    private void OnDisable()
    {
        // Null when the object is disabled before the coroutine got as far as subscribing.
        if (bulletsMove != null)
        {
            bulletsMove.OnEntityUpdated -= OnMove;
        }
        foreach (var item in cols)
        {
            item.GetEntity().isShowLaserHit = false;
        }
    }

    /// <summary>
    /// Linear search of the planes group by ID; returns null when the group is not set up yet or no
    /// plane has that ID, for example after the firing plane's entity has left the group.
    /// </summary>
    private GameEntity GetPlaneByID(int id) {
        if (planes == null)
        {
            return null;
        }
        foreach (var item in planes.GetEntities())
        {
            if (item.iD.value == id)
            {
                return item;
            }
        }
        return null;
    }

    /// <summary>
    /// Copies from this object's own entity rather than from the updated entity argument, once the
    /// argument's ID shows the update was this bullet's. The guards skip the update while the own
    /// entity lacks ID, position or rotation.
    /// </summary>
    private void OnMove(IGroup<GameEntity> group, GameEntity entity, int index, IComponent previousComponent, IComponent newComponent) {
        if (gameObject.GetEntity() == null || !gameObject.GetEntity().hasID)
        {
            return;
        }
        if (!gameObject.GetEntity().hasPosition || !gameObject.GetEntity().hasRotation)
        {
            return;
        }

        if (entity.iD.value == gameObject.GetEntity().iD.value)
        {
            transform.position = gameObject.GetEntity().position.value;
            transform.rotation = gameObject.GetEntity().rotation.value;
            if (entity.hasBulletType)
            {
                if (entity.bulletType.value == EnumType.BulletType.missile || entity.bulletType.value == EnumType.BulletType.multiBullet)
                {
                    // Spins the child model 7 degrees per position update, only for missile and
                    // multiBullet bullets.
                    rotBullet.transform.Rotate(Vector3.up * 7);
                }
            }
        }
    }

    private void OnTriggerEnter(Collider col)
    {
        // These guards are shared with OnTriggerStay and OnTriggerExit: the game must be running
        // and the bullet's firing plane must still be found among planes.
        if (!GameCtrl.instance.isRuning)
        {
            return;
        }
        if (gameObject.GetEntity() == null)
        {
            return;
        }
        if (!gameObject.GetEntity().hasBulletPlane)
        {
            return;
        }
        if (GetPlaneByID(gameObject.GetEntity().bulletPlane.value) == null)
        {
            return;
        }

        if (col.gameObject.layer == LayerCtrl.instance.planeLayer)
        {
            var pos = col.transform.position;
            // Contact with the plane that fired the bullet is ignored.
            if (GetPlaneByID(gameObject.GetEntity().bulletPlane.value).iD.value == col.gameObject.GetEntity().iD.value)
            {
                return;
            }
            if (col.gameObject.GetEntity().isNoHealth)
            {
                return;
            }
            switch (gameObject.GetEntity().bulletType.value)
            {
                // A laser always replaces target and position, so the latest plane entered wins,
                // and it flags each plane only once through cols.
                case EnumType.BulletType.laser:
                    if (!gameObject.GetEntity().hasCreateHurt)
                    {
                        gameObject.GetEntity().AddCreateHurt(col.gameObject);
                    }
                    else
                    {
                        gameObject.GetEntity().ReplaceCreateHurt(col.gameObject);
                    }
                    if (!gameObject.GetEntity().hasHurtPosition)
                    {
                        gameObject.GetEntity().AddHurtPosition(pos);
                    }
                    else
                    {
                        gameObject.GetEntity().ReplaceHurtPosition(pos);
                    }
                    if (!cols.Contains(col.gameObject))
                    {
                        cols.Add(col.gameObject);
                        col.gameObject.GetEntity().isShowLaserHit = true;
                    }
                    break;
                case EnumType.BulletType.missile:
                case EnumType.BulletType.smallPlane:
                case EnumType.BulletType.multiBullet:
                case EnumType.BulletType.runningFire:
                case EnumType.BulletType.none:
                    // Other types keep the first recorded target, since CreateHurt and
                    // HurtPosition are added only while absent. A hit-effect entity is still
                    // created on every entry, placed at the bullet rather than at the plane.
                    if (!gameObject.GetEntity().hasCreateHurt)
                    {
                        gameObject.GetEntity().AddCreateHurt(col.gameObject);
                    }
                    if (!gameObject.GetEntity().hasHurtPosition)
                    {
                        gameObject.GetEntity().AddHurtPosition(pos);
                    }
                    var e = Contexts.sharedInstance.game.CreateEntity();
                    e.isBulletHitEFX = true;
                    e.AddBulletType(gameObject.GetEntity().bulletType.value);
                    e.AddPosition(transform.position);
                    if (gameObject.GetEntity().bulletType.value == EnumType.BulletType.missile)
                    {
                        // The effect gets twice the bullet's bomb range, e.g. 1.5 becomes 3.
                        e.AddBulletBombRange(gameObject.GetEntity().bulletBombRange.value * 2f);
                    }
                    break;
                // Unlisted types record nothing, but the sound check below still runs.
                default:
                    break;
            }

            // The sound plays when the bullet entity's ID or the struck plane's ID equals the
            // local ID.
            if (gameObject.GetEntity().iD.value == GamingData.Instance.LocalID || col.gameObject.GetEntity().iD.value == GamingData.Instance.LocalID)
            {
                // 播放遭受攻击音效
                MusicCtrl.instance.Hit();
            }
        }
    }

    /// <summary>
    /// Only lasers act here: each physics step of overlap refreshes the target and hit position, so
    /// HurtPosition follows a moving plane.
    /// </summary>
    private void OnTriggerStay(Collider col)
    {
        if (!GameCtrl.instance.isRuning)
        {
            return;
        }
        if (gameObject.GetEntity() == null)
        {
            return;
        }
        if (!gameObject.GetEntity().hasBulletPlane)
        {
            return;
        }
        if (GetPlaneByID(gameObject.GetEntity().bulletPlane.value) == null)
        {
            return;
        }

        if (col.gameObject.layer == LayerCtrl.instance.planeLayer)
        {
            var pos = col.transform.position;
            if (GetPlaneByID(gameObject.GetEntity().bulletPlane.value).iD.value == col.gameObject.GetEntity().iD.value)
            {
                return;
            }
            if (col.gameObject.GetEntity().isNoHealth)
            {
                return;
            }
            if (gameObject.GetEntity().bulletType.value == EnumType.BulletType.laser)
            {
                if (!gameObject.GetEntity().hasCreateHurt)
                {
                    gameObject.GetEntity().AddCreateHurt(col.gameObject);
                }
                else
                {
                    gameObject.GetEntity().ReplaceCreateHurt(col.gameObject);
                }
                if (gameObject.GetEntity().hasHurtPosition)
                {
                    gameObject.GetEntity().ReplaceHurtPosition(pos);
                }
                else
                {
                    gameObject.GetEntity().AddHurtPosition(pos);
                }
                // Also flags a plane whose Enter was skipped, such as one first touched while the
                // game was not running.
                if (!cols.Contains(col.gameObject))
                {
                    cols.Add(col.gameObject);
                    col.gameObject.GetEntity().isShowLaserHit = true;
                }
            }
        }       
    }

    private void OnTriggerExit(Collider col)
    {
        if (!GameCtrl.instance.isRuning)
        {
            return;
        }
        if (gameObject.GetEntity() == null)
        {
            return;
        }
        if (!gameObject.GetEntity().hasBulletPlane)
        {
            return;
        }
        if (GetPlaneByID(gameObject.GetEntity().bulletPlane.value) == null)
        {
            return;
        }

        if (col.gameObject.layer == LayerCtrl.instance.planeLayer)
        {
            // A plane that became isNoHealth while touched returns here, so it stays in cols with
            // its flag set until OnDisable clears it.
            if (col.gameObject.GetEntity().isNoHealth)
            {
                return;
            }
            if (GetPlaneByID(gameObject.GetEntity().bulletPlane.value).iD.value != col.gameObject.GetEntity().iD.value)
            {
                // Only lasers track touched planes, so only they unflag on exit.
                if (gameObject.GetEntity().bulletType.value == EnumType.BulletType.laser)
                {
                    if (cols.Contains(col.gameObject))
                    {
                        col.gameObject.GetEntity().isShowLaserHit = false;
                        cols.Remove(col.gameObject);
                    }
                }
            }
        }
    }
}
