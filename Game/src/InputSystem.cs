/*
 * Turns the local player's controls into components on the input entity whose ID equals
 * GamingData.Instance.LocalID, and input entities with other IDs are skipped everywhere. Joystick
 * movement arrives through callbacks hooked in Initialize; these run outside Execute and search
 * the input group themselves. Execute polls the keyboard each frame in a fixed order: movement,
 * bullet type, fire, lock mode, skills, extra bullets, then level-up toggles. Skill durations and
 * cooldowns are written in frames, as config seconds times FPSManager.fps, for
 * InputSkillCoolDownSystem to count down.
 */
using Entitas;
using UnityEngine;
using System.Globalization;

public class InputSystem : IInitializeSystem, IExecuteSystem
{

    readonly GameContext ctx;
    IGroup<GameEntity> inputs;
    IGroup<GameEntity> skills;
    IGroup<GameEntity> planes;

    ETCJoystick joystick;
    /// <summary>
    /// Mirrors the L toggle; switching to laser or runningFire resets it to false, so the next L
    /// press starts locking again.
    /// </summary>
    public bool currentLockState;


    public InputSystem(Contexts ctx)
    {
        this.ctx = ctx.game;
        // Inputs, skills and planes are separate groups, tied to one another by matching the input
        // entity's ID.
        inputs = this.ctx.GetGroup(GameMatcher.AllOf(GameMatcher.Input, GameMatcher.ID));
        skills = this.ctx.GetGroup(GameMatcher.AllOf(GameMatcher.Skill, GameMatcher.ID));
        planes = this.ctx.GetGroup(GameMatcher.AllOf(GameMatcher.Plane, GameMatcher.ID));
    }
    public void Initialize()
    {
        // Looks up the ETC joystick named move; if it is absent no listeners are attached and only
        // keyboard movement works.
        joystick = ETCInput.GetControlJoystick("move");
        if (joystick != null)
        {
            joystick.joystickArea = ETCJoystick.JoystickArea.BottomLeft;
            // onMove rotates the input toward the joystick direction and marks movement pressed;
            // onMoveEnd marks it released.
            joystick.onMove.AddListener(delegate(Vector2 v)
            {
                OnMove(v);
            });

            joystick.onMoveEnd.AddListener(delegate()
            {
                OnMoveEnd();
            });
        }

    }

    /// <summary>
    /// Order matters within a frame: bullet-type keys run before UpdateLockMode, so pressing
    /// Keypad4 and L together first forces lock fire off, then L toggles currentLockState from
    /// false to true and writes start.
    /// </summary>
    public void Execute()
    {
        for (int i = 0; i < inputs.GetEntities().Length; i++)
        {
            GameEntity input = inputs.GetEntities()[i];

            if (input.iD.value != GamingData.Instance.LocalID)
                continue;

            UpdateMove(input);
            UpdateBulletType(input);
            UpdateFireInput(input);
            UpdateLockMode(input);
            UpdateSkillInput(input);

            UpdatePlaneExtraBullet(input);
            UpdateBulletLevelUpComponents(input);

        }
    }

    #region 移动
    /// <summary>
    /// Releasing the joystick only sets movement to up; the last move way stays as it was.
    /// </summary>
    void OnMoveEnd()
    {
        for (int i = 0; i < inputs.GetEntities().Length; i++)
        {
            GameEntity input = inputs.GetEntities()[i];

            if (input.iD.value != GamingData.Instance.LocalID)
                continue;

            input.ReplaceInputMovePress(EnumType.ButtonState.up);
        }
    }

    /// <summary>
    /// The joystick vector becomes the move way and, through ScreenCount.WorldDirection, the
    /// heading stored in Rotation.
    /// </summary>
    void OnMove(Vector2 v)
    {
        for (int i = 0; i < inputs.GetEntities().Length; i++)
        {
            GameEntity input = inputs.GetEntities()[i];

            if (input.iD.value != GamingData.Instance.LocalID)
                continue;

            input.ReplaceRotation(Quaternion.LookRotation(ScreenCount.WorldDirection(v)));
            input.ReplaceInputMovePress(EnumType.ButtonState.down);
            input.ReplaceInputMoveWay(v);


        }
    }


    //keyboard move
    void UpdateMove(GameEntity input)
    {
        // Cardinal keys are checked first and the diagonal pairs after, each match overwriting dir
        // and the move way, so the last match in this order wins: holding W and D writes (0,1),
        // then (1,0), then (0.5,0.5). With no key held dir stays zero, and neither the move way
        // nor the rotation changes.
        Vector2 dir = Vector2.zero;
        if (Input.GetKey(KeyCode.W))
        {
            input.ReplaceInputMovePress(EnumType.ButtonState.down);

            dir = new Vector2(0, 1);
            input.ReplaceInputMoveWay(dir);

        }
        else if (Input.GetKeyUp(KeyCode.W))
        {
            input.ReplaceInputMovePress(EnumType.ButtonState.up);
        }


        if (Input.GetKey(KeyCode.A))
        {
            input.ReplaceInputMovePress(EnumType.ButtonState.down);

            dir = new Vector2(-1, 0);
            input.ReplaceInputMoveWay(dir);

        }
        else if (Input.GetKeyUp(KeyCode.A))
        {
            input.ReplaceInputMovePress(EnumType.ButtonState.up);
        }

        if (Input.GetKey(KeyCode.S))
        {
            input.ReplaceInputMovePress(EnumType.ButtonState.down);
            dir = new Vector2(0, -1);
            input.ReplaceInputMoveWay(dir);

        }
        else if (Input.GetKeyUp(KeyCode.S))
        {
            input.ReplaceInputMovePress(EnumType.ButtonState.up);
        }

        if (Input.GetKey(KeyCode.D))
        {
            input.ReplaceInputMovePress(EnumType.ButtonState.down);
            dir = new Vector2(1, 0);
            input.ReplaceInputMoveWay(dir);

        }
        else if (Input.GetKeyUp(KeyCode.D))
        {
            input.ReplaceInputMovePress(EnumType.ButtonState.up);
        }

        if (Input.GetKey(KeyCode.W) && Input.GetKey(KeyCode.D))
        {
            input.ReplaceInputMovePress(EnumType.ButtonState.down);
            dir = new Vector2(0.5f, 0.5f);
            input.ReplaceInputMoveWay(dir);
        }

        else if (Input.GetKeyUp(KeyCode.W) && Input.GetKeyUp(KeyCode.D))
        {
            input.ReplaceInputMovePress(EnumType.ButtonState.up);
        }

        if (Input.GetKey(KeyCode.S) && Input.GetKey(KeyCode.D))
        {
            input.ReplaceInputMovePress(EnumType.ButtonState.down);
            dir = new Vector2(0.5f, -0.5f);
            input.ReplaceInputMoveWay(dir);

        }
        else if (Input.GetKeyUp(KeyCode.S) && Input.GetKeyUp(KeyCode.D))
        {
            input.ReplaceInputMovePress(EnumType.ButtonState.up);
        }

        if (Input.GetKey(KeyCode.S) && Input.GetKey(KeyCode.A))
        {
            input.ReplaceInputMovePress(EnumType.ButtonState.down);
            dir = new Vector2(-0.5f, -0.5f);
            input.ReplaceInputMoveWay(dir);
        }
        else if (Input.GetKeyUp(KeyCode.S) && Input.GetKeyUp(KeyCode.A))
        {
            input.ReplaceInputMovePress(EnumType.ButtonState.up);
        }

        if (Input.GetKey(KeyCode.W) && Input.GetKey(KeyCode.A))
        {
            input.ReplaceInputMovePress(EnumType.ButtonState.down);

            dir = new Vector2(-0.5f, 0.5f);
            input.ReplaceInputMoveWay(dir);

        }
        else if (Input.GetKeyUp(KeyCode.W) && Input.GetKeyUp(KeyCode.A))
        {
            input.ReplaceInputMovePress(EnumType.ButtonState.up);
        }

        // The key direction becomes the heading MoveSystem steers by, as the joystick's does (OnMove).
        if (dir != Vector2.zero)
        {
            input.ReplaceRotation(Quaternion.LookRotation(ScreenCount.WorldDirection(dir)));
        }
    }
    #endregion

    #region  skilles
    /// <summary>
    /// Space requests fire unless attackSpeedCoolDown is still above zero; that early return also
    /// skips the dead-plane release below for this frame.
    /// </summary>
    void UpdateFireInput(GameEntity input)
    {
        if (Input.GetKeyDown(KeyCode.Space))
        {

            if (input.attackSpeedCoolDown.value > 0)
            {
                return;

            }

            input.ReplaceFirePress(EnumType.ButtonState.down);
        }
        else if (Input.GetKeyUp(KeyCode.Space))
        {
            input.ReplaceFirePress(EnumType.ButtonState.none);
        }

        // Only this input's own plane, once down, has its fire released.
        foreach (GameEntity planeEntity in planes.GetEntities())
        {
            // isNoHealth is the flag the hit systems set on the plane when a hit takes its health
            // to zero.
            if (planeEntity.isNoHealth && planeEntity.iD.value == input.iD.value)
            {
                input.ReplaceFirePress(EnumType.ButtonState.none);
            }
        }
    }

    /// <summary>
    /// L flips currentLockState and writes start or stop to LockFireInput, the component
    /// LockFireCheckSystem's trigger watches.
    /// </summary>
    void UpdateLockMode(GameEntity input)
    {
        if (Input.GetKeyDown(KeyCode.L))
        {
            currentLockState = !currentLockState;
            if (currentLockState)
            {
                input.ReplaceLockFireInput(EnumType.LockFireInputState.start);
            }
            else
            {
                input.ReplaceLockFireInput(EnumType.LockFireInputState.stop);
            }
        }
    }

    /// <summary>
    /// F1 to F4 are read on key release through an else-if chain, so only one skill key is handled
    /// per frame, with F1 first. F1 to F3 are refused while the skill's cooldown is above zero; F4
    /// clears the skill type, duration and cooldown with no such check.
    /// </summary>
    void UpdateSkillInput(GameEntity input)
    {
        if (Input.GetKeyUp(KeyCode.F1))
        {
            GameEntity skillEntity = GetSkillByid(input.iD.value);

            if (skillEntity.skillCoolDown.value > 0)
            {
                return;
            }

            // The level indexing the skill config comes from PlayerPrefs under REFORM_SKILL_LEVEL
            // joined with the in-use jet number, defaulting to 0 when unset.
            int skillLevel=PlayerPrefs.GetInt(PrefsString.REFORM_SKILL_LEVEL + PlayerPrefs.GetInt(PrefsString.IN_USE_JET), 0);
            plane.config.SkillSpeedUp skillSpeedUp=plane.config.LoadedConfigData.configData.skillSpeedUps[skillLevel];

            skillEntity.ReplaceSkillType(EnumType.SkillType.speedUp);
            // Entitas Add fails on a component the entity already has, so each optional component
            // is added the first time and replaced afterwards.
            if (!skillEntity.hasSpeedPercent)
            {
                skillEntity.AddSpeedPercent(1f);
            }
            else
            {
                skillEntity.ReplaceSpeedPercent(1f);
            }

            if (!skillEntity.hasExtraSpeed)
            {
                skillEntity.AddExtraSpeed(int.Parse(skillSpeedUp.extraSpeed));
            }
            else
            {
                skillEntity.ReplaceExtraSpeed(int.Parse(skillSpeedUp.extraSpeed));
            }
            // Duration and cooldown are config seconds times FPSManager.fps: a lastTime of "5" and
            // a cd of "12" at 30 fps give 150 and 360 frames.
            skillEntity.ReplaceSkillLastTime(int.Parse(skillSpeedUp.lastTime) * FPSManager.fps);
            skillEntity.ReplaceSkillCoolDown(int.Parse(skillSpeedUp.cd) * FPSManager.fps);
        }
        else if (Input.GetKeyUp(KeyCode.F2))
        {
            GameEntity skillEntity = GetSkillByid(input.iD.value);

            if (skillEntity.skillCoolDown.value > 0)
            {
                return;
            }
            int _currentSkillLevel=PlayerPrefs.GetInt(PrefsString.REFORM_SKILL_LEVEL + PlayerPrefs.GetInt(PrefsString.IN_USE_JET), 0);
            plane.config.SkillFlash skillFlash=plane.config.LoadedConfigData.configData.skillFlash[_currentSkillLevel];
            skillEntity.ReplaceSkillType(EnumType.SkillType.flash);
            if (!skillEntity.hasFlashDistance)
            {

                skillEntity.AddFlashDistance(float.Parse(skillFlash.distance, CultureInfo.InvariantCulture));
            }
            else
            {
                skillEntity.ReplaceFlashDistance(float.Parse(skillFlash.distance, CultureInfo.InvariantCulture));
            }
            // Flash lasts a single frame; only its cooldown comes from config.
            skillEntity.ReplaceSkillLastTime(1);
            skillEntity.ReplaceSkillCoolDown(int.Parse(skillFlash.cd) * FPSManager.fps);
        }
        else if (Input.GetKeyUp(KeyCode.F3))
        {
            GameEntity skillEntity = GetSkillByid(input.iD.value);
            if (skillEntity.skillCoolDown.value > 0)
            {
                return;
            }
            int _currentSkillLevel= PlayerPrefs.GetInt(PrefsString.REFORM_SKILL_LEVEL + PlayerPrefs.GetInt(PrefsString.IN_USE_JET), 0);
            plane.config.SkillShield skillShield=plane.config.LoadedConfigData.configData.skillShield[_currentSkillLevel];

            skillEntity.ReplaceSkillType(EnumType.SkillType.shield);
            if (!skillEntity.hasShieldPercent)
            {
                skillEntity.AddShieldPercent(float.Parse(skillShield.shieldPercent, CultureInfo.InvariantCulture));
            }
            else
            {
                skillEntity.ReplaceShieldPercent(float.Parse(skillShield.shieldPercent, CultureInfo.InvariantCulture));

            }
            skillEntity.ReplaceSkillLastTime(int.Parse(skillShield.lastTime) * FPSManager.fps);
            skillEntity.ReplaceSkillCoolDown(int.Parse(skillShield.cd) * FPSManager.fps);
        }

        else if (Input.GetKeyUp(KeyCode.F4))
        {
            GameEntity skillEntity = GetSkillByid(input.iD.value);
            skillEntity.ReplaceSkillType(EnumType.SkillType.none);
            skillEntity.ReplaceSkillLastTime(0);
            skillEntity.ReplaceSkillCoolDown(0);
        }


    }

    #endregion

    #region  子弹种类
    /// <summary>
    /// Keypad 1 to 5 pick the bullet type, each first clearing every level-up flag, so upgrades
    /// chosen for one type are dropped on a switch. These are separate ifs, so if several of these
    /// keys go down in the same frame the highest keypad number wins.
    /// </summary>
    void UpdateBulletType(GameEntity input)
    {
        if (Input.GetKeyDown(KeyCode.Keypad1))
        {
            Debug.LogError("bullettype missile");
            CleanLevelUpComponents(input);
            input.ReplaceBulletType(EnumType.BulletType.missile);

        }
        if (Input.GetKeyDown(KeyCode.Keypad2))
        {
            Debug.LogError("bullettype smallPlane");
            CleanLevelUpComponents(input);

            input.ReplaceBulletType(EnumType.BulletType.smallPlane);

        }

        if (Input.GetKeyDown(KeyCode.Keypad3))
        {
            Debug.LogError("bullettype multiBullet");
            CleanLevelUpComponents(input);

            input.ReplaceBulletType(EnumType.BulletType.multiBullet);

        }

        if (Input.GetKeyDown(KeyCode.Keypad4))
        {
            Debug.LogError("bullettype lazer");
            CleanLevelUpComponents(input);

            // Laser and runningFire also force lock fire off, and the L toggle with it.
            input.ReplaceBulletType(EnumType.BulletType.laser);
            input.ReplaceLockFireInput(EnumType.LockFireInputState.stop);
            currentLockState = false;


        }

        if (Input.GetKeyDown(KeyCode.Keypad5))
        {
            Debug.LogError("bullettype runningFire");
            CleanLevelUpComponents(input);

            input.ReplaceBulletType(EnumType.BulletType.runningFire);
            input.ReplaceLockFireInput(EnumType.LockFireInputState.stop);
            currentLockState = false;

        }
    }


    /// <summary>
    /// Alpha3 to Alpha9 each toggle one level-up flag on the input entity; only turning a flag on
    /// is logged.
    /// </summary>
    void UpdateBulletLevelUpComponents(GameEntity input)
    {
        if (Input.GetKeyDown(KeyCode.Alpha3))
        {
            input.isBulletLevelUpAttackSpeedUp = !input.isBulletLevelUpAttackSpeedUp;
            if (input.isBulletLevelUpAttackSpeedUp)
            {
                Debug.LogError("射速提升");
            }
        }

        if (Input.GetKeyDown(KeyCode.Alpha4))
        {
            input.isBulletLevelUpHitRangeDown = !input.isBulletLevelUpHitRangeDown;
            if (input.isBulletLevelUpHitRangeDown)
            {
                Debug.LogError("打击范围缩小");
            }
        }
        if (Input.GetKeyDown(KeyCode.Alpha5))
        {
            input.isBulletLevelUpHitRangeUp = !input.isBulletLevelUpHitRangeUp;
            if (input.isBulletLevelUpHitRangeUp)
            {
                Debug.LogError("打击范围提升");
            }
        }

        if (Input.GetKeyDown(KeyCode.Alpha6))
        {
            input.isBulletLevelUpNumUp = !input.isBulletLevelUpNumUp;
            if (input.isBulletLevelUpNumUp)
            {
                Debug.LogError("数量加倍");
            }
        }

        if (Input.GetKeyDown(KeyCode.Alpha7))
        {
            input.isBulletLevelUpPowerUp = !input.isBulletLevelUpPowerUp;
            if (input.isBulletLevelUpPowerUp)
            {
                Debug.LogError("单枚威力加强");
            }
        }

        if (Input.GetKeyDown(KeyCode.Alpha8))
        {
            input.isBulletLevelUpAttackRangeUp = !input.isBulletLevelUpAttackRangeUp;
            if (input.isBulletLevelUpAttackRangeUp)
            {
                Debug.LogError("射程加长");
            }
        }

        if (Input.GetKeyDown(KeyCode.Alpha9))
        {
            input.isBulletLevelUpRuningNumUp = !input.isBulletLevelUpRuningNumUp;
            if (input.isBulletLevelUpRuningNumUp)
            {
                Debug.LogError("连射数量变多");
            }
        }
    }


    /// <summary>
    /// Alpha1 toggles back bullets and Alpha2 side bullets on the input entity; both flags are then
    /// copied to the matching plane every frame, whether or not a key was pressed.
    /// </summary>
    void UpdatePlaneExtraBullet(GameEntity input)
    {
        if (Input.GetKeyDown(KeyCode.Alpha1))
        {
            input.isBackBullet = !input.isBackBullet;
            if (input.isBackBullet)
            {
                Debug.LogError("开启尾部地雷");
            }
            else
            {
                Debug.LogError("关闭尾部地雷");

            }
        }
        if (Input.GetKeyDown(KeyCode.Alpha2))
        {

            input.isSideBullet = !input.isSideBullet;
            if (input.isSideBullet)
            {
                Debug.LogError("开启侧方飞弹");
            }
            else
            {
                Debug.LogError("关闭侧方飞弹");

            }
        }

        ChangePlanesExtraBullet(input);
    }

    /// <summary>
    /// Copies both flags to each plane whose ID matches the input's ID; other planes are left
    /// alone.
    /// </summary>
    void ChangePlanesExtraBullet(GameEntity input)
    {
        for (int i = 0; i < planes.GetEntities().Length; i++)
        {
            GameEntity plane = planes.GetEntities()[i];
            if (plane.iD.value != input.iD.value)
            {
                continue;
            }
            plane.isBackBullet = input.isBackBullet;
            plane.isSideBullet = input.isSideBullet;
        }
    }

    /// <summary>
    /// Resets all seven level-up flags; every bullet-type key calls it before setting the new type.
    /// </summary>
    void CleanLevelUpComponents(GameEntity input)
    {
        input.isBulletLevelUpAttackSpeedUp = false;
        input.isBulletLevelUpHitRangeDown = false;
        input.isBulletLevelUpHitRangeUp = false;
        input.isBulletLevelUpNumUp = false;
        input.isBulletLevelUpPowerUp = false;
        input.isBulletLevelUpAttackRangeUp = false;
        input.isBulletLevelUpRuningNumUp = false;
    }



    #endregion
    /// <summary>
    /// Returns the first skill entity with the given ID, or null when none matches.
    /// </summary>
    GameEntity GetSkillByid(int id)
    {
        foreach (GameEntity skillEntity in skills.GetEntities())
        {
            if (skillEntity.iD.value == id)
            {
                return skillEntity;
            }
        }
        return null;
    }

}
