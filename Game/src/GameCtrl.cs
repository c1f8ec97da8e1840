/*
 * Runs one match of the game on top of an Entitas system tree, and handles starting, ending,
 * reviving and restarting it. Awake builds the system feature, but StartGame is what initializes
 * it. StartGame then creates the player plane, the camera, the AI planes and the traps, and starts
 * two coroutines that scatter health and exp props. Update ticks the systems only while isRuning
 * is true. GameOver picks the end-of-match path from its branch argument, and the cleanup
 * coroutine flags every entity for destruction before it stops the reactive systems and clears the
 * joystick listeners.
 */
using plane.config;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Globalization;

public class GameCtrl : MonoBehaviour
{
    /// <summary>
    /// Static event, invoked at the top of every StartGame call before any entity of the new match
    /// is created.
    /// </summary>
    public static UnityEvent evtGameStart = new UnityEvent();

    private Contexts ctx;
    private Entitas.Systems system;

    /// <summary>
    /// Set in Awake and cleared in OnDestroy; healthprop reads it to check isRuning.
    /// </summary>
    public static GameCtrl instance;
    /// <summary>
    /// Gates Update; becomes true only after the systems are initialized and false during cleanup.
    /// </summary>
    public bool isRuning;
    /// <summary>
    /// The local player's plane entity, which CorunReviveSelf later restores.
    /// </summary>
    private GameEntity selfEntity;

    /// <summary>
    /// Scratch buffers shared by both prop-arranging coroutines, overwritten on every placement
    /// attempt.
    /// </summary>
    private Collider[] propHits;
    private Collider[] trapHits;

    private void Awake()
    {
        instance = this;
        LayerCtrl.Init();

        // StartGame also resets LocalID to 1 through GamingData.Init, so the player's id is 1 in
        // every match.
        GamingData.Instance.LocalID = 1;
        ctx = Contexts.sharedInstance;
        // Only built here; Initialize and ActivateReactiveSystems wait until StartGame.
        system = new Feature("system").Add(new MainSystem(ctx));
    }

    private void OnDestroy()
    {
        system.TearDown();
        instance = null;
    }

    public void StartGame()
    {
        MusicCtrl.instance.PlayList("gameplay");
        evtGameStart.Invoke();

        // Counts game entries across sessions; the analytics event fires only on the very first
        // entry.
        int enter_time = PlayerPrefs.GetInt(PrefsString.ENTER_GAME, 0);
        enter_time++;
        PlayerPrefs.SetInt(PrefsString.ENTER_GAME, enter_time);
        if ( enter_time == 1 )
            GA_Ctrl.GA_EVENT("EnterGame", 1, 1);

        // Seconds since the Unix epoch, truncated to int for PlayerPrefs.
        System.TimeSpan cur_ts = System.DateTime.UtcNow - new System.DateTime(1970, 1, 1, 0, 0, 0, 0);
        PlayerPrefs.SetInt(PrefsString.STARTGAME_TIMESPAN, (int)cur_ts.TotalSeconds);

        GamingData.Instance.Init();

        // Systems are initialized and reactive systems activated before any entity is created.
        // CorunCleanSystem deactivates and clears them, so a restart has to pass through here
        // again.
        system.Initialize();
        system.ActivateReactiveSystems();
        isRuning = true;

        selfEntity = ctx.game.CreateEntity();
        // A random name is only used when none is set, and for the local plane SetEntityComponent
        // later replaces it with the saved NAME pref (default "Plane.io").
        if (GamingData.Instance.LocalName == string.Empty)
        {
            GamingData.Instance.LocalName = LoadedConfigData.RandomName();
        }
        // Local plane at the origin, of the in-use jet type, with level 1, so its starting
        // CurrentExp equals upGrade[0].nextExp.
        SetEntityComponent(selfEntity, GamingData.Instance.LocalID, GamingData.Instance.LocalName, Vector3.zero, EnumType.BulletType.missile, false,
            PlayerPrefs.GetInt(PrefsString.IN_USE_JET), 1);
        GameEntity camera_entity = ctx.game.CreateEntity();
        camera_entity.isCamera = true;
        camera_entity.AddPosition(new Vector3(0, GamingData.Instance.CameraInitY, 0));

        CreateAIPlane();

        // A random horizontal direction: the y part of a unit-sphere point is dropped. The
        // resulting rotation is shared by every trap.
        Vector3 ran_v = UnityEngine.Random.onUnitSphere;
        Vector3 flow_direction = new Vector3(ran_v.x, 0, ran_v.z);
        Quaternion flow_rotation = Quaternion.LookRotation(flow_direction);
        // Every trap is placed at this height.
        float airflow_y = -0.1f;

        for (int i = 0; i < LoadedConfigData.configData.trapAirFlow.Length; i++)
        {
            // Config values are strings, parsed with the invariant culture so that "1.5" reads the
            // same on devices with comma decimal separators.
            Vector3 airflow_pos = new Vector3(float.Parse(LoadedConfigData.configData.trapAirFlow[i].x, CultureInfo.InvariantCulture), airflow_y,
                    float.Parse(LoadedConfigData.configData.trapAirFlow[i].z, CultureInfo.InvariantCulture));
            float airflow_speed = float.Parse(LoadedConfigData.configData.trapAirFlow[i].speed, CultureInfo.InvariantCulture);
            CreateAirFlow(i, flow_rotation, airflow_speed, airflow_pos);
        }

        for (int i = 0; i < LoadedConfigData.configData.trapBlackCloud.Length; i++)
        {
            float hit_precent = float.Parse(LoadedConfigData.configData.trapBlackCloud[i].percent, CultureInfo.InvariantCulture);
            Vector3 cloud_position = new Vector3(float.Parse(LoadedConfigData.configData.trapBlackCloud[i].x, CultureInfo.InvariantCulture), airflow_y,
                    float.Parse(LoadedConfigData.configData.trapBlackCloud[i].z, CultureInfo.InvariantCulture));
            CreateBlackCloud(i, hit_precent, cloud_position, flow_rotation);
        }

        for (int i = 0; i < LoadedConfigData.configData.trapCloud.Length; i++)
        {
            Vector3 cloudposition = new Vector3(float.Parse(LoadedConfigData.configData.trapCloud[i].x, CultureInfo.InvariantCulture), airflow_y,
                    float.Parse(LoadedConfigData.configData.trapCloud[i].z, CultureInfo.InvariantCulture));
            // Plain clouds are all created with id 0, while air flows and black clouds take their
            // loop index.
            CreateCloud(0, cloudposition, flow_rotation);
        }

        // Five health props and ninety exp props, each using the first config row's capacity; the
        // coroutines place at most one per frame.
        StartCoroutine(ArrangeHealthprops(5, float.Parse(LoadedConfigData.configData.healthconfig[0].health, CultureInfo.InvariantCulture)));

        StartCoroutine(ArrangeExpprops(90, float.Parse(LoadedConfigData.configData.expconfig[0].exp, CultureInfo.InvariantCulture)));
    }

    /// <summary>
    /// Dispatches the end-of-match flow. The revive-canvas branch falls back to the reward branch
    /// when no rewarded video is ready.
    /// </summary>
    public void GameOver(EnumType.GameOverBranch branch)
    {
        Debug.LogError(branch);
        switch (branch)
        {
            case EnumType.GameOverBranch.reward:
                StartCoroutine(CorunCleanSystem());
                MainCanvasCtrl.instance.ShowRewardCanvas();
                break;
            case EnumType.GameOverBranch.reviveCanvas:

                if (AdMgr.Instance.IsRewardVideoAdLoaded)
                {
                    MainCanvasCtrl.instance.ShowReviveCanvas();
                }
                else
                {
                    // Recursive call, so the reward path runs, with its cleanup and reward canvas.
                    GameOver(EnumType.GameOverBranch.reward);
                }

                break;
            case EnumType.GameOverBranch.revive:
                StartCoroutine(CorunReviveSelf());
                break;
            case EnumType.GameOverBranch.toMainCanvas:
                // The scene load is started asynchronously, and the main canvas is shown without
                // waiting for it to finish.
                SceneManager.LoadSceneAsync(0);
                MainCanvasCtrl.instance.ShowMaincanvas();
                break;
            case EnumType.GameOverBranch.restart:
                // After 0.3 s it shows the gaming canvas and calls StartGame again, which
                // re-initializes the systems and creates a fresh set of entities.
                StartCoroutine(CorunRestart());
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// After one second it clears the no-health flag and refills current health to the plane's
    /// total health.
    /// </summary>
    private IEnumerator CorunReviveSelf()
    {
        yield return new WaitForSeconds(1);
        MainCanvasCtrl.instance.ShowGamingCanvas();
        selfEntity.isNoHealth = false;
        selfEntity.ReplaceCurrentHealth(selfEntity.totalHealth.value);
    }

    private IEnumerator CorunRestart()
    {
        yield return new WaitForSeconds(0.3f);
        MainCanvasCtrl.instance.ShowGamingCanvas();
        StartGame();
    }

    /// <summary>
    /// Flags every entity first and then waits one frame; isRuning is still true then, so Update
    /// runs Execute and Cleanup once with the flags set before the systems are stopped.
    /// </summary>
    private IEnumerator CorunCleanSystem()
    {
        foreach (var item in ctx.game.GetEntities())
        {
            item.isDestroy = true;
        }
        yield return null;
        isRuning = false;
        system.DeactivateReactiveSystems();
        system.ClearReactiveSystems();
        // Puts each joystick area back to BottomLeft and removes the handlers added for the match;
        // the null checks cover joysticks that are not present.
        ETCJoystick joystick = ETCInput.GetControlJoystick("fire");
        if (joystick != null)
        {
            joystick.joystickArea = ETCJoystick.JoystickArea.BottomLeft;
            joystick.onTouchStart.RemoveAllListeners();
            joystick.onMove.RemoveAllListeners();
            joystick.onMoveEnd.RemoveAllListeners();
        }
        joystick = ETCInput.GetControlJoystick("move");
        if (joystick != null)
        {
            joystick.joystickArea = ETCJoystick.JoystickArea.BottomLeft;
            joystick.onMove.RemoveAllListeners();
            joystick.onMoveEnd.RemoveAllListeners();
        }
    }

    /// <summary>
    /// Execute and then Cleanup, once per frame, only while a match is running.
    /// </summary>
    private void Update()
    {
        if (!isRuning)
        {
            return;
        }
        system.Execute();
        system.Cleanup();
    }

    /// <summary>
    /// Fills a fresh entity with every plane component, then creates its linked input and skill
    /// entities with the same ID. The bullet type is always set to missile, whatever bulletType is
    /// passed.
    /// </summary>
    private void SetEntityComponent(GameEntity plane, int id, string planeName, Vector3 pos, EnumType.BulletType bulletType, bool isAI, int initPlaneType, int level)
    {
        plane.isPlane = true;
        plane.AddID(id);
        plane.AddName(planeName);
        plane.AddRotation(Quaternion.identity);
        plane.AddPosition(pos);
        plane.AddNextDirection(Quaternion.LookRotation(ScreenCount.WorldDirection(EnumType.Way.up)));
        plane.AddBulletType(EnumType.BulletType.missile);
        plane.AddSkillType(EnumType.SkillType.none);
        plane.isInCloud = false;
        plane.AddInputMoveWay(Vector2.zero);
        plane.AddKillNum(0);
        plane.ReplaceKillNum(0);
        plane.AddType(initPlaneType);

        if (isAI)
        {
            // Random.Range with int arguments excludes the max, so AI variants are _1 to _3, e.g.
            // type 2 gives "Jet_2_1" to "Jet_2_3".
            plane.AddPrefab("Jet_" + initPlaneType + "_" + UnityEngine.Random.Range(1, 4));
            plane.isAI = true;
            plane.AddScore(0);
            plane.ReplaceBulletType(EnumType.BulletType.missile);
        }
        else
        {
            if (id == GamingData.Instance.LocalID)
            {
                // The variant depends on the saved reform level of the in-use jet: below 3 gives
                // _1, 3 to 9 gives _2, 10 and up gives _3. For example, jet 4 at level 5 gives
                // "Jet_4_2".
                if (PlayerPrefs.GetInt(PrefsString.REFORM_PLANE_LEVEL + PlayerPrefs.GetInt(PrefsString.IN_USE_JET)) < 3)
                    plane.AddPrefab("Jet_" + PlayerPrefs.GetInt(PrefsString.IN_USE_JET) + "_1");
                else if (PlayerPrefs.GetInt(PrefsString.REFORM_PLANE_LEVEL + PlayerPrefs.GetInt(PrefsString.IN_USE_JET)) < 10)
                    plane.AddPrefab("Jet_" + PlayerPrefs.GetInt(PrefsString.IN_USE_JET) + "_2");
                else
                    plane.AddPrefab("Jet_" + PlayerPrefs.GetInt(PrefsString.IN_USE_JET) + "_3");

            }
            else
            {
                plane.AddPrefab("Jet_" + PlayerPrefs.GetInt(PrefsString.IN_USE_JET) + "_1");
            }

            plane.AddScore(1);
            plane.ReplaceBulletType(EnumType.BulletType.missile);
            plane.ReplaceName(PlayerPrefs.GetString(PrefsString.NAME, "Plane.io"));
        }
        // Eleven upgrade counters, all starting at 0.
        Dictionary<string, int> dic = new Dictionary<string, int>();
        dic.Add("bullet", 0);
        dic.Add("health", 0);
        dic.Add("speed", 0);
        dic.Add("attackPower", 0);
        dic.Add("attackSpeed", 0);
        dic.Add("attackRange", 0);
        dic.Add("recover", 0);
        dic.Add("bulletSpeed", 0);
        dic.Add("crit", 0);
        dic.Add("back", 0);
        dic.Add("side", 0);
        plane.AddHaveUpGrade(dic);
        plane.AddLevel(0);
        plane.AddUpGradePoints(0);
        // initPlaneType indexes initProperty directly, so it must be a valid row.
        plane.AddScale(float.Parse(LoadedConfigData.configData.initProperty[initPlaneType].scale, CultureInfo.InvariantCulture));
        plane.AddCurrentExp(0);
        // NextExp comes from row 0, while CurrentExp is the sum of the first level rows. With rows
        // 100 and 250 and level 2, CurrentExp is 350 while Level stays 0; level must not exceed
        // the upGrade row count.
        plane.AddNextExp(float.Parse(LoadedConfigData.configData.upGrade[0].nextExp, CultureInfo.InvariantCulture));
        float currentexp = 0;
        for (int i = 0; i < level; i++)
        {
            currentexp += float.Parse(LoadedConfigData.configData.upGrade[i].nextExp, CultureInfo.InvariantCulture);
        }
        plane.ReplaceCurrentExp(currentexp);
        // This must come before CreateInputEntity, which reads plane.attackSpeed; that component
        // is not added anywhere in this method.
        LoadedConfigData.PlaneInitProperty(plane, initPlaneType);
        CreateInputEntity(plane);
        CreateSkillEntity(plane);
    }

    /// <summary>
    /// Separate input entity linked to the plane only by the same ID value. Attack speed and bullet
    /// type are copied as they are at creation.
    /// </summary>
    private GameEntity CreateInputEntity(GameEntity plane)
    {
        GameEntity input = ctx.game.CreateEntity();
        input.AddID(plane.iD.value);
        input.isInput = true;
        input.AddLockFireInput(EnumType.LockFireInputState.start);
        input.isAI = plane.isAI;
        input.AddAttackSpeed(plane.attackSpeed.value);
        input.AddAttackSpeedCoolDown(0);
        input.AddRightJoyStickMode(EnumType.RightJoyStickMode.click);
        input.AddRightInputMoveWay(Vector2.zero);
        input.AddCurrentUpGrade(null);
        input.AddBulletType(plane.bulletType.value);
        input.AddLastBulletUpGrade(EnumType.BulletUpGrade.none);
        return input;
    }

    /// <summary>
    /// Skill entity linked to the plane by ID, starting with no skill, zero duration and zero
    /// cooldown.
    /// </summary>
    private void CreateSkillEntity(GameEntity plane)
    {
        GameEntity skill = ctx.game.CreateEntity();
        skill.AddID(plane.iD.value);
        skill.AddSkillType(EnumType.SkillType.none);
        skill.isSkill = true;
        skill.AddSkillLastTime(0);
        skill.AddSkillCoolDown(0);
    }

    /// <summary>
    /// Spawns aiConfig[i].num planes for each config row, all sharing the search range and
    /// low-health threshold from aiBehaviorConfig row 0.
    /// </summary>
    private void CreateAIPlane()
    {
        float search_range = float.Parse(LoadedConfigData.configData.aiBehaviorConfig[0].searchRange, CultureInfo.InvariantCulture);
        float under = float.Parse(LoadedConfigData.configData.aiBehaviorConfig[0].under, CultureInfo.InvariantCulture);
        float change = float.Parse(LoadedConfigData.configData.aiBehaviorConfig[0].change, CultureInfo.InvariantCulture);
        for (int i = 0; i < LoadedConfigData.configData.aiConfig.Length; i++)
        {
            int aiCount = int.Parse(LoadedConfigData.configData.aiConfig[i].num);
            int initPlaneType = int.Parse(LoadedConfigData.configData.aiConfig[i].type);
            for (int j = 0; j < aiCount; j++)
            {
                GameEntity ai = ctx.game.CreateEntity();
                // The y part is zeroed after scaling, so the horizontal distance from the centre
                // is at most MaxOffset - 5.
                Vector3 randomPosition = UnityEngine.Random.onUnitSphere * (ScreenCount.MaxOffset - 5);
                randomPosition.y = 0;
                int level = int.Parse(LoadedConfigData.configData.aiConfig[i].level);
                // IDs are (row+1)*100 + index, so row 0 gives 100, 101…, and row 1 gives 200… They
                // stay clear of the local ID 1.
                SetEntityComponent(ai, (i + 1) * 100 + j, LoadedConfigData.RandomName(), randomPosition, EnumType.BulletType.missile, true, initPlaneType, level);
                ai.AddAIState(EnumType.AIState.none);
                ai.AddAITarget(0);
                ai.AddAISearchRange(search_range);
                ai.AddAIFindHealthUnderHealth(under);
                // A random 1-to-change seconds converted to ticks: with change 3, fps 30 and a
                // roll of 2.0, tick is 60. Current and total start equal.
                int tick = (int)(UnityEngine.Random.Range(1, change) * FPSManager.fps);
                ai.AddAIChangeStateCurrentTick(tick);
                ai.AddAIChangeStateTotalTick(tick);
            }
        }
    }

    /// <summary>
    /// Air flow trap, which also carries the speed value from its config row.
    /// </summary>
    private void CreateAirFlow(int id, Quaternion rotation, float speed, Vector3 position)
    {
        GameEntity airflow = ctx.game.CreateEntity();
        airflow.isAirFlow = true;
        airflow.AddPrefab("airflow");
        airflow.AddID(id);
        airflow.AddRotation(rotation);
        airflow.AddPosition(position);
        airflow.AddSpeed(speed);
    }

    /// <summary>
    /// Black cloud trap, carrying the health damage percent from its config row.
    /// </summary>
    private void CreateBlackCloud(int id, float hitprecent, Vector3 position, Quaternion rotation)
    {
        GameEntity blackcloud = ctx.game.CreateEntity();
        blackcloud.isBlackCloud = true;
        blackcloud.AddPrefab("blackcloud");
        blackcloud.AddID(id);
        blackcloud.AddPosition(position);
        blackcloud.AddRotation(rotation);
        blackcloud.AddHealthDamagePercent(hitprecent);
    }

    private void CreateCloud(int id, Vector3 position, Quaternion rotation)
    {
        GameEntity cloud = ctx.game.CreateEntity();
        cloud.isCloud = true;
        cloud.AddPrefab("cloud");
        cloud.AddID(id);
        cloud.AddPosition(position);
        cloud.AddRotation(rotation);
    }

    /// <summary>
    /// Health pickup, whose capacity is the health amount added on pickup.
    /// </summary>
    private void CreateHealthProp(int id, Vector3 position, Quaternion rotation, float capacity)
    {
        GameEntity healthprop = ctx.game.CreateEntity();
        healthprop.isHealthprop = true;
        healthprop.AddPrefab("healthprop");
        healthprop.AddID(id);
        healthprop.AddPosition(position);
        healthprop.AddRotation(rotation);
        healthprop.Addpropcapacity(capacity);
    }

    /// <summary>
    /// Places upnum health props, one attempt per frame, at random points in the square from
    /// -MaxOffset to MaxOffset. A point is rejected if any health or exp prop, cloud or black cloud
    /// lies within 0.8 of it. A rejected point decrements i, so the loop only ends after upnum
    /// props exist, with ids 0 to upnum-1.
    /// </summary>
    private IEnumerator ArrangeHealthprops(int upnum, float capacity)
    {
        bool caninstance = true;
        float radius = 0.8f;
        for (int i = 0; i < upnum; i++)
        {
            yield return null;
            Vector3 position = new Vector3(UnityEngine.Random.Range(-ScreenCount.MaxOffset, ScreenCount.MaxOffset), 0, UnityEngine.Random.Range(-ScreenCount.MaxOffset, ScreenCount.MaxOffset));
            propHits = Physics.OverlapSphere(position, radius, LayerCtrl.instance.propsMask);
            for (int j = 0; j < propHits.Length; j++)
            {
                if (propHits[j].gameObject.GetEntity().isHealthprop || propHits[j].gameObject.GetEntity().isExpprop)
                {
                    caninstance = false;
                    break;
                }
            }
            trapHits = Physics.OverlapSphere(position, radius, LayerCtrl.instance.trapsMask);
            for (int j = 0; j < trapHits.Length; j++)
            {
                if (trapHits[j].gameObject.GetEntity().isCloud || trapHits[j].gameObject.GetEntity().isBlackCloud)
                {
                    caninstance = false;
                    break;
                }
            }
            if (caninstance)
            {
                CreateHealthProp(i, position, Quaternion.identity, capacity);
            }
            if (!caninstance)
            {
                // Retry the same index on the next frame, and reset the flag for that attempt.
                i--;
                caninstance = true;
            }
        }
    }

    /// <summary>
    /// Exp pickup, whose capacity is the exp amount it carries.
    /// </summary>
    private void CreateExpProp(int id, Vector3 position, Quaternion rotation, float capacity)
    {
        GameEntity exp = ctx.game.CreateEntity();
        exp.isExpprop = true;
        exp.AddPrefab("expprop");
        exp.AddID(id);
        exp.AddPosition(position);
        exp.AddRotation(rotation);
        exp.Addpropcapacity(capacity);
    }

    /// <summary>
    /// Uses the same one-attempt-per-frame placement and retry rule as ArrangeHealthprops, creating
    /// exp props instead.
    /// </summary>
    private IEnumerator ArrangeExpprops(int upnum, float capacity)
    {
        bool caninstance = true;
        float radius = 0.8f;
        for (int i = 0; i < upnum; i++)
        {
            yield return null;
            Vector3 position = new Vector3(UnityEngine.Random.Range(-ScreenCount.MaxOffset, ScreenCount.MaxOffset), 0, UnityEngine.Random.Range(-ScreenCount.MaxOffset, ScreenCount.MaxOffset));
            propHits = Physics.OverlapSphere(position, radius, LayerCtrl.instance.propsMask);
            for (int j = 0; j < propHits.Length; j++)
            {
                if (propHits[j].gameObject.GetEntity().isHealthprop || propHits[j].gameObject.GetEntity().isExpprop)
                {
                    caninstance = false;
                    break;
                }
            }
            trapHits = Physics.OverlapSphere(position, radius, LayerCtrl.instance.trapsMask);
            for (int j = 0; j < trapHits.Length; j++)
            {
                if (trapHits[j].gameObject.GetEntity().isCloud || trapHits[j].gameObject.GetEntity().isBlackCloud)
                {
                    caninstance = false;
                    break;
                }
            }
            if (caninstance)
            {
                CreateExpProp(i, position, Quaternion.identity, capacity);
            }
            if (!caninstance)
            {
                i--;
                caninstance = true;
            }
        }
    }

    /// <summary>
    /// Immediate cleanup: entities are destroyed at once through DestroyAllEntities rather than
    /// flagged and left for one more frame, and the joysticks are reset the same way.
    /// </summary>
    private void CleanSystem()
    {
        isRuning = false;
        system.DeactivateReactiveSystems();
        system.ClearReactiveSystems();
        ctx.game.DestroyAllEntities();
        ETCJoystick joystick = ETCInput.GetControlJoystick("fire");
        if (joystick != null)
        {
            joystick.joystickArea = ETCJoystick.JoystickArea.BottomLeft;
            joystick.onTouchStart.RemoveAllListeners();
            joystick.onMove.RemoveAllListeners();
            joystick.onMoveEnd.RemoveAllListeners();
        }
        joystick = ETCInput.GetControlJoystick("move");
        if (joystick != null)
        {
            joystick.joystickArea = ETCJoystick.JoystickArea.BottomLeft;
            joystick.onMove.RemoveAllListeners();
            joystick.onMoveEnd.RemoveAllListeners();
        }
    }
}
