// Entitas-generated entity API for the Game context, cut down to the members the game calls
// (plus AddGameObject, which the LinkEntity extension needs).
public sealed partial class GameEntity : Entitas.Entity {

    // AddedWeaponParam
    static readonly AddedWeaponParamComponent addedWeaponParamComponent = new AddedWeaponParamComponent();

    public bool isAddedWeaponParam {
        get { return HasComponent(GameComponentsLookup.AddedWeaponParam); }
        set {
            // Comparing with the current state makes a repeated assignment do nothing. Without it,
            // setting true twice would call AddComponent on an index the entity already holds, and
            // setting false on an entity without the flag would remove an absent component.
            // Entitas throws an exception in both cases.
            if (value != isAddedWeaponParam) {
                var index = GameComponentsLookup.AddedWeaponParam;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    // A pooled instance is taken first; when the pool is empty, the single static
                    // instance is used. The component has no fields, so one instance can sit on
                    // any number of entities at once without one entity's state reaching
                    // another's.
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : addedWeaponParamComponent;

                    // Adding the component notifies the context, so groups that match this index
                    // pick the entity up straight away.
                    AddComponent(index, component);
                } else {
                    // Entitas pushes the removed instance onto this index's component pool. That
                    // is how the Pop above can later return either a recycled object or the shared
                    // static one.
                    RemoveComponent(index);
                }
            }
        }
    }

    // AIChangeStateCurrentTick
    public AIChangeStateCurrentTickComponent aIChangeStateCurrentTick { get { return (AIChangeStateCurrentTickComponent)GetComponent(GameComponentsLookup.AIChangeStateCurrentTick); } }

    /// <summary>
    /// CreateComponent returns a waiting pooled instance for this index or else a new one, so the
    /// value is always written over whatever a recycled instance still held. The value is set
    /// before AddComponent so that groups and listeners notified during the add already see the
    /// tick.
    /// </summary>
    public void AddAIChangeStateCurrentTick(int newValue) {
        var index = GameComponentsLookup.AIChangeStateCurrentTick;
        var component = CreateComponent<AIChangeStateCurrentTickComponent>(index);
        component.value = newValue;
        // Entitas throws here if the entity already has this component, so use the Replace method
        // when the entity may already hold it.
        AddComponent(index, component);
    }

    /// <summary>
    /// Unlike the Add method, this works whether or not the component is present. On an absent one
    /// it acts as an add; on a present one it swaps in the new instance, and Entitas returns the
    /// old one to the pool. Example: with 3 stored, ReplaceAIChangeStateCurrentTick(4) leaves 4 on
    /// the entity, and the instance holding 3 becomes available to the next CreateComponent for
    /// this index.
    /// </summary>
    public void ReplaceAIChangeStateCurrentTick(int newValue) {
        var index = GameComponentsLookup.AIChangeStateCurrentTick;
        var component = CreateComponent<AIChangeStateCurrentTickComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    // AIChangeStateTotalTick
    public AIChangeStateTotalTickComponent aIChangeStateTotalTick { get { return (AIChangeStateTotalTickComponent)GetComponent(GameComponentsLookup.AIChangeStateTotalTick); } }

    /// <summary>
    /// The total tick has only an add method here, so each entity gets this value once; a second
    /// call on the same entity throws.
    /// </summary>
    public void AddAIChangeStateTotalTick(int newValue) {
        var index = GameComponentsLookup.AIChangeStateTotalTick;
        var component = CreateComponent<AIChangeStateTotalTickComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    // AI
    static readonly AIComponent aIComponent = new AIComponent();

    /// <summary>
    /// Trace: on an entity without the marker, isAI = true finds an empty pool and adds the static
    /// instance. A second isAI = true is skipped by the guard. Then isAI = false removes the marker
    /// and leaves one instance in the pool, which the next entity setting isAI = true pops,
    /// bringing the pool back to zero.
    /// </summary>
    public bool isAI {
        get { return HasComponent(GameComponentsLookup.AI); }
        set {
            if (value != isAI) {
                var index = GameComponentsLookup.AI;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : aIComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    // AIFindHealthUnderHealth
    public AIFindHealthUnderHealthComponent aIFindHealthUnderHealth { get { return (AIFindHealthUnderHealthComponent)GetComponent(GameComponentsLookup.AIFindHealthUnderHealth); } }

    /// <summary>
    /// The float is stored without any check, so a negative or NaN threshold goes onto the entity
    /// as given. As with every Add method here, adding twice throws.
    /// </summary>
    public void AddAIFindHealthUnderHealth(float newValue) {
        var index = GameComponentsLookup.AIFindHealthUnderHealth;
        var component = CreateComponent<AIFindHealthUnderHealthComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    // AirFlow
    static readonly AirFlowComponent airFlowComponent = new AirFlowComponent();

    /// <summary>
    /// Reading this never throws, unlike the value getters in this class, because HasComponent
    /// simply answers false for an absent index.
    /// </summary>
    public bool isAirFlow {
        get { return HasComponent(GameComponentsLookup.AirFlow); }
        set {
            if (value != isAirFlow) {
                var index = GameComponentsLookup.AirFlow;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : airFlowComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    // AirFlowEntity
    public AirFlowEntityComponent airFlowEntity { get { return (AirFlowEntityComponent)GetComponent(GameComponentsLookup.AirFlowEntity); } }

    /// <summary>
    /// This component has only Replace and Remove methods, so Replace is how it gets set: the first
    /// call adds it, and later calls swap in a fresh component holding the new int.
    /// </summary>
    public void ReplaceAirFlowEntity(int newValue) {
        var index = GameComponentsLookup.AirFlowEntity;
        var component = CreateComponent<AirFlowEntityComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Entitas throws when removing an index the entity lacks. Callers must therefore already know
    /// that ReplaceAirFlowEntity ran on this entity and that nothing has removed the component
    /// since.
    /// </summary>
    public void RemoveAirFlowEntity() {
        RemoveComponent(GameComponentsLookup.AirFlowEntity);
    }

    // AISearchRange
    public AISearchRangeComponent aISearchRange { get { return (AISearchRangeComponent)GetComponent(GameComponentsLookup.AISearchRange); } }

    /// <summary>
    /// The search range is written once per entity, and the float is stored as given, with no check
    /// that it is positive.
    /// </summary>
    public void AddAISearchRange(float newValue) {
        var index = GameComponentsLookup.AISearchRange;
        var component = CreateComponent<AISearchRangeComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    // AIState
    public AIStateComponent aIState { get { return (AIStateComponent)GetComponent(GameComponentsLookup.AIState); } }

    /// <summary>
    /// Sets the first AI state on an entity. Later changes must go through ReplaceAIState, because
    /// a second add throws.
    /// </summary>
    public void AddAIState(EnumType.AIState newValue) {
        var index = GameComponentsLookup.AIState;
        var component = CreateComponent<AIStateComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Each state change builds a new component instead of editing the stored one, so Entitas
    /// raises a replace notification that reactive systems can observe. Assigning aIState.value
    /// directly would change the state without any notification.
    /// </summary>
    public void ReplaceAIState(EnumType.AIState newValue) {
        var index = GameComponentsLookup.AIState;
        var component = CreateComponent<AIStateComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    // AITarget
    public AITargetComponent aITarget { get { return (AITargetComponent)GetComponent(GameComponentsLookup.AITarget); } }

    /// <summary>
    /// The target is stored as a plain int. What that number identifies is decided by the code that
    /// reads it.
    /// </summary>
    public void AddAITarget(int newValue) {
        var index = GameComponentsLookup.AITarget;
        var component = CreateComponent<AITargetComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Calling this on an entity with no target adds one, so the same method serves for the first
    /// assignment and for every retarget.
    /// </summary>
    public void ReplaceAITarget(int newValue) {
        var index = GameComponentsLookup.AITarget;
        var component = CreateComponent<AITargetComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    // AttackPower
    public AttackPowerComponent attackPower { get { return (AttackPowerComponent)GetComponent(GameComponentsLookup.AttackPower); } }

    /// <summary>
    /// Attack power is a float set once at creation; every later change goes through
    /// ReplaceAttackPower.
    /// </summary>
    public void AddAttackPower(float newValue) {
        var index = GameComponentsLookup.AttackPower;
        var component = CreateComponent<AttackPowerComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Example: with 10 stored, ReplaceAttackPower(12.5f) fills a pooled or new instance with 12.5
    /// and swaps it in. The instance holding 10 returns to the pool, and the next CreateComponent
    /// for this index may hand it back, with its old 10 overwritten at the assignment.
    /// </summary>
    public void ReplaceAttackPower(float newValue) {
        var index = GameComponentsLookup.AttackPower;
        var component = CreateComponent<AttackPowerComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    // AttackRange
    public AttackRangeComponent attackRange { get { return (AttackRangeComponent)GetComponent(GameComponentsLookup.AttackRange); } }

    /// <summary>
    /// The range is stored as given; nothing here clamps it or rejects zero or negative values.
    /// </summary>
    public void AddAttackRange(float newValue) {
        var index = GameComponentsLookup.AttackRange;
        var component = CreateComponent<AttackRangeComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Works on entities with or without an attack range; a present value is replaced and its
    /// component recycled.
    /// </summary>
    public void ReplaceAttackRange(float newValue) {
        var index = GameComponentsLookup.AttackRange;
        var component = CreateComponent<AttackRangeComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    // AttackSpeed
    public AttackSpeedComponent attackSpeed { get { return (AttackSpeedComponent)GetComponent(GameComponentsLookup.AttackSpeed); } }

    /// <summary>
    /// Attack speed is an int, unlike the float power and range beside it, so callers pass whole
    /// numbers and any fraction must be dropped before the call.
    /// </summary>
    public void AddAttackSpeed(int newValue) {
        var index = GameComponentsLookup.AttackSpeed;
        var component = CreateComponent<AttackSpeedComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replacing fires a replace notification even when newValue equals the stored speed, because a
    /// different component instance is always passed in.
    /// </summary>
    public void ReplaceAttackSpeed(int newValue) {
        var index = GameComponentsLookup.AttackSpeed;
        var component = CreateComponent<AttackSpeedComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    // AttackSpeedCoolDown
    public AttackSpeedCoolDownComponent attackSpeedCoolDown { get { return (AttackSpeedCoolDownComponent)GetComponent(GameComponentsLookup.AttackSpeedCoolDown); } }

    /// <summary>
    /// The cooldown is a separate int component from the attack speed. The two are independent
    /// here: setting one never touches the other.
    /// </summary>
    public void AddAttackSpeedCoolDown(int newValue) {
        var index = GameComponentsLookup.AttackSpeedCoolDown;
        var component = CreateComponent<AttackSpeedCoolDownComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Every change to the cooldown creates or recycles a component and swaps it in, so changing it
    /// often keeps cycling instances through the pool instead of allocating new ones each time.
    /// </summary>
    public void ReplaceAttackSpeedCoolDown(int newValue) {
        var index = GameComponentsLookup.AttackSpeedCoolDown;
        var component = CreateComponent<AttackSpeedCoolDownComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    // BackBullet
    static readonly BackBulletComponent backBulletComponent = new BackBulletComponent();

    /// <summary>
    /// A presence-only marker, using the same guard and the same pooled-or-shared instance as the
    /// other flags.
    /// </summary>
    public bool isBackBullet {
        get { return HasComponent(GameComponentsLookup.BackBullet); }
        set {
            if (value != isBackBullet) {
                var index = GameComponentsLookup.BackBullet;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : backBulletComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    // BlackCloud
    static readonly BlackCloudComponent blackCloudComponent = new BlackCloudComponent();

    /// <summary>
    /// Setting this to false on an entity that never had the marker does nothing, because the guard
    /// sees no change.
    /// </summary>
    public bool isBlackCloud {
        get { return HasComponent(GameComponentsLookup.BlackCloud); }
        set {
            if (value != isBlackCloud) {
                var index = GameComponentsLookup.BlackCloud;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : blackCloudComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    // BulletBombRange
    public BulletBombRangeComponent bulletBombRange { get { return (BulletBombRangeComponent)GetComponent(GameComponentsLookup.BulletBombRange); } }
    /// <summary>
    /// Check this before reading bulletBombRange. That getter calls GetComponent, which throws for
    /// an absent index instead of returning null.
    /// </summary>
    public bool hasBulletBombRange { get { return HasComponent(GameComponentsLookup.BulletBombRange); } }

    /// <summary>
    /// Only an add method exists for the bomb range, so it is fixed once set. Call it only when
    /// hasBulletBombRange is false, or it throws.
    /// </summary>
    public void AddBulletBombRange(float newValue) {
        var index = GameComponentsLookup.BulletBombRange;
        var component = CreateComponent<BulletBombRangeComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    // Bullet
    static readonly BulletComponent bulletComponent = new BulletComponent();

    /// <summary>
    /// Marker flag; the static bulletComponent is shared across all entities that carry it while
    /// the pool is empty.
    /// </summary>
    public bool isBullet {
        get { return HasComponent(GameComponentsLookup.Bullet); }
        set {
            if (value != isBullet) {
                var index = GameComponentsLookup.Bullet;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : bulletComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    // BulletHitEFX
    static readonly BulletHitEFXComponent bulletHitEFXComponent = new BulletHitEFXComponent();

    /// <summary>
    /// Marker flag with no data; toggling it on and off moves instances between the entity and the
    /// pool.
    /// </summary>
    public bool isBulletHitEFX {
        get { return HasComponent(GameComponentsLookup.BulletHitEFX); }
        set {
            if (value != isBulletHitEFX) {
                var index = GameComponentsLookup.BulletHitEFX;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : bulletHitEFXComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    // BulletLevelUpAttackRangeUp
    static readonly BulletLevelUpAttackRangeUpComponent bulletLevelUpAttackRangeUpComponent = new BulletLevelUpAttackRangeUpComponent();

    /// <summary>
    /// Like every flag here, setting it true on an entity that already has it does nothing.
    /// </summary>
    public bool isBulletLevelUpAttackRangeUp {
        get { return HasComponent(GameComponentsLookup.BulletLevelUpAttackRangeUp); }
        set {
            if (value != isBulletLevelUpAttackRangeUp) {
                var index = GameComponentsLookup.BulletLevelUpAttackRangeUp;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : bulletLevelUpAttackRangeUpComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    // BulletLevelUpAttackSpeedUp
    static readonly BulletLevelUpAttackSpeedUpComponent bulletLevelUpAttackSpeedUpComponent = new BulletLevelUpAttackSpeedUpComponent();

    /// <summary>
    /// Marker flag; the property is the only way this class adds or removes this component.
    /// </summary>
    public bool isBulletLevelUpAttackSpeedUp {
        get { return HasComponent(GameComponentsLookup.BulletLevelUpAttackSpeedUp); }
        set {
            if (value != isBulletLevelUpAttackSpeedUp) {
                var index = GameComponentsLookup.BulletLevelUpAttackSpeedUp;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : bulletLevelUpAttackSpeedUpComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    // BulletLevelUpHitRangeDown
    static readonly BulletLevelUpHitRangeDownComponent bulletLevelUpHitRangeDownComponent = new BulletLevelUpHitRangeDownComponent();

    /// <summary>
    /// Marker flag; removal goes through RemoveComponent only when the guard sees the flag
    /// currently set.
    /// </summary>
    public bool isBulletLevelUpHitRangeDown {
        get { return HasComponent(GameComponentsLookup.BulletLevelUpHitRangeDown); }
        set {
            if (value != isBulletLevelUpHitRangeDown) {
                var index = GameComponentsLookup.BulletLevelUpHitRangeDown;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : bulletLevelUpHitRangeDownComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    // BulletLevelUpHitRangeUp
    static readonly BulletLevelUpHitRangeUpComponent bulletLevelUpHitRangeUpComponent = new BulletLevelUpHitRangeUpComponent();

    /// <summary>
    /// Marker flag; a true read means the component is present, and there is nothing else to read
    /// from it.
    /// </summary>
    public bool isBulletLevelUpHitRangeUp {
        get { return HasComponent(GameComponentsLookup.BulletLevelUpHitRangeUp); }
        set {
            if (value != isBulletLevelUpHitRangeUp) {
                var index = GameComponentsLookup.BulletLevelUpHitRangeUp;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : bulletLevelUpHitRangeUpComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    // BulletLevelUpNumUp
    static readonly BulletLevelUpNumUpComponent bulletLevelUpNumUpComponent = new BulletLevelUpNumUpComponent();

    /// <summary>
    /// Marker flag following the same guard and instance choice as the others.
    /// </summary>
    public bool isBulletLevelUpNumUp {
        get { return HasComponent(GameComponentsLookup.BulletLevelUpNumUp); }
        set {
            if (value != isBulletLevelUpNumUp) {
                var index = GameComponentsLookup.BulletLevelUpNumUp;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : bulletLevelUpNumUpComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    // BulletLevelUpPowerUp
    static readonly BulletLevelUpPowerUpComponent bulletLevelUpPowerUpComponent = new BulletLevelUpPowerUpComponent();

    /// <summary>
    /// Marker flag; because the static instance may already sit on other entities, nothing should
    /// write fields onto the component obtained for it.
    /// </summary>
    public bool isBulletLevelUpPowerUp {
        get { return HasComponent(GameComponentsLookup.BulletLevelUpPowerUp); }
        set {
            if (value != isBulletLevelUpPowerUp) {
                var index = GameComponentsLookup.BulletLevelUpPowerUp;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : bulletLevelUpPowerUpComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    // BulletLevelUpRuningNumUp
    static readonly BulletLevelUpRuningNumUpComponent bulletLevelUpRuningNumUpComponent = new BulletLevelUpRuningNumUpComponent();

    /// <summary>
    /// Marker flag; the name is used as it stands in GameComponentsLookup.
    /// </summary>
    public bool isBulletLevelUpRuningNumUp {
        get { return HasComponent(GameComponentsLookup.BulletLevelUpRuningNumUp); }
        set {
            if (value != isBulletLevelUpRuningNumUp) {
                var index = GameComponentsLookup.BulletLevelUpRuningNumUp;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : bulletLevelUpRuningNumUpComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    // BulletPlane
    public BulletPlaneComponent bulletPlane { get { return (BulletPlaneComponent)GetComponent(GameComponentsLookup.BulletPlane); } }
    /// <summary>
    /// Guards the bulletPlane getter, which throws on an entity without the component.
    /// </summary>
    public bool hasBulletPlane { get { return HasComponent(GameComponentsLookup.BulletPlane); } }

    /// <summary>
    /// Set once per entity. A second add throws, and this component has no replace method in this
    /// class.
    /// </summary>
    public void AddBulletPlane(int newValue) {
        var index = GameComponentsLookup.BulletPlane;
        var component = CreateComponent<BulletPlaneComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    // BulletSpeed
    public BulletSpeedComponent bulletSpeed { get { return (BulletSpeedComponent)GetComponent(GameComponentsLookup.BulletSpeed); } }

    /// <summary>
    /// Bullet speed is a float stored as given; a zero or negative value is not rejected here.
    /// </summary>
    public void AddBulletSpeed(float newValue) {
        var index = GameComponentsLookup.BulletSpeed;
        var component = CreateComponent<BulletSpeedComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Changing the speed after creation goes through this method, which also adds the component if
    /// it is absent.
    /// </summary>
    public void ReplaceBulletSpeed(float newValue) {
        var index = GameComponentsLookup.BulletSpeed;
        var component = CreateComponent<BulletSpeedComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    // BulletType
    public BulletTypeComponent bulletType { get { return (BulletTypeComponent)GetComponent(GameComponentsLookup.BulletType); } }
    /// <summary>
    /// Lets callers branch before reading bulletType, since that getter throws when the component
    /// is absent.
    /// </summary>
    public bool hasBulletType { get { return HasComponent(GameComponentsLookup.BulletType); } }

    /// <summary>
    /// Stores the enum value without validation, so a cast integer outside the enum's named members
    /// is stored as well.
    /// </summary>
    public void AddBulletType(EnumType.BulletType newValue) {
        var index = GameComponentsLookup.BulletType;
        var component = CreateComponent<BulletTypeComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replacing the type always swaps in a new instance, even if the value is unchanged.
    /// </summary>
    public void ReplaceBulletType(EnumType.BulletType newValue) {
        var index = GameComponentsLookup.BulletType;
        var component = CreateComponent<BulletTypeComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    // Camera
    static readonly CameraComponent cameraComponent = new CameraComponent();

    /// <summary>
    /// Marker flag; reading it is always safe, while the value getters in this class throw on
    /// absent components.
    /// </summary>
    public bool isCamera {
        get { return HasComponent(GameComponentsLookup.Camera); }
        set {
            if (value != isCamera) {
                var index = GameComponentsLookup.Camera;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : cameraComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    // CanLockFire
    public CanLockFireComponent canLockFire { get { return (CanLockFireComponent)GetComponent(GameComponentsLookup.CanLockFire); } }
    /// <summary>
    /// With a bool-valued component there are three states: absent, present with false, and present
    /// with true. Callers should test this before reading canLockFire.value.
    /// </summary>
    public bool hasCanLockFire { get { return HasComponent(GameComponentsLookup.CanLockFire); } }

    /// <summary>
    /// Adds the component with an explicit true or false, unlike a marker flag, whose presence
    /// alone carries the meaning.
    /// </summary>
    public void AddCanLockFire(bool newValue) {
        var index = GameComponentsLookup.CanLockFire;
        var component = CreateComponent<CanLockFireComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Switches the stored bool, or adds it if absent; each call swaps in a fresh instance.
    /// </summary>
    public void ReplaceCanLockFire(bool newValue) {
        var index = GameComponentsLookup.CanLockFire;
        var component = CreateComponent<CanLockFireComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    // Cloud
    static readonly CloudComponent cloudComponent = new CloudComponent();

    /// <summary>
    /// Marker flag; the pooled-or-shared choice means a recycled instance and the static one are
    /// interchangeable here.
    /// </summary>
    public bool isCloud {
        get { return HasComponent(GameComponentsLookup.Cloud); }
        set {
            if (value != isCloud) {
                var index = GameComponentsLookup.Cloud;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : cloudComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    // CreateHurt
    public CreateHurtComponent createHurt { get { return (CreateHurtComponent)GetComponent(GameComponentsLookup.CreateHurt); } }
    /// <summary>
    /// Test this before reading createHurt, because that getter throws when the component is
    /// absent.
    /// </summary>
    public bool hasCreateHurt { get { return HasComponent(GameComponentsLookup.CreateHurt); } }

    /// <summary>
    /// The component holds a reference to the given GameObject, so the entity and the scene share
    /// one object. A pooled instance keeps its old reference until an Add or Replace overwrites it.
    /// </summary>
    public void AddCreateHurt(UnityEngine.GameObject newValue) {
        var index = GameComponentsLookup.CreateHurt;
        var component = CreateComponent<CreateHurtComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replacing points the entity at another GameObject. The old component goes back to the pool
    /// still referencing the previous object until it is reused.
    /// </summary>
    public void ReplaceCreateHurt(UnityEngine.GameObject newValue) {
        var index = GameComponentsLookup.CreateHurt;
        var component = CreateComponent<CreateHurtComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    // Crit
    public CritComponent crit { get { return (CritComponent)GetComponent(GameComponentsLookup.Crit); } }

    /// <summary>
    /// Crit is a float stored as given; any range check on it is left to the callers.
    /// </summary>
    public void AddCrit(float newValue) {
        var index = GameComponentsLookup.Crit;
        var component = CreateComponent<CritComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces the crit value; when no crit component exists yet, it adds one instead of throwing.
    /// </summary>
    public void ReplaceCrit(float newValue) {
        var index = GameComponentsLookup.Crit;
        var component = CreateComponent<CritComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    // CurrentExp
    public CurrentExp currentExp { get { return (CurrentExp)GetComponent(GameComponentsLookup.CurrentExp); } }

    /// <summary>
    /// The component type here is CurrentExp itself. The float is stored unchecked, so a negative
    /// amount is accepted.
    /// </summary>
    public void AddCurrentExp(float newValue) {
        var index = GameComponentsLookup.CurrentExp;
        var component = CreateComponent<CurrentExp>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Example: with 40 stored, ReplaceCurrentExp(55) leaves 55 on the entity and sends the
    /// instance holding 40 back to the pool for reuse.
    /// </summary>
    public void ReplaceCurrentExp(float newValue) {
        var index = GameComponentsLookup.CurrentExp;
        var component = CreateComponent<CurrentExp>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    // CurrentHealth
    public CurrentHealthComponent currentHealth { get { return (CurrentHealthComponent)GetComponent(GameComponentsLookup.CurrentHealth); } }
    /// <summary>
    /// Lets callers check for a health component first, since currentHealth throws on an entity
    /// that lacks one.
    /// </summary>
    public bool hasCurrentHealth { get { return HasComponent(GameComponentsLookup.CurrentHealth); } }

    /// <summary>
    /// Sets starting health once per entity; nothing here keeps it within any bound.
    /// </summary>
    public void AddCurrentHealth(float newValue) {
        var index = GameComponentsLookup.CurrentHealth;
        var component = CreateComponent<CurrentHealthComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Each health change swaps in a new component and fires a replace notification, so reactive
    /// systems see every change made through this method.
    /// </summary>
    public void ReplaceCurrentHealth(float newValue) {
        var index = GameComponentsLookup.CurrentHealth;
        var component = CreateComponent<CurrentHealthComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    // CurrentUpGrade
    public CurrentUpGradeComponent currentUpGrade { get { return (CurrentUpGradeComponent)GetComponent(GameComponentsLookup.CurrentUpGrade); } }

    /// <summary>
    /// The string is stored unchecked, so null or an empty string ends up on the entity as given.
    /// </summary>
    public void AddCurrentUpGrade(string newValue) {
        var index = GameComponentsLookup.CurrentUpGrade;
        var component = CreateComponent<CurrentUpGradeComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces the stored string, or adds it if absent. The previous component returns to the
    /// pool, still holding its old string until it is overwritten.
    /// </summary>
    public void ReplaceCurrentUpGrade(string newValue) {
        var index = GameComponentsLookup.CurrentUpGrade;
        var component = CreateComponent<CurrentUpGradeComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }
}
