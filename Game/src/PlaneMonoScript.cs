/*
 * Ties one plane GameObject to its Entitas entity. Start creates the lock marker and fire effect
 * and starts CorunID, which waits for the entity's ID and then subscribes to context-wide plane
 * groups. Each group fires for every plane, so each handler first compares the entity's ID with
 * selfEntity's and ignores the others. Movement updates copy position and rotation and tilt the
 * inner model. Health updates drive the fire effect, death and revival, and black-cloud damage.
 * Lock updates show a marker when the local player's lock target is this plane. OnDestroy detaches
 * whatever was attached.
 */
using DG.Tweening;
using Entitas;
using static EnumType;
using PathologicalGames;
using System.Collections;
using UnityEngine;
using System.Globalization;


public class PlaneMonoScript : MonoBehaviour
{
    public Transform innerPlane;


    public GameObject goShield;
    public GameObject canvasLockRange;

    private GameObject goLock;
    private GameObject goOnfire;

    /// <summary>
    /// Stays null until CorunID finds an ID on the entity. Every handler reads its ID, so handlers
    /// are only attached after it is set.
    /// </summary>
    private GameEntity selfEntity;
    private GameContext ctx;
    /// <summary>
    /// Searched by GetPlaneByID.
    /// </summary>
    private IGroup<GameEntity> planes;
    private IGroup<GameEntity> movingPlanes;
    private IGroup<GameEntity> planecloudgroup;

    private IGroup<GameEntity> planeScalegroup;
    private IGroup<GameEntity> shieldPlanes;
    private IGroup<GameEntity> planeInBlackCloud;
    private IGroup<GameEntity> planeNohealth;
    private IGroup<GameEntity> planeHealth;
    /// <summary>
    /// A fraction of total health, taken from the first black-cloud trap entry in the loaded
    /// config.
    /// </summary>
    private float blackCloudSubHealthPercent;

    

    /// <summary>
    /// The heading the entity is turning toward. RollPlane compares it with the current rotation to
    /// decide the bank.
    /// </summary>
    private Quaternion nextDirection = Quaternion.identity;

    private float Speed;

    /// <summary>
    /// The bank angle in degrees around the local z axis. It is applied as negative for right turns
    /// and positive for left turns.
    /// </summary>
    private Vector3 innerPlaneRollZ = new Vector3(0, 0, 30);

    private IGroup<GameEntity> planeLaserEffect;
    private IGroup<GameEntity> laserOnPlane;

    private GameObject goLaserHitSrc;
    private GameObject goLaserHit;

    private ParticleSystem[] listPS;

    private IGroup<GameEntity> lockTargets;

    /// <summary>
    /// Group subscriptions are not made here but in CorunID, once the entity has an ID.
    /// </summary>
    void Start()
    {
        StartCoroutine(CorunID());

        goLaserHitSrc = Resources.Load<GameObject>("LazerHit");
        // The lock marker is parented to the plane at scale 1 and kept hidden until UpdateLock
        // decides this plane is the local player's target.
        goLock = Instantiate(Resources.Load<GameObject>("locktarget"));
        goLock.transform.parent = transform;
        goLock.transform.localScale = Vector3.one;
        goLock.transform.localPosition = Vector3.zero;
        goLock.SetActive(false);


        // The fire effect sits 0.5 above the plane's origin and is shown by UpdateHealth when
        // health is low.
        goOnfire = Instantiate(Resources.Load<GameObject>("OnFire"), transform.position, transform.rotation, transform);
        goOnfire.transform.localPosition = new Vector3(0, 0.5f, 0);
        goOnfire.SetActive(false);


        // Gathered after the lock marker and fire effect were deactivated. GetComponentsInChildren
        // skips inactive objects by default, so their particles are not in this list and are not
        // started or stopped with it.
        listPS = GetComponentsInChildren<ParticleSystem>();

        StartCoroutine(CorunPlayPS());


        canvasLockRange.transform.GetChild(0).localScale = new Vector3(1.5f, 1.5f, 1.5f);

    }




    /// <summary>
    /// Starts every particle system collected in Start after half a second.
    /// </summary>
    private IEnumerator CorunPlayPS()
    {
        yield return new WaitForSeconds(0.5f);
        for (int i = 0; i < listPS.Length; i++)
        {
            listPS[i].Play();
        }
    }




    /// <summary>
    /// Each group is only assigned in CorunID, so a plane destroyed before its ID appeared has
    /// nothing attached, and the null checks skip it. Groups are shared by the whole context, so
    /// any handler left attached would keep running for a destroyed object.
    /// </summary>
    private void OnDestroy()
    {
        if (movingPlanes != null)
        {
            movingPlanes.OnEntityUpdated -= OnMove;
        }
        if (planecloudgroup != null)
        {
            planecloudgroup.OnEntityAdded -= PlaneInCloud;
            planecloudgroup.OnEntityRemoved -= PlaneExitCloud;
        }
        if (planeScalegroup != null)
        {
            planeScalegroup.OnEntityUpdated -= UpdateScale;
        }
     
        if (shieldPlanes != null)
        {
            shieldPlanes.OnEntityUpdated -= UpdateShield;
        }
        if (planeInBlackCloud != null)
        {
            planeInBlackCloud.OnEntityAdded -= UpdateBlackCloud;
        }
        if (planeNohealth != null)
        {
            planeNohealth.OnEntityAdded -= AddNoHealth;
            planeNohealth.OnEntityRemoved -= RemoveNoHealth;
        }
        if (planeHealth != null)
        {
            planeHealth.OnEntityUpdated -= UpdateHealth;
        }
        if (planeLaserEffect != null)
        {
            planeLaserEffect.OnEntityAdded -= ShowLaserHitEffect;
            planeLaserEffect.OnEntityRemoved -= HideLaserHitEffect;
        }
        if (laserOnPlane != null)
        {
            laserOnPlane.OnEntityUpdated -= UpdateLaserPos;
        }
        if(lockTargets != null)
        {
            lockTargets.OnEntityUpdated -= UpdateLock;
        }
        if (goLock != null)
        {
            Destroy(goLock);
        }
       
       
    }

    /// <summary>
    /// Skips one frame, then polls every frame until the entity has an ID. Only then does it cache
    /// the entity and attach the handlers.
    /// </summary>
    private IEnumerator CorunID()
    {
        yield return null;
        while (!gameObject.GetEntity().hasID)
        {
            yield return null;
        }
        selfEntity = gameObject.GetEntity();

        ctx = Contexts.sharedInstance.game;
        planes = ctx.GetGroup(GameMatcher.AllOf(GameMatcher.Plane, GameMatcher.ID));
        movingPlanes = ctx.GetGroup(GameMatcher.AllOf(GameMatcher.Plane, GameMatcher.Position, GameMatcher.Speed, GameMatcher.NextDirection, GameMatcher.ID));
        movingPlanes.OnEntityUpdated += OnMove;

        planecloudgroup = ctx.GetGroup(GameMatcher.AllOf(GameMatcher.Plane, GameMatcher.InCloud, GameMatcher.ID));
        planecloudgroup.OnEntityAdded += PlaneInCloud;
        planecloudgroup.OnEntityRemoved += PlaneExitCloud;

        planeScalegroup = ctx.GetGroup(GameMatcher.AllOf(GameMatcher.Plane, GameMatcher.Scale, GameMatcher.ID));
        planeScalegroup.OnEntityUpdated += UpdateScale;

        shieldPlanes = ctx.GetGroup(GameMatcher.AllOf(GameMatcher.Plane, GameMatcher.ID, GameMatcher.SkillType));
        shieldPlanes.OnEntityUpdated += UpdateShield;

        planeInBlackCloud = ctx.GetGroup(GameMatcher.AllOf(GameMatcher.Plane, GameMatcher.InBlackCloud, GameMatcher.ID));
        planeInBlackCloud.OnEntityAdded += UpdateBlackCloud;

        planeNohealth = ctx.GetGroup(GameMatcher.AllOf(GameMatcher.Plane, GameMatcher.NoHealth, GameMatcher.ID));
        planeNohealth.OnEntityAdded += AddNoHealth;
        planeNohealth.OnEntityRemoved += RemoveNoHealth;

        // Parsed with the invariant culture so that a '.' decimal point is read the same on every
        // device locale.
        blackCloudSubHealthPercent = float.Parse(plane.config.LoadedConfigData.configData.trapBlackCloud[0].percent, CultureInfo.InvariantCulture);

        // Only the local player's plane shows the lock-range canvas.
        if (selfEntity.iD.value == GamingData.Instance.LocalID)
        {
            canvasLockRange.SetActive(true);
        }
        else
        {
            canvasLockRange.SetActive(false);
        }

        // After another 0.3 seconds, this plays every particle system that is active at that
        // moment. The health, laser and lock groups below are attached only after this wait, so
        // updates to them during it are not seen.
        yield return new WaitForSeconds(0.3f);
        foreach (var ps in GetComponentsInChildren<ParticleSystem>())
        {
            ps.Play();
        }

        planeHealth = ctx.GetGroup(GameMatcher.AllOf(GameMatcher.Plane, GameMatcher.ID, GameMatcher.CurrentHealth, GameMatcher.TotalHealth));
        planeHealth.OnEntityUpdated += UpdateHealth;

        planeLaserEffect = ctx.GetGroup(GameMatcher.AllOf(GameMatcher.Plane, GameMatcher.ID, GameMatcher.ShowLaserHit));
        planeLaserEffect.OnEntityAdded += ShowLaserHitEffect;
        planeLaserEffect.OnEntityRemoved += HideLaserHitEffect;

        laserOnPlane = ctx.GetGroup(GameMatcher.AllOf(GameMatcher.Plane, GameMatcher.ID, GameMatcher.Position));  //激光位置更新
        laserOnPlane.OnEntityUpdated += UpdateLaserPos;

        lockTargets = ctx.GetGroup(GameMatcher.AllOf(GameMatcher.Plane, GameMatcher.ID, GameMatcher.LockFireTargetID, GameMatcher.CanLockFire));
        
        lockTargets.OnEntityUpdated += UpdateLock;
    }

    /// <summary>
    /// A linear scan over all planes that returns the first one with the given ID, or null if none
    /// matches.
    /// </summary>
    private GameEntity GetPlaneByID(int id)
    {
        foreach (var p in planes.GetEntities())
        {
            if (p.iD.value == id)
            {
                return p;
            }
        }
        return null;
    }

    private void PlaneInCloud(IGroup<GameEntity> group, GameEntity entity, int index, IComponent component)
    {

        if (entity.iD.value != selfEntity.iD.value)
        {
            return;
        }
    }
    /// <summary>
    /// An entity leaves the group when any matched component is removed, including ID itself, so
    /// hasID is checked before the ID is read.
    /// </summary>
    private void PlaneExitCloud(IGroup<GameEntity> group, GameEntity entity, int index, IComponent component)
    {
        if (!selfEntity.hasID || !entity.hasID)
        {
            return;
        }
        if (entity.iD.value != selfEntity.iD.value)
        {
            return;
        }

        if (entity.iD.value == selfEntity.iD.value)
        {

            // Swaps the shader on the first material of the first mesh renderer under the plane.
            selfEntity.gameObject.value.GetComponentsInChildren<MeshRenderer>()[0].materials[0].
                               shader = Shader.Find("Shader Forge/Plane_1");
        }
    }


    /// <summary>
    /// Finds the yaw of the current and target forward vectors on the XZ plane with Atan2(x, z).
    /// DeltaAngle then gives the signed difference in the range -180..180. For example, a turn from
    /// 0° to 10° gives +10. That is above 3, so the target roll is (0, 0, -30). Differences within
    /// ±3° ease the model back to level.
    /// </summary>
    private void RollPlane()
    {
        Quaternion fromRotation = transform.rotation;
        Quaternion toRotation = nextDirection;

        Vector3 fromFwd = (fromRotation * Vector3.forward);
        Vector3 toFwd = (toRotation * Vector3.forward);

        float fromAngle = Mathf.Atan2(fromFwd.x, fromFwd.z) * Mathf.Rad2Deg;
        float toAngle = Mathf.Atan2(toFwd.x, toFwd.z) * Mathf.Rad2Deg;

        float turnAngle = Mathf.DeltaAngle(fromAngle, toAngle);

        Quaternion targetRoll;
        if (turnAngle > 3)
        {
            targetRoll = Quaternion.Euler(-innerPlaneRollZ);
        }
        else if (turnAngle < -3)
        {
            targetRoll = Quaternion.Euler(innerPlaneRollZ);
        }
        else {
            targetRoll = Quaternion.Euler(Vector3.zero); ;
        }

        // One blend a call. It uses FPSManager.lerpValue, so the 0.03 step is scaled by that value
        // and not applied as a fixed amount per call.
        innerPlane.localRotation = Quaternion.Lerp(innerPlane.localRotation, targetRoll, 0.03f * FPSManager.lerpValue);
    }

    /// <summary>
    /// Fires for every update of any moving plane. For this plane, nextDirection is stored before
    /// the rotation is copied so that RollPlane compares the entity's current rotation with its
    /// target.
    /// </summary>
    private void OnMove(IGroup<GameEntity> group, GameEntity entity, int index, IComponent previousComponent, IComponent newComponent)
    {
        if (entity.iD.value == selfEntity.iD.value)
        {
            nextDirection = entity.nextDirection.value;
            transform.rotation = entity.rotation.value; ;

            transform.position = entity.position.value;

            RollPlane();
        }
    }

    /// <summary>
    /// The shield object is shown only while the entity's skill type is shield, and hidden for any
    /// other skill.
    /// </summary>
    private void UpdateShield(IGroup<GameEntity> group, GameEntity entity, int index, IComponent previousComponent, IComponent newComponent)
    {
        if (entity.iD.value != selfEntity.iD.value)
        {
            return;
        }
        if (entity.skillType.value == SkillType.shield)
        {
            if (!goShield.activeSelf)
            {
                goShield.SetActive(true);
            }
        }
        else
        {
            if (goShield.activeSelf)
            {
                goShield.SetActive(false);
            }
        }


    }

    /// <summary>
    /// Runs when the plane enters the InBlackCloud group, so damage is dealt once per entry and not
    /// over time. The damage is the configured fraction of total health. For example, with a
    /// fraction of 0.1 and total health 200, current health 50 becomes 30. From 15 it would go to
    /// -5, which is clamped to 0 and marks the plane as having no health.
    /// </summary>
    private void UpdateBlackCloud(IGroup<GameEntity> group, GameEntity entity, int index, IComponent component)
    {
        if (entity.iD.value != selfEntity.iD.value)
        {
            return;
        }
        if (selfEntity.isInBlackCloud)
        {
            float currentHealth = selfEntity.currentHealth.value;
            currentHealth -= (blackCloudSubHealthPercent * selfEntity.totalHealth.value);
            if (currentHealth <= 0)
            {
                currentHealth = 0;
                selfEntity.ReplaceCurrentHealth(currentHealth);

                // The kill source is recorded only for the local player's own plane.
                if (selfEntity.iD.value == GamingData.Instance.LocalID)
                    GamingData.Instance.killByWhicjEntity = "BlackCloud!";
                selfEntity.isNoHealth = true;
            }
            selfEntity.ReplaceCurrentHealth(currentHealth);
        }


    }

    private void UpdateScale(IGroup<GameEntity> group, GameEntity entity, int index, IComponent previousComponent, IComponent newComponent)
    {
        if (selfEntity.iD.value != entity.iD.value)
        {
            return;
        }
        // The entity's scalar scale is applied equally on all three axes.
        transform.localScale = entity.scale.value * Vector3.one;

    }

    /// <summary>
    /// Reverses AddNoHealth when the plane comes back. The lock-range canvas returns for the local
    /// player and the collected particle systems play again. The hasID checks cover removals caused
    /// by the ID component itself going away.
    /// </summary>
    private void RemoveNoHealth(IGroup<GameEntity> group, GameEntity entity, int index, IComponent component)
    {
        if (!entity.hasID || !selfEntity.hasID)
        {
            return;
        }
        if (entity.iD.value != selfEntity.iD.value)
        {
            return;
        }

        if (selfEntity.iD.value == GamingData.Instance.LocalID)
        {
            if (!canvasLockRange.activeSelf)
            {
                canvasLockRange.SetActive(true);
            }
        }

        for (int i = 0; i < listPS.Length; i++)
        {
            listPS[i].Play();
        }

    }

    /// <summary>
    /// Hides the local player's lock-range canvas, puts out the fire effect and stops the collected
    /// particle systems.
    /// </summary>
    private void AddNoHealth(IGroup<GameEntity> group, GameEntity entity, int index, IComponent component)
    {
        if (entity.iD.value != selfEntity.iD.value)
        {
            return;
        }

        if (selfEntity.iD.value == GamingData.Instance.LocalID)
        {
            if (canvasLockRange.activeSelf)
            {
                canvasLockRange.SetActive(false);
            }
        }

        // The fire shown below 20% health goes out with the plane.
        if ((entity.currentHealth.value / entity.totalHealth.value) < 0.2f)
        {
            if (goOnfire.activeSelf)
            {
                goOnfire.SetActive(false);
            }
        }

        for (int i = 0; i < listPS.Length; i++)
        {
            listPS[i].Stop();
        }
    }


    /// <summary>
    /// The fire effect shows while the health ratio is below 0.2 and the plane is not marked as
    /// having no health. For example, 30/200 = 0.15 shows it, while 40/200 = 0.2 hides it because
    /// the comparison is strict.
    /// </summary>
    private void UpdateHealth(IGroup<GameEntity> group, GameEntity entity, int index, IComponent previousComponent, IComponent newComponent)
    {
        if (selfEntity.iD.value != entity.iD.value)
        {
            return;
        }


        if ((entity.currentHealth.value / entity.totalHealth.value) < 0.2f)
        {
            if (!entity.isNoHealth)
            {
                if (!goOnfire.activeSelf)
                {
                    goOnfire.SetActive(true);
                }
            }

        }
        else
        {
            if (goOnfire.activeSelf)
            {
                goOnfire.SetActive(false);
            }
        }

    }

    /// <summary>
    /// 隐藏激光击中的特效
    /// </summary>
    private void HideLaserHitEffect(IGroup<GameEntity> group, GameEntity entity, int index, IComponent component)
    {
        if (selfEntity == null || !selfEntity.hasID || !entity.hasID)
        {
            return;
        }
        if (selfEntity.iD.value != entity.iD.value)
        {
            return;
        }

        // The reference is kept after despawning. ShowLaserHitEffect treats an inactive instance
        // as gone and spawns a new one.
        if (goLaserHit != null)
        {
            if (goLaserHit.activeSelf)
            {
                PoolManager.Pools["p"].Despawn(goLaserHit.transform);
            }
        }
    }

    /// <summary>
    /// 显示激光击中的特效
    /// </summary>
    private void ShowLaserHitEffect(IGroup<GameEntity> group, GameEntity entity, int index, IComponent component)
    {
        if (selfEntity.iD.value != entity.iD.value)
        {
            return;
        }
        // Spawns from pool "p" at the plane's position when there is no instance yet or the last
        // one is inactive. An active instance is reused.
        if ((goLaserHit == null) || !goLaserHit.activeSelf)
        {
            goLaserHit = PoolManager.Pools["p"].Spawn(
               goLaserHitSrc,
                transform.position,
                Quaternion.identity
            ).gameObject;
        }
    }
    /// <summary>
    /// Fires for position updates of any plane and moves an active hit effect to this plane's
    /// position.
    /// </summary>
    private void UpdateLaserPos(IGroup<GameEntity> group, GameEntity entity, int index, IComponent previousComponent, IComponent newComponent)
    {
        if (selfEntity == null || !selfEntity.hasID)
        {
            return;
        }
        if (selfEntity.iD.value != entity.iD.value)
        {
            return;
        }
        if (goLaserHit != null)
        {
            if (goLaserHit.activeSelf)
            {
                goLaserHit.transform.localPosition = entity.position.value;
            }
        }

    }

    /// <summary>
    /// Every plane's script sees the update, but only the local player's entity matters. The marker
    /// shows on this plane when the local player's lock target ID is this plane's ID and locking is
    /// allowed. Any other target, or locking not allowed, hides it.
    /// </summary>
    private void UpdateLock(IGroup<GameEntity> group, GameEntity entity, int index, IComponent previousComponent, IComponent newComponent)
    {
        if (entity.iD.value == GamingData.Instance.LocalID)
        {
            if (entity.lockFireTargetID.value == gameObject.GetEntity().iD.value)
            {
                if (entity.canLockFire.value)
                {
                    ShowLock();
                }
                else {
                    HideLock();
                }
            }
            else
            {
                HideLock();
            }
        }
    }


    private void ShowLock()
    {

        // Only a hidden marker is restarted, so repeated updates while it shows do not reset the
        // animation. It restarts at scale 1 and shrinks to 0.85 over 2 seconds.
        if (!goLock.activeSelf)
        {
            goLock.SetActive(true);
            goLock.transform.DOKill();
            goLock.transform.localScale = Vector3.one;
            goLock.transform.DOScale(0.85f, 2);
        }

    }

    private void HideLock()
    {

        // The tween is killed and the scale reset so the next ShowLock starts from 1.
        if (goLock.activeSelf)
        {
            goLock.transform.DOKill();
            goLock.transform.localScale = Vector3.one;
            goLock.SetActive(false);
        }
    }

    /// <summary>
    /// In play mode only, draws a blue wire sphere of the lock-fire range around planes that are
    /// not AI and have that range.
    /// </summary>
    void OnDrawGizmos()
    {
        if (!Application.isPlaying)
        {
            return;

        }

        if (gameObject.GetEntity().isAI)
        {
            return;
        }

        if (gameObject.GetEntity().hasLockFireRange)
        {
            float lockFireRange = gameObject.GetEntity().lockFireRange.value;

            Gizmos.color = Color.blue;
            Gizmos.DrawWireSphere(transform.position, lockFireRange);
        }
    }


}
