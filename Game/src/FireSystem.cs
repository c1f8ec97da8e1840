/*
 * Turns fire input into bullet entities for each plane. Joystick callbacks registered in
 * Initialize write the local player's aim vector and set FirePress to down on that player's input
 * entity. The reactive Execute collects input entities whose FirePress is down and matches each
 * one to the plane with the same ID. It then builds bullets through CreateBullet according to the
 * plane's bullet type, plays a sound for the local player and applies one-off stat upgrades read
 * from the weapon upgrade config. CreateBullet copies the plane's stats and upgrade flags onto
 * each bullet and picks its heading from the joystick, a lock-on target or the plane's own
 * rotation.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;
using System.Globalization;

public class FireSystem:ReactiveSystem<GameEntity>,IInitializeSystem
{
    /// <summary>
    /// The group matches on Plane, ID and Rotation only, but Execute also reads position,
    /// bulletType, bullet stats, upgrade flags and the GameObject transform, so these planes are
    /// expected to carry all of those.
    /// </summary>
    IGroup<GameEntity> planes;
    IGroup<GameEntity> bullets;
    IGroup<GameEntity> hurtInfos;
    /// <summary>
    /// Escort entities searched by GetSmallPlaneByPlaneID; each one is tied to its owner through
    /// bulletPlane and to a slot through index.
    /// </summary>
    IGroup<GameEntity> smallPlanes;

    /// <summary>
    /// Both joystick callbacks and CreateBullet find a player's input entity here by comparing IDs.
    /// </summary>
    IGroup<GameEntity> inputs_joy;

    /// <summary>
    /// Looked up by the name "fire"; if the lookup returns null, no touch callbacks are registered.
    /// </summary>
    ETCJoystick joystick;

    /// <summary>
    /// Cleared on touch start and set by every drag event, so OnFireEnd can tell a tap with no drag
    /// from the release of a drag.
    /// </summary>
    bool ismove=false;
    /// <summary>
    /// Once-only guards for the two upgrade slots of each bullet type. They belong to the system
    /// rather than to a plane and are shared by all bullet types, so once any plane uses slot 0, no
    /// plane receives a slot 0 upgrade until Initialize clears the flags again.
    /// </summary>
    bool[] ishaveUpGrade = new bool[2];
    public FireSystem(Contexts c):base(c.game)
    {
        planes = c.game.GetGroup(GameMatcher.AllOf(GameMatcher.Plane, GameMatcher.ID, GameMatcher.Rotation));
        smallPlanes = c.game.GetGroup(GameMatcher.AllOf(GameMatcher.SmallPlane, GameMatcher.Position, GameMatcher.Rotation));
        inputs_joy = c.game.GetGroup(GameMatcher.AllOf(GameMatcher.ID, GameMatcher.Input, GameMatcher.FirePress));
    }
    public void Initialize()
    {
        // Clears both upgrade guards whenever the system is initialised.
        ishaveUpGrade = new bool[2] { false, false };
        joystick = ETCInput.GetControlJoystick("fire");

        if (joystick!=null)
        {
            joystick.joystickArea = ETCJoystick.JoystickArea.BottomLeft;
            // Touch start resets the drag flag, drag events aim and fire, and release fires only
            // after a plain tap.
            joystick.onTouchStart.AddListener(OnTouchBegin);
            joystick.onMove.AddListener(OnFire);
            joystick.onMoveEnd.AddListener(OnFireEnd);
        }
    }

    void OnTouchBegin()
    {
        ismove = false;
        // Plays the attack click on every touch, whether or not a bullet follows.
        MusicCtrl.instance.AttackClick();
    }

    /// <summary>
    /// Runs on joystick release. It fires only when no drag happened since touch start. The aim
    /// vector is set to zero, so its magnitude is below 0.08 and CreateBullet falls back to the
    /// lock-on target or the plane's heading. The return during cooldown ends the whole method, so
    /// no later input entity is checked.
    /// </summary>
    void OnFireEnd()
    {
        for (int i = 0; i < inputs_joy.GetEntities().Length; i++)
        {
            var input = inputs_joy.GetEntities()[i];

            if (input.iD.value == GamingData.Instance.LocalID && !ismove)
            {
                input.ReplaceRightInputMoveWay(Vector2.zero);
                if (input.attackSpeedCoolDown.value > 0)
                {
                    return;
                }
                input.ReplaceFirePress(EnumType.ButtonState.down);
            }
        }
    }

    /// <summary>
    /// Runs on each drag event. It stores the raw joystick vector for CreateBullet's aiming and
    /// requests a shot unless the attack is cooling down, so holding a drag keeps asking for shots.
    /// The return during cooldown leaves the method at once.
    /// </summary>
    void OnFire(Vector2 v)
    {
        for (int i = 0; i < inputs_joy.GetEntities().Length; i++)
        {
            var input = inputs_joy.GetEntities()[i];

            if (input.iD.value == GamingData.Instance.LocalID)
            {
                ismove = true;
                input.ReplaceRightInputMoveWay(v);
                if (input.attackSpeedCoolDown.value > 0)
                {
                    return;
                }
                input.ReplaceFirePress(EnumType.ButtonState.down);

            }
        }
    }
    /// <summary>
    /// The incoming entities are input entities whose FirePress is down. Each plane is paired with
    /// every input that has the same ID. One bullet is always built first from the plane's rotation
    /// and position, and the switch on that bullet's type then adds the extra bullets and upgrades.
    /// </summary>
    protected override void Execute(List<GameEntity> entities)
    {

        for (int i = 0; i < planes.GetEntities().Length; i++)
        {

            var plane = planes.GetEntities()[i];
            for (int j = 0; j < entities.Count; j++)
            {
                var input = entities[j];


                if (plane.iD.value == input.iD.value)
                {
                    var bulletEntity = Contexts.sharedInstance.game.CreateEntity();
                    // This bullet is created before the upgrade blocks below change the plane. It
                    // therefore keeps the pre-upgrade stats, and a new multiplier applies only to
                    // bullets created afterwards.
                    CreateBullet(bulletEntity, plane, plane.rotation.value, plane.position.value);
                    switch (bulletEntity.bulletType.value)
                    {
                        case EnumType.BulletType.missile:
                            if (plane.iD.value == GamingData.Instance.LocalID)
                            {
                                MusicCtrl.instance.Missile();
                            }
                            // HurtColliderSystem uses this as the OverlapSphere radius when the
                            // missile hits.
                            bulletEntity.AddBulletBombRange(2);
                            // With the count upgrade there are two missiles, shifted one unit to
                            // the plane's right and left. Their end points were computed inside
                            // CreateBullet from the unshifted position, and these ReplacePosition
                            // calls do not move them.
                            if (plane.isBulletLevelUpNumUp)
                            {
                                bulletEntity.ReplacePosition(plane.position.value + plane.gameObject.value.transform.right * 1);
                                var bulletEntity2 = Contexts.sharedInstance.game.CreateEntity();
                                bulletEntity2.AddBulletBombRange(2);
                                CreateBullet(bulletEntity2, plane, plane.rotation.value, plane.position.value);
                                bulletEntity2.ReplacePosition(plane.position.value + plane.gameObject.value.transform.right * (-1));
                            }
                            if (!ishaveUpGrade[0] && plane.isBulletLevelUpPowerUp)
                            {
                                // Config values are parsed with the invariant culture, so "1.5"
                                // reads the same under any locale. Example: attack power 10 with a
                                // multiplier of 1.5 becomes 15, and the slot flag stops this from
                                // being applied again.
                                var mul = float.Parse(global::plane.config.LoadedConfigData.configData.weaponUpgrade[1].param1, CultureInfo.InvariantCulture);
                                plane.ReplaceAttackPower(plane.attackPower.value * mul);
                                ishaveUpGrade[0] = true;
                            }
                            if (!ishaveUpGrade[1] && plane.isBulletLevelUpAttackRangeUp)
                            {
                                // param1 scales bullet speed and param2 scales attack range. Both
                                // come from the same upgrade entry and share one guard.
                                var mulspeed = float.Parse(global::plane.config.LoadedConfigData.configData.weaponUpgrade[2].param1, CultureInfo.InvariantCulture);
                                var mulrang = float.Parse(global::plane.config.LoadedConfigData.configData.weaponUpgrade[2].param2, CultureInfo.InvariantCulture);
                                plane.ReplaceBulletSpeed(plane.bulletSpeed.value*mulspeed);
                                plane.ReplaceAttackRange(plane.attackRange.value*mulrang);
                                ishaveUpGrade[1] = true;
                            }
                            break;
                        case EnumType.BulletType.smallPlane:
                            if (plane.iD.value == GamingData.Instance.LocalID)
                            {
                                MusicCtrl.instance.Bullet();
                            }
                            var sm0 = GetSmallPlaneByPlaneID(plane, 0);
                            // The code reads sm0 directly, so a small plane with index 0 that
                            // belongs to this plane must exist, or this line throws.
                            bulletEntity.ReplacePosition(sm0.position.value);
                            bulletEntity.ReplaceRotation(sm0.rotation.value);
                            if (plane.isBulletLevelUpNumUp)
                            {
                                // The count upgrade fires a second bullet from the small plane in
                                // slot 1, which must also exist.
                                var sm1 = GetSmallPlaneByPlaneID(plane, 1);
                                var bulletEntity2 = Contexts.sharedInstance.game.CreateEntity();
                                CreateBullet(bulletEntity2, plane, sm1.rotation.value, sm1.position.value);
                                bulletEntity2.ReplacePosition(sm1.position.value);
                                bulletEntity2.ReplaceRotation(sm1.rotation.value);

                            }
                            if (!ishaveUpGrade[0] && plane.isBulletLevelUpPowerUp)
                            {
                                // Applies power upgrade entry 4 and consumes slot 0.
                                var mul = float.Parse(global::plane.config.LoadedConfigData.configData.weaponUpgrade[4].param1, CultureInfo.InvariantCulture);
                                plane.ReplaceAttackPower(plane.attackPower.value * mul);
                                ishaveUpGrade[0] = true;
                            }
                            if (!ishaveUpGrade[1] && plane.isBulletLevelUpHitRangeDown)
                            {
                                // Although the flag is HitRangeDown, this uses entry 5 to scale
                                // speed and range, in the same way as the missile's slot 1.
                                var mulspeed = float.Parse(global::plane.config.LoadedConfigData.configData.weaponUpgrade[5].param1, CultureInfo.InvariantCulture);
                                var mulrang = float.Parse(global::plane.config.LoadedConfigData.configData.weaponUpgrade[5].param2, CultureInfo.InvariantCulture);
                                plane.ReplaceBulletSpeed(plane.bulletSpeed.value*mulspeed);
                                plane.ReplaceAttackRange(plane.attackRange.value*mulrang);
                                ishaveUpGrade[1] = true;
                            }
                            break;
                        case EnumType.BulletType.multiBullet:
                            if (plane.iD.value == GamingData.Instance.LocalID)
                            {
                                MusicCtrl.instance.MutiMissile();
                            }
                            // begang sets how far each extra bullet's current heading turns away
                            // from the shooter. endang sets how far its InitRotation is turned
                            // back the other way. Both are used in multiBullet.
                            float begang = 5f, endang = 8f;
                            if (!ishaveUpGrade[0] && plane.isBulletLevelUpPowerUp)
                            {
                                // Unlike the missile and small-plane cases, this runs before
                                // multiBullet, so the extra bullets receive the new attack power
                                // but the first bullet does not.
                                var mul = float.Parse(global::plane.config.LoadedConfigData.configData.weaponUpgrade[7].param1, CultureInfo.InvariantCulture);
                                plane.ReplaceAttackPower(plane.attackPower.value * mul);
                                ishaveUpGrade[0] = true;
                            }
                            // Narrows the fan by setting both angles to 3 degrees. This flag never
                            // consumes an upgrade slot.
                            if (plane.isBulletLevelUpHitRangeDown)
                            {
                                begang = 3;
                                endang = 3;
                            }
                            // This value is passed to multiBullet as offpos. mulbulletnum is the
                            // fan size including the bullet already built: 3 adds two bullets and
                            // 5 adds four, because multiBullet's loop starts at 1.
                            int bulletnum = 1;
                            int mulbulletnum = 3;
                            if (plane.isBulletLevelUpNumUp)
                            {
                                mulbulletnum = 5;
                            }
                            // The centre bullet's InitRotation is its own heading after aiming, so
                            // it keeps no angular offset.
                            bulletEntity.AddInitRotation(bulletEntity.rotation.value);
                            multiBullet(mulbulletnum, plane, bulletnum, begang, endang);
                            break;
                        case EnumType.BulletType.laser:
                            if (plane.iD.value == GamingData.Instance.LocalID)
                            {
                                MusicCtrl.instance.Laser();
                            }
                            // Every beam is 0.3 wide. The upgrade below sets the plane's Width to
                            // 0.5, not the width of bullets already built.
                            bulletEntity.AddWidth(0.3f);
                            Transform shipModelTransform = plane.gameObject.value.transform;
                            if (plane.isBulletLevelUpNumUp)
                            {
                                bulletEntity.AddIndex(0);
                                // With the count upgrade there are two beams. Each one starts 0.5
                                // up and 0.65 forward, and they are offset half a unit left (index
                                // 0) and right (index 1) along the ship model's axes.
                                bulletEntity.ReplacePosition(plane.position.value+Vector3.up *0.5f+ shipModelTransform.forward * 0.65f-shipModelTransform.right*0.5f);

                                var bulletEntity2 = Contexts.sharedInstance.game.CreateEntity();
                                CreateBullet(bulletEntity2, plane, plane.rotation.value,plane.position.value);
                                bulletEntity2.AddWidth(0.3f);
                                bulletEntity2.AddIndex(1);
                                bulletEntity2.ReplacePosition(plane.position.value+Vector3.up *0.5f+ shipModelTransform.forward * 0.65f+shipModelTransform.right*0.5f);
                            }
                            if (!ishaveUpGrade[0] && plane.isBulletLevelUpHitRangeUp)
                            {
                                // For lasers, slot 0 is driven by the HitRangeUp flag and reads
                                // upgrade entry 10.
                                var mul = float.Parse(global::plane.config.LoadedConfigData.configData.weaponUpgrade[10].param1, CultureInfo.InvariantCulture);
                                plane.ReplaceAttackPower(plane.attackPower.value * mul);
                                plane.ReplaceWidth(0.5f);
                                ishaveUpGrade[0] = true;
                            }
                            if (!ishaveUpGrade[1] && plane.isBulletLevelUpAttackRangeUp)
                            {
                                // Scales only the attack range, using entry 11.
                                var mulrang = float.Parse(global::plane.config.LoadedConfigData.configData.weaponUpgrade[11].param1, CultureInfo.InvariantCulture);
                                plane.ReplaceAttackRange(plane.attackRange.value * mulrang);
                                ishaveUpGrade[1] = true;
                            }
                            break;
                        case EnumType.BulletType.runningFire:
                            if (plane.iD.value == GamingData.Instance.LocalID)
                            {
                                MusicCtrl.instance.RuningFire();
                            }
                            // This is the row length passed to RunningBullet. Extra bullets from
                            // the RuningNumUp upgrade are added to it.
                            int defaultbulletnum = 2;
                            if (plane.isBulletLevelUpNumUp)
                            {
                                // With the count upgrade, RunningBullet builds the full two-column
                                // pattern by itself, so the first bullet is marked for
                                // destruction.
                                bulletEntity.isDestroy = true;
                            }
                            if (!ishaveUpGrade[0] && plane.isBulletLevelUpAttackSpeedUp)
                            {
                                var mulspeed = float.Parse(global::plane.config.LoadedConfigData.configData.weaponUpgrade[13].param1, CultureInfo.InvariantCulture);
                                var mulpow = float.Parse(global::plane.config.LoadedConfigData.configData.weaponUpgrade[13].param2, CultureInfo.InvariantCulture);
                                // Attack speed is kept as an int and truncated. Example: 10 × 0.85
                                // = 8.5 becomes 8.
                                plane.ReplaceAttackSpeed((int)(plane.attackSpeed.value*mulspeed));
                                plane.ReplaceAttackPower(plane.attackPower.value*mulpow);
                                ishaveUpGrade[0] = true;
                            }
                            // No slot guard is needed here because the plane itself is not
                            // changed; the extra count is recomputed on every shot. Example:
                            // param1 "1" turns the default 2 into 3.
                            if (plane.isBulletLevelUpRuningNumUp)
                            {
                                var addbullet = float.Parse(global::plane.config.LoadedConfigData.configData.weaponUpgrade[14].param1, CultureInfo.InvariantCulture);
                                defaultbulletnum += (int)addbullet;
                            }
                            RunningBullet(defaultbulletnum, plane, 1f);
                            break;
                    }
                    // Laser shots leave FirePress down, while every other type resets it to up
                    // after one volley.
                    if (bulletEntity.bulletType.value != EnumType.BulletType.laser)
                        input.ReplaceFirePress(EnumType.ButtonState.up);
                }
            }
        }
    }

    /// <summary>
    /// Builds one bullet from the shooter's current stats. The rotation and position arguments are
    /// the spawn pose, and the aim step below can replace the rotation. Callers that need a
    /// different position or rotation change them afterwards.
    /// </summary>
    void CreateBullet(GameEntity bulletEntity, GameEntity BulletPlane, Quaternion rotation, Vector3 position)
    {
        // The bullet's ID is the entity object's hash code. HurtColliderSystem also uses it as the
        // ID of the hurt record.
        bulletEntity.AddID(bulletEntity.GetHashCode());
        bulletEntity.isBullet = true;
        bulletEntity.AddBulletPlane(BulletPlane.iD.value);
        bulletEntity.AddBulletType(BulletPlane.bulletType.value);
        bulletEntity.AddBulletSpeed(BulletPlane.bulletSpeed.value);
        bulletEntity.AddRotation(rotation);
        bulletEntity.isInPool = true;
        bulletEntity.AddPosition(position);
        // InitPos stores the spawn point.
        bulletEntity.AddInitPos(position);
        bulletEntity.AddAttackPower(BulletPlane.attackPower.value);
        bulletEntity.AddAttackRange(BulletPlane.attackRange.value);
        if(bulletEntity.bulletType.value == EnumType.BulletType.missile||bulletEntity.bulletType.value == EnumType.BulletType.multiBullet)
        {
            // Uses the rotation argument until the aim step below turns the bullet. Example: at the
            // origin facing +z with range 10, the end is (0, 0, 10).
            bulletEntity.AddEndPosition(position + rotation * Vector3.forward * bulletEntity.attackRange.value);
        }
        // Copies the plane's upgrade flags so later systems can read them from the bullet alone.
        SetBulletLevelUpComponents(bulletEntity, BulletPlane);

        // The aim override happens only if an input entity with the shooter's ID exists. Otherwise
        // the rotation argument stays in place.
        for (int i = 0; i < inputs_joy.GetEntities().Length; i++)
        {
            if (inputs_joy.GetEntities()[i].iD.value == BulletPlane.iD.value)
            {
                var input = inputs_joy.GetEntities()[i];
                // Joystick aim wins only in joystick mode and when the stick is pushed past 0.08.
                // Example: (0.05, 0.05) has a magnitude of about 0.071, so it falls through to
                // lock-on or the plane's heading.
                if (input.rightJoyStickMode.value == EnumType.RightJoyStickMode.joyStick && input.rightInputMoveWay.value.magnitude>0.08f)
                {
                    bulletEntity.ReplaceRotation(Quaternion.LookRotation(ScreenCount.WorldDirection(input.rightInputMoveWay.value)));
                }
                else if (BulletPlane.canLockFire.value)
                {
                    // Lock-on points the bullet from the plane's centre toward the target, even
                    // when the bullet spawns at an offset.
                    bulletEntity.ReplaceRotation(Quaternion.LookRotation(BulletPlane.lockFireTargetPos.value - BulletPlane.position.value));
                }
                else
                {
                    bulletEntity.ReplaceRotation(BulletPlane.rotation.value);
                }
                // The end point follows the aimed heading.
                if (bulletEntity.hasEndPosition)
                {
                    bulletEntity.ReplaceEndPosition(position + bulletEntity.rotation.value * Vector3.forward * bulletEntity.attackRange.value);
                }
            }
        }
    }

    /// <summary>
    /// Spawns the running-fire bullets in addition to the first bullet Execute already built at the
    /// plane's position. offpos is the spacing between bullets. Only row lengths 2, 3 and 4 add
    /// anything.
    /// </summary>
    void RunningBullet(int bulletnum,GameEntity BulletPlane,float offpos)
    {
        var curpos = BulletPlane.position.value;
        var pi = Mathf.PI;
        // The plane's yaw is turned into its forward direction on the ground plane. Example: a yaw
        // of 90 gives about (1, 0, 0).
        float curang = BulletPlane.rotation.value.eulerAngles.y;
        var x = Mathf.Sin(curang*pi/180);
        var z = Mathf.Cos(curang*pi/180);
        Vector3 tranvector = new Vector3(x,0,z);
        // Without the count upgrade there is a single file along the heading, together with the
        // first bullet at the plane's centre. A length of 2 adds one bullet at +1. A length of 3
        // adds bullets at −1 and +1. A length of 4 adds bullets at +1, +2 and +3.
        if (!BulletPlane.isBulletLevelUpNumUp)
        {
            if (bulletnum == 2 )
            {
                Vector3 vector = tranvector * offpos;
                Vector3 newpos2 = curpos + vector;
                var bullet2 = Contexts.sharedInstance.game.CreateEntity();
                CreateBullet(bullet2, BulletPlane, BulletPlane.rotation.value, newpos2);
            }
            if (bulletnum == 3)
            {
                Vector3 vector = tranvector * offpos;
                Vector3 newpos1 = curpos - vector;
                Vector3 newpos2 = curpos + vector;
                var bullet1 = Contexts.sharedInstance.game.CreateEntity();
                CreateBullet(bullet1, BulletPlane, BulletPlane.rotation.value, newpos1);

                var bullet2 = Contexts.sharedInstance.game.CreateEntity();
                CreateBullet(bullet2, BulletPlane, BulletPlane.rotation.value, newpos2);
            }
            if (bulletnum == 4)
            {
                Vector3 vector = tranvector * offpos;
                Vector3 newpos1 = curpos + vector * 3;
                Vector3 newpos2 = curpos + vector;
                Vector3 newpos3 = curpos + vector * 2;

                var bullet1 = Contexts.sharedInstance.game.CreateEntity();
                CreateBullet(bullet1, BulletPlane, BulletPlane.rotation.value, newpos1);
                var bullet2 = Contexts.sharedInstance.game.CreateEntity();
                CreateBullet(bullet2, BulletPlane, BulletPlane.rotation.value, newpos2);
                var bullet3 = Contexts.sharedInstance.game.CreateEntity();
                CreateBullet(bullet3, BulletPlane, BulletPlane.rotation.value, newpos3);
            }
        }
        else
        {
            // With the count upgrade the first bullet has already been destroyed. Two parallel
            // columns are built half a spacing to each side, each holding bulletnum bullets that
            // step forward one spacing at a time. Lengths 2, 3 and 4 give 4, 6 and 8 bullets.
            if (bulletnum == 2)
            {

                // Yaw plus 90 degrees gives the plane's right direction. Example: a yaw of 0 gives
                // a right of (1, 0, 0).
                var x1 = Mathf.Sin((curang + 90) * pi / 180);
                var z1 = Mathf.Cos((curang + 90) * pi / 180);
                Vector3 tranvector1 = new Vector3(x1, 0, z1);
                Vector3 vector1 = tranvector1 * offpos;
                Vector3 newpos1 = curpos - vector1*0.5f;

                Vector3 vector = tranvector * offpos;
                Vector3 newpos2 = newpos1 + vector;


                var bullet1 = Contexts.sharedInstance.game.CreateEntity();
                CreateBullet(bullet1, BulletPlane, BulletPlane.rotation.value, newpos1);
                var bullet2 = Contexts.sharedInstance.game.CreateEntity();
                CreateBullet(bullet2, BulletPlane, BulletPlane.rotation.value, newpos2);

                //右三角
                Vector3 newpos3 = curpos + vector1 * 0.5f;
                Vector3 newpos4 = newpos3 + vector;


                var bullet3 = Contexts.sharedInstance.game.CreateEntity();
                CreateBullet(bullet3, BulletPlane, BulletPlane.rotation.value, newpos3);
                var bullet4 = Contexts.sharedInstance.game.CreateEntity();
                CreateBullet(bullet4, BulletPlane, BulletPlane.rotation.value, newpos4);

            }

            if (bulletnum == 3)
            {
                var x1 = Mathf.Sin((curang + 90) * pi / 180);
                var z1 = Mathf.Cos((curang + 90) * pi / 180);
                Vector3 tranvector1 = new Vector3(x1, 0, z1);
                Vector3 vector1 = tranvector1 * offpos;
                Vector3 newpos1 = curpos - vector1 * 0.5f;

                Vector3 vector = tranvector * offpos;
                Vector3 newpos2 = newpos1 + vector;
                Vector3 newpos3 = newpos2 + vector;

                var bullet1 = Contexts.sharedInstance.game.CreateEntity();
                CreateBullet(bullet1, BulletPlane, BulletPlane.rotation.value, newpos1);
                var bullet2 = Contexts.sharedInstance.game.CreateEntity();
                CreateBullet(bullet2, BulletPlane, BulletPlane.rotation.value, newpos2);
                var bullet3 = Contexts.sharedInstance.game.CreateEntity();
                CreateBullet(bullet3, BulletPlane, BulletPlane.rotation.value, newpos3);

                Vector3 newpos4 = curpos + vector1 * 0.5f;
                Vector3 newpos5 = newpos4 + vector;
                Vector3 newpos6 = newpos5 + vector;

                var bullet4 = Contexts.sharedInstance.game.CreateEntity();
                CreateBullet(bullet4, BulletPlane, BulletPlane.rotation.value, newpos4);
                var bullet5 = Contexts.sharedInstance.game.CreateEntity();
                CreateBullet(bullet5, BulletPlane, BulletPlane.rotation.value, newpos5);
                var bullet6 = Contexts.sharedInstance.game.CreateEntity();
                CreateBullet(bullet6, BulletPlane, BulletPlane.rotation.value, newpos6);


            }

            if(bulletnum == 4)
            {
                var x1 = Mathf.Sin((curang + 90) * pi / 180);
                var z1 = Mathf.Cos((curang + 90) * pi / 180);
                Vector3 tranvector1 = new Vector3(x1, 0, z1);
                Vector3 vector1 = tranvector1 * offpos;
                Vector3 newpos1 = curpos - vector1 * 0.5f;

                Vector3 vector = tranvector * offpos;
                Vector3 newpos2 = newpos1 + vector;
                Vector3 newpos3 = newpos2 + vector;
                Vector3 newpos4 = newpos3 + vector;

                var bullet1 = Contexts.sharedInstance.game.CreateEntity();
                CreateBullet(bullet1, BulletPlane, BulletPlane.rotation.value, newpos1);
                var bullet2 = Contexts.sharedInstance.game.CreateEntity();
                CreateBullet(bullet2, BulletPlane, BulletPlane.rotation.value, newpos2);
                var bullet3 = Contexts.sharedInstance.game.CreateEntity();
                CreateBullet(bullet3, BulletPlane, BulletPlane.rotation.value, newpos3);
                var bullet4 = Contexts.sharedInstance.game.CreateEntity();
                CreateBullet(bullet4, BulletPlane, BulletPlane.rotation.value, newpos4);

                Vector3 newpos5 = curpos + vector1 * 0.5f;
                Vector3 newpos6 = newpos5 + vector;
                Vector3 newpos7 = newpos6 + vector;
                Vector3 newpos8 = newpos7 + vector;
                var bullet5 = Contexts.sharedInstance.game.CreateEntity();
                CreateBullet(bullet5, BulletPlane, BulletPlane.rotation.value, newpos5);
                var bullet6 = Contexts.sharedInstance.game.CreateEntity();
                CreateBullet(bullet6, BulletPlane, BulletPlane.rotation.value, newpos6);
                var bullet7 = Contexts.sharedInstance.game.CreateEntity();
                CreateBullet(bullet7, BulletPlane, BulletPlane.rotation.value, newpos7);
                var bullet8 = Contexts.sharedInstance.game.CreateEntity();
                CreateBullet(bullet8, BulletPlane, BulletPlane.rotation.value, newpos8);
            }
        }
    }

    /// <summary>
    /// Adds bulletnum − 1 fan bullets at the plane's position. Bullet j turns by (−1)^j × beginang
    /// × (j+1), so the sides alternate and the angle grows. Example with 3, 5 and 8: bullet 1 gets
    /// −10 and bullet 2 gets +15, next to the centre bullet at 0. offpos is not read.
    /// </summary>
    void multiBullet(int bulletnum,GameEntity BulletPlane, float offpos,float beginang, float endang)
    {
        for (int j = 1; j < bulletnum; j++)
        {
            var bulletEntity = Contexts.sharedInstance.game.CreateEntity();
            CreateBullet(bulletEntity, BulletPlane, BulletPlane.rotation.value, BulletPlane.position.value);
            // The heading is read after CreateBullet, so the fan is centred on the aimed direction
            // rather than on the plane's rotation.
            bulletEntity.ReplaceRotation(Quaternion.Euler(0, (bulletEntity.rotation.value.eulerAngles.y +
                

            (float)System.Math.Pow(-1, j) * beginang * (j + 1)), 0 ));
           
            // InitRotation turns back the other way by endang. Example: bullet 1 goes from −10 to
            // −10 + 16 = +6, and bullet 2 goes from +15 to 15 − 24 = −9.
            bulletEntity.AddInitRotation(Quaternion.Euler(0, (bulletEntity.rotation.value.eulerAngles.y 
                -(float)System.Math.Pow(-1, j) * endang * (j + 1)), 0));
        }
    }

    /// <summary>
    /// Returns the first small plane owned by the given plane whose slot matches index, or null if
    /// there is none.
    /// </summary>
    GameEntity GetSmallPlaneByPlaneID(GameEntity plane, int index)
    {
        for (int i = 0; i < smallPlanes.GetEntities().Length; i++)
        {
            var smallPlane = smallPlanes.GetEntities()[i];
            
            if (smallPlane.bulletPlane.value == plane.iD.value)
            {
                if(smallPlane.index.value == index)
                return smallPlane;
            }
        }
        return null;
    }

    /// <summary>
    /// Copies all seven upgrade flags from the plane to the bullet.
    /// </summary>
    void SetBulletLevelUpComponents(GameEntity bullet, GameEntity plane)
    {
        bullet.isBulletLevelUpAttackSpeedUp = plane.isBulletLevelUpAttackSpeedUp;
        bullet.isBulletLevelUpHitRangeDown = plane.isBulletLevelUpHitRangeDown;
        bullet.isBulletLevelUpHitRangeUp = plane.isBulletLevelUpHitRangeUp;
        bullet.isBulletLevelUpNumUp = plane.isBulletLevelUpNumUp;
        bullet.isBulletLevelUpPowerUp = plane.isBulletLevelUpPowerUp;
        bullet.isBulletLevelUpAttackRangeUp = plane.isBulletLevelUpAttackRangeUp;
        bullet.isBulletLevelUpRuningNumUp = plane.isBulletLevelUpRuningNumUp;
    }
    /// <summary>
    /// Handles only presses that are still down when the collected entities are processed, so an
    /// entity that has already been set back to up is skipped.
    /// </summary>
    protected override bool Filter(GameEntity entity)
    {
        return entity.hasFirePress&&entity.firePress.value==EnumType.ButtonState.down;
    }

    /// <summary>
    /// Collects input entities that have an ID, Input and FirePress. Filter then keeps only the
    /// presses that are down.
    /// </summary>
    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.AllOf(GameMatcher.ID, GameMatcher.Input, GameMatcher.FirePress));
    }
}
