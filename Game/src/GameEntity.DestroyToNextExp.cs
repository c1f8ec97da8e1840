// Entitas-generated entity API for the Game context, continued from GameEntity.cs: components Destroy to NextExp.
public partial class GameEntity {

    // Destroy
    static readonly DestroyComponent destroyComponent = new DestroyComponent();

    /// <summary>
    /// isDestroy is a flag: the component's presence is the whole meaning, so the getter is a
    /// HasComponent check and the setter adds or removes the component instead of storing a value.
    /// </summary>
    public bool isDestroy {
        get { return HasComponent(GameComponentsLookup.Destroy); }
        set {
            // The guard makes the setter idempotent. Without it, a second true would reach
            // AddComponent for an index the entity already holds, and a false on an unflagged
            // entity would reach RemoveComponent; Entitas throws in both cases.
            if (value != isDestroy) {
                var index = GameComponentsLookup.Destroy;
                if (value) {
                    // The pool for this index fills only as Destroy components are removed or
                    // replaced on some entity. Until then it is empty, and the shared static
                    // instance is used.
                    var componentPool = GetComponentPool(index);
                    // A flag component has no fields, so handing every entity the same
                    // destroyComponent object does no harm: no entity can read another's state
                    // through it.
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : destroyComponent;

                    AddComponent(index, component);
                } else {
                    // RemoveComponent returns the instance to this index's pool, where the next
                    // true on any entity picks it up.
                    RemoveComponent(index);
                }
            }
        }
    }

    // EndPosition
    public bool hasEndPosition { get { return HasComponent(GameComponentsLookup.EndPosition); } }

    /// <summary>
    /// CreateComponent pops a pooled EndPositionComponent or builds a new one. The value must
    /// therefore be written on every call, since a pooled instance still holds its last position.
    /// AddComponent expects EndPosition to be absent, so check hasEndPosition first or call
    /// ReplaceEndPosition.
    /// </summary>
    public void AddEndPosition(UnityEngine.Vector3 newValue) {
        var index = GameComponentsLookup.EndPosition;
        var component = CreateComponent<EndPositionComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replace works whether or not the component is present. For example, an end position of
    /// (0,0,0) replaced with (5,0,2) leaves the entity holding a fresh or pooled instance set to
    /// (5,0,2), and the instance that held (0,0,0) goes back to the pool.
    /// </summary>
    public void ReplaceEndPosition(UnityEngine.Vector3 newValue) {
        var index = GameComponentsLookup.EndPosition;
        var component = CreateComponent<EndPositionComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    // Expprop
    static readonly ExppropComponent exppropComponent = new ExppropComponent();

    /// <summary>
    /// isExpprop follows the same pattern as isDestroy: an equality guard, then a pooled instance
    /// or the shared static one. Only the lookup index differs.
    /// </summary>
    public bool isExpprop {
        get { return HasComponent(GameComponentsLookup.Expprop); }
        set {
            if (value != isExpprop) {
                var index = GameComponentsLookup.Expprop;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : exppropComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    // ExtraSpeed
    public ExtraSpeedComponent extraSpeed { get { return (ExtraSpeedComponent)GetComponent(GameComponentsLookup.ExtraSpeed); } }
    /// <summary>
    /// The extraSpeed getter casts the result of GetComponent, which throws when the component is
    /// absent. Read extraSpeed only after this returns true.
    /// </summary>
    public bool hasExtraSpeed { get { return HasComponent(GameComponentsLookup.ExtraSpeed); } }

    /// <summary>
    /// A second AddExtraSpeed on the same entity throws, so every change after the first must go
    /// through ReplaceExtraSpeed.
    /// </summary>
    public void AddExtraSpeed(int newValue) {
        var index = GameComponentsLookup.ExtraSpeed;
        var component = CreateComponent<ExtraSpeedComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// With ExtraSpeed at 3, ReplaceExtraSpeed(5) leaves value 5 on a different instance. The
    /// instance holding 3 is pooled rather than edited, so a reference to it taken earlier no
    /// longer reflects the entity.
    /// </summary>
    public void ReplaceExtraSpeed(int newValue) {
        var index = GameComponentsLookup.ExtraSpeed;
        var component = CreateComponent<ExtraSpeedComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// RemoveComponent throws when ExtraSpeed is missing; pair this with hasExtraSpeed if the
    /// entity may not carry one.
    /// </summary>
    public void RemoveExtraSpeed() {
        RemoveComponent(GameComponentsLookup.ExtraSpeed);
    }

    // FirePress
    public FirePressComponent firePress { get { return (FirePressComponent)GetComponent(GameComponentsLookup.FirePress); } }
    public bool hasFirePress { get { return HasComponent(GameComponentsLookup.FirePress); } }

    /// <summary>
    /// The ButtonState enum value is stored as given. Add is only for an entity without FirePress;
    /// use Replace afterwards.
    /// </summary>
    public void AddFirePress(EnumType.ButtonState newValue) {
        var index = GameComponentsLookup.FirePress;
        var component = CreateComponent<FirePressComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Nothing here compares the old and new ButtonState. Replacing Down with Down still swaps
    /// instances through ReplaceComponent.
    /// </summary>
    public void ReplaceFirePress(EnumType.ButtonState newValue) {
        var index = GameComponentsLookup.FirePress;
        var component = CreateComponent<FirePressComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    // FlashDistance
    public FlashDistanceComponent flashDistance { get { return (FlashDistanceComponent)GetComponent(GameComponentsLookup.FlashDistance); } }
    public bool hasFlashDistance { get { return HasComponent(GameComponentsLookup.FlashDistance); } }

    /// <summary>
    /// The float is stored unchecked, so zero or a negative distance is kept as-is.
    /// </summary>
    public void AddFlashDistance(float newValue) {
        var index = GameComponentsLookup.FlashDistance;
        var component = CreateComponent<FlashDistanceComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replace adds FlashDistance if it is absent, so it can stand in for Add when the caller does
    /// not know which case applies.
    /// </summary>
    public void ReplaceFlashDistance(float newValue) {
        var index = GameComponentsLookup.FlashDistance;
        var component = CreateComponent<FlashDistanceComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// RemoveFlashDistance throws when FlashDistance is absent; test hasFlashDistance first.
    /// </summary>
    public void RemoveFlashDistance() {
        RemoveComponent(GameComponentsLookup.FlashDistance);
    }

    // GameObject
    public GameObjectComponent gameObject { get { return (GameObjectComponent)GetComponent(GameComponentsLookup.GameObject); } }
    /// <summary>
    /// LinkEntity in EntityLinkExtensions tests this to choose between AddGameObject and a replace,
    /// so each entity points at one object at a time.
    /// </summary>
    public bool hasGameObject { get { return HasComponent(GameComponentsLookup.GameObject); } }

    /// <summary>
    /// Only Add is declared for GameObject here. LinkEntity swaps the object by passing a newly
    /// constructed GameObjectComponent straight to ReplaceComponent, so that path bypasses the
    /// component pool that CreateComponent uses.
    /// </summary>
    public void AddGameObject(UnityEngine.GameObject newValue) {
        var index = GameComponentsLookup.GameObject;
        var component = CreateComponent<GameObjectComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    // HaveUpGrade
    public HaveUpGradeComponent haveUpGrade { get { return (HaveUpGradeComponent)GetComponent(GameComponentsLookup.HaveUpGrade); } }

    /// <summary>
    /// Dictionary is a reference type, so the component keeps the caller's dictionary itself. Later
    /// edits to that dictionary change what the component holds without going through
    /// ReplaceComponent.
    /// </summary>
    public void AddHaveUpGrade(System.Collections.Generic.Dictionary<string, int> newValue) {
        var index = GameComponentsLookup.HaveUpGrade;
        var component = CreateComponent<HaveUpGradeComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Passing the same dictionary object again still counts as a replacement and pools the
    /// previous component instance.
    /// </summary>
    public void ReplaceHaveUpGrade(System.Collections.Generic.Dictionary<string, int> newValue) {
        var index = GameComponentsLookup.HaveUpGrade;
        var component = CreateComponent<HaveUpGradeComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    // HealthDamagePercent
    public void AddHealthDamagePercent(float newValue) {
        // Only Add is declared for HealthDamagePercent, so calling it a second time on one entity
        // throws until the component is removed through the base entity API.
        var index = GameComponentsLookup.HealthDamagePercent;
        var component = CreateComponent<HealthDamagePercent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    // Healthprop
    static readonly HealthpropComponent healthpropComponent = new HealthpropComponent();

    /// <summary>
    /// isHealthprop uses the same guarded flag pattern as isDestroy, with its own shared instance.
    /// </summary>
    public bool isHealthprop {
        get { return HasComponent(GameComponentsLookup.Healthprop); }
        set {
            if (value != isHealthprop) {
                var index = GameComponentsLookup.Healthprop;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : healthpropComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    // HealthRecover
    public HealthRecoverComponent healthRecover { get { return (HealthRecoverComponent)GetComponent(GameComponentsLookup.HealthRecover); } }

    /// <summary>
    /// There is no hasHealthRecover here, and the healthRecover getter throws when the component is
    /// absent. Check HasComponent(GameComponentsLookup.HealthRecover) before reading it.
    /// </summary>
    public void AddHealthRecover(float newValue) {
        var index = GameComponentsLookup.HealthRecover;
        var component = CreateComponent<HealthRecoverComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replace accepts any float, including zero and negative values. No clamping happens here.
    /// </summary>
    public void ReplaceHealthRecover(float newValue) {
        var index = GameComponentsLookup.HealthRecover;
        var component = CreateComponent<HealthRecoverComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    // HurtCollider
    static readonly HurtColliderComponent hurtColliderComponent = new HurtColliderComponent();

    /// <summary>
    /// isHurtCollider toggles the flag through the same guard-and-pool steps as isDestroy.
    /// </summary>
    public bool isHurtCollider {
        get { return HasComponent(GameComponentsLookup.HurtCollider); }
        set {
            if (value != isHurtCollider) {
                var index = GameComponentsLookup.HurtCollider;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : hurtColliderComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    // Hurt
    static readonly HurtComponent hurtComponent = new HurtComponent();

    /// <summary>
    /// isHurt is another guarded flag. Setting it true on an entity already marked does nothing,
    /// because the guard skips the add.
    /// </summary>
    public bool isHurt {
        get { return HasComponent(GameComponentsLookup.Hurt); }
        set {
            if (value != isHurt) {
                var index = GameComponentsLookup.Hurt;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : hurtComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    // HurtPosition
    public HurtPosition hurtPosition { get { return (HurtPosition)GetComponent(GameComponentsLookup.HurtPosition); } }
    public bool hasHurtPosition { get { return HasComponent(GameComponentsLookup.HurtPosition); } }

    /// <summary>
    /// Vector3 is a struct, so the component stores its own copy of the position. Moving the object
    /// that supplied it later leaves this value unchanged.
    /// </summary>
    public void AddHurtPosition(UnityEngine.Vector3 newValue) {
        var index = GameComponentsLookup.HurtPosition;
        var component = CreateComponent<HurtPosition>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replace also works as the first assignment, because ReplaceComponent adds HurtPosition when
    /// it is missing.
    /// </summary>
    public void ReplaceHurtPosition(UnityEngine.Vector3 newValue) {
        var index = GameComponentsLookup.HurtPosition;
        var component = CreateComponent<HurtPosition>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    // HurtSource
    public HurtSourceComponent hurtSource { get { return (HurtSourceComponent)GetComponent(GameComponentsLookup.HurtSource); } }

    /// <summary>
    /// The int is stored as given. Only Add exists, and there is no hasHurtSource, so test
    /// HasComponent(GameComponentsLookup.HurtSource) before adding again or reading hurtSource.
    /// </summary>
    public void AddHurtSource(int newValue) {
        var index = GameComponentsLookup.HurtSource;
        var component = CreateComponent<HurtSourceComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    // HurtTarget
    public HurtTargetComponent hurtTarget { get { return (HurtTargetComponent)GetComponent(GameComponentsLookup.HurtTarget); } }

    /// <summary>
    /// HurtTarget follows HurtSource exactly: one int, Add only, and a getter that throws when the
    /// component is absent.
    /// </summary>
    public void AddHurtTarget(int newValue) {
        var index = GameComponentsLookup.HurtTarget;
        var component = CreateComponent<HurtTargetComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    // HurtValue
    public HurtValueComponent hurtValue { get { return (HurtValueComponent)GetComponent(GameComponentsLookup.HurtValue); } }

    /// <summary>
    /// The float is stored without range checks, and a second AddHurtValue on the same entity
    /// throws.
    /// </summary>
    public void AddHurtValue(float newValue) {
        var index = GameComponentsLookup.HurtValue;
        var component = CreateComponent<HurtValueComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    // ID
    public IDComponent iD { get { return (IDComponent)GetComponent(GameComponentsLookup.ID); } }
    /// <summary>
    /// Use hasID before reading iD, since GetComponent throws when the ID component is missing.
    /// </summary>
    public bool hasID { get { return HasComponent(GameComponentsLookup.ID); } }

    /// <summary>
    /// Only Add exists, so an entity gets its ID once. Calling AddID again throws rather than
    /// overwriting the old number.
    /// </summary>
    public void AddID(int newValue) {
        var index = GameComponentsLookup.ID;
        var component = CreateComponent<IDComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    // InAirFlow
    static readonly InAirFlowComponent inAirFlowComponent = new InAirFlowComponent();

    /// <summary>
    /// isInAirFlow is a guarded flag like isDestroy. Toggling true, false, true adds, pools and
    /// then pops the same instance back.
    /// </summary>
    public bool isInAirFlow {
        get { return HasComponent(GameComponentsLookup.InAirFlow); }
        set {
            if (value != isInAirFlow) {
                var index = GameComponentsLookup.InAirFlow;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : inAirFlowComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    // InBlackCloud
    static readonly InBlackCloudComponent inBlackCloudComponent = new InBlackCloudComponent();

    /// <summary>
    /// isInBlackCloud repeats the flag pattern with its own index and shared instance.
    /// </summary>
    public bool isInBlackCloud {
        get { return HasComponent(GameComponentsLookup.InBlackCloud); }
        set {
            if (value != isInBlackCloud) {
                var index = GameComponentsLookup.InBlackCloud;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : inBlackCloudComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    // InCloud
    static readonly InCloudComponent inCloudComponent = new InCloudComponent();

    /// <summary>
    /// isInCloud is a separate flag from isInBlackCloud, so an entity can hold both at once;
    /// nothing here makes them exclusive.
    /// </summary>
    public bool isInCloud {
        get { return HasComponent(GameComponentsLookup.InCloud); }
        set {
            if (value != isInCloud) {
                var index = GameComponentsLookup.InCloud;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : inCloudComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    // Index
    public IndexComponent index { get { return (IndexComponent)GetComponent(GameComponentsLookup.Index); } }

    /// <summary>
    /// Inside each method of this class, the local named index shadows the entity's index property.
    /// Here, index means the GameComponentsLookup slot, not the IndexComponent.
    /// </summary>
    public void AddIndex(int newValue) {
        var index = GameComponentsLookup.Index;
        var component = CreateComponent<IndexComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    // InitPos
    public InitPosComponent initPos { get { return (InitPosComponent)GetComponent(GameComponentsLookup.InitPos); } }

    /// <summary>
    /// InitPos has only Add, so the stored position is set once per entity. Adding it a second time
    /// throws.
    /// </summary>
    public void AddInitPos(UnityEngine.Vector3 newValue) {
        var index = GameComponentsLookup.InitPos;
        var component = CreateComponent<InitPosComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    // InitRotation
    public InitRotationComponent initRotation { get { return (InitRotationComponent)GetComponent(GameComponentsLookup.InitRotation); } }

    /// <summary>
    /// The quaternion is stored exactly as passed, with no normalization applied here.
    /// </summary>
    public void AddInitRotation(UnityEngine.Quaternion newValue) {
        var index = GameComponentsLookup.InitRotation;
        var component = CreateComponent<InitRotationComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    // InPool
    static readonly InPoolComponent inPoolComponent = new InPoolComponent();

    /// <summary>
    /// isInPool toggles its marker with the same guard, pool and shared-instance steps as
    /// isDestroy.
    /// </summary>
    public bool isInPool {
        get { return HasComponent(GameComponentsLookup.InPool); }
        set {
            if (value != isInPool) {
                var index = GameComponentsLookup.InPool;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : inPoolComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    // Input
    static readonly InputComponent inputComponent = new InputComponent();

    /// <summary>
    /// isInput is another guarded flag. Setting false on an entity without it skips
    /// RemoveComponent, which would otherwise throw.
    /// </summary>
    public bool isInput {
        get { return HasComponent(GameComponentsLookup.Input); }
        set {
            if (value != isInput) {
                var index = GameComponentsLookup.Input;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : inputComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    // InputMovePress
    public InputMovePressComponent inputMovePress { get { return (InputMovePressComponent)GetComponent(GameComponentsLookup.InputMovePress); } }

    /// <summary>
    /// Add is for the first ButtonState on an entity; later changes use ReplaceInputMovePress.
    /// </summary>
    public void AddInputMovePress(EnumType.ButtonState newValue) {
        var index = GameComponentsLookup.InputMovePress;
        var component = CreateComponent<InputMovePressComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Each call swaps in a new or pooled instance even when the ButtonState has not changed.
    /// </summary>
    public void ReplaceInputMovePress(EnumType.ButtonState newValue) {
        var index = GameComponentsLookup.InputMovePress;
        var component = CreateComponent<InputMovePressComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    // InputMoveWay
    public InputMoveWayComponent inputMoveWay { get { return (InputMoveWayComponent)GetComponent(GameComponentsLookup.InputMoveWay); } }

    /// <summary>
    /// The Vector2 is stored without normalizing or clamping, so an input of (3,4) keeps its
    /// magnitude of 5.
    /// </summary>
    public void AddInputMoveWay(UnityEngine.Vector2 newValue) {
        var index = GameComponentsLookup.InputMoveWay;
        var component = CreateComponent<InputMoveWayComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// ReplaceComponent adds InputMoveWay when it is missing, so this works for both the first and
    /// later values.
    /// </summary>
    public void ReplaceInputMoveWay(UnityEngine.Vector2 newValue) {
        var index = GameComponentsLookup.InputMoveWay;
        var component = CreateComponent<InputMoveWayComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    // KillNum
    public KillNumComponent killNum { get { return (KillNumComponent)GetComponent(GameComponentsLookup.KillNum); } }

    /// <summary>
    /// KillNum has no has accessor here, so AddKillNum must run before any read of killNum, and
    /// only once per entity.
    /// </summary>
    public void AddKillNum(int newValue) {
        var index = GameComponentsLookup.KillNum;
        var component = CreateComponent<KillNumComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replace takes the new total, not an increment. Going from 2 kills to 3 means reading
    /// killNum.value and calling ReplaceKillNum(3).
    /// </summary>
    public void ReplaceKillNum(int newValue) {
        var index = GameComponentsLookup.KillNum;
        var component = CreateComponent<KillNumComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    // LastBulletUpGrade
    public LastBulletUpGradeComponent lastBulletUpGrade { get { return (LastBulletUpGradeComponent)GetComponent(GameComponentsLookup.LastBulletUpGrade); } }

    /// <summary>
    /// The BulletUpGrade enum value is stored as given; a second Add on the same entity throws.
    /// </summary>
    public void AddLastBulletUpGrade(EnumType.BulletUpGrade newValue) {
        var index = GameComponentsLookup.LastBulletUpGrade;
        var component = CreateComponent<LastBulletUpGradeComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replace adds LastBulletUpGrade when it is missing, so it also covers the first upgrade.
    /// </summary>
    public void ReplaceLastBulletUpGrade(EnumType.BulletUpGrade newValue) {
        var index = GameComponentsLookup.LastBulletUpGrade;
        var component = CreateComponent<LastBulletUpGradeComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    // Level
    public LevelComponent level { get { return (LevelComponent)GetComponent(GameComponentsLookup.Level); } }
    /// <summary>
    /// hasLevel guards the level getter, which throws when Level is absent.
    /// </summary>
    public bool hasLevel { get { return HasComponent(GameComponentsLookup.Level); } }

    /// <summary>
    /// The int level is stored unchecked, so zero and negative values are kept as-is.
    /// </summary>
    public void AddLevel(int newValue) {
        var index = GameComponentsLookup.Level;
        var component = CreateComponent<LevelComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// With Level at 1, ReplaceLevel(2) leaves a different instance holding 2 and pools the old
    /// one.
    /// </summary>
    public void ReplaceLevel(int newValue) {
        var index = GameComponentsLookup.Level;
        var component = CreateComponent<LevelComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    // LockFireInput
    public LockFireInputComponent lockFireInput { get { return (LockFireInputComponent)GetComponent(GameComponentsLookup.LockFireInput); } }
    /// <summary>
    /// Check hasLockFireInput before reading lockFireInput or before choosing Add over Replace.
    /// </summary>
    public bool hasLockFireInput { get { return HasComponent(GameComponentsLookup.LockFireInput); } }

    /// <summary>
    /// Add throws if the entity already has a LockFireInputState; Replace covers both cases.
    /// </summary>
    public void AddLockFireInput(EnumType.LockFireInputState newValue) {
        var index = GameComponentsLookup.LockFireInput;
        var component = CreateComponent<LockFireInputComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceLockFireInput(EnumType.LockFireInputState newValue) {
        var index = GameComponentsLookup.LockFireInput;
        var component = CreateComponent<LockFireInputComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    // LockFireRange
    public LockFireRangeComponent lockFireRange { get { return (LockFireRangeComponent)GetComponent(GameComponentsLookup.LockFireRange); } }
    /// <summary>
    /// hasLockFireRange guards the lockFireRange getter against the exception that GetComponent
    /// raises for an absent component.
    /// </summary>
    public bool hasLockFireRange { get { return HasComponent(GameComponentsLookup.LockFireRange); } }

    /// <summary>
    /// Only Add is declared for LockFireRange, so its float is set once per entity.
    /// </summary>
    public void AddLockFireRange(float newValue) {
        var index = GameComponentsLookup.LockFireRange;
        var component = CreateComponent<LockFireRangeComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    // LockFireTargetID
    public LockFireTargetIDComponent lockFireTargetID { get { return (LockFireTargetIDComponent)GetComponent(GameComponentsLookup.LockFireTargetID); } }
    /// <summary>
    /// hasLockFireTargetID tells whether a target id was ever added; the id's own meaning is not
    /// checked here.
    /// </summary>
    public bool hasLockFireTargetID { get { return HasComponent(GameComponentsLookup.LockFireTargetID); } }

    public void AddLockFireTargetID(int newValue) {
        var index = GameComponentsLookup.LockFireTargetID;
        var component = CreateComponent<LockFireTargetIDComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// The id is stored as given. Replace adds the component if it is missing and pools the
    /// previous instance otherwise.
    /// </summary>
    public void ReplaceLockFireTargetID(int newValue) {
        var index = GameComponentsLookup.LockFireTargetID;
        var component = CreateComponent<LockFireTargetIDComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    // LockFireTargetPos
    public LockFireTargetPosComponent lockFireTargetPos { get { return (LockFireTargetPosComponent)GetComponent(GameComponentsLookup.LockFireTargetPos); } }
    /// <summary>
    /// Check hasLockFireTargetPos before reading lockFireTargetPos, since the getter throws when
    /// the component is absent.
    /// </summary>
    public bool hasLockFireTargetPos { get { return HasComponent(GameComponentsLookup.LockFireTargetPos); } }

    public void AddLockFireTargetPos(UnityEngine.Vector3 newValue) {
        var index = GameComponentsLookup.LockFireTargetPos;
        var component = CreateComponent<LockFireTargetPosComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// The Vector3 is copied into the component, so later changes to the source position need
    /// another replace.
    /// </summary>
    public void ReplaceLockFireTargetPos(UnityEngine.Vector3 newValue) {
        var index = GameComponentsLookup.LockFireTargetPos;
        var component = CreateComponent<LockFireTargetPosComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    // Name
    public NameComponent name { get { return (NameComponent)GetComponent(GameComponentsLookup.Name); } }

    /// <summary>
    /// The string is stored as given, and null is accepted here without a check. The entity's name
    /// property returns the NameComponent, not the string.
    /// </summary>
    public void AddName(string newValue) {
        var index = GameComponentsLookup.Name;
        var component = CreateComponent<NameComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// There is no hasName here. Replace adds NameComponent when it is absent, so it is the safe
    /// call when it is unclear whether a name was set.
    /// </summary>
    public void ReplaceName(string newValue) {
        var index = GameComponentsLookup.Name;
        var component = CreateComponent<NameComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    // NextDirection
    public NextDirectionComponent nextDirection { get { return (NextDirectionComponent)GetComponent(GameComponentsLookup.NextDirection); } }
    /// <summary>
    /// hasNextDirection guards the nextDirection getter, which throws when NextDirection is
    /// missing.
    /// </summary>
    public bool hasNextDirection { get { return HasComponent(GameComponentsLookup.NextDirection); } }

    /// <summary>
    /// The quaternion is stored exactly as passed; a second Add on the same entity throws.
    /// </summary>
    public void AddNextDirection(UnityEngine.Quaternion newValue) {
        var index = GameComponentsLookup.NextDirection;
        var component = CreateComponent<NextDirectionComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replace swaps in a fresh or pooled instance and returns the previous one to the pool.
    /// </summary>
    public void ReplaceNextDirection(UnityEngine.Quaternion newValue) {
        var index = GameComponentsLookup.NextDirection;
        var component = CreateComponent<NextDirectionComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    // NextExp
    public NextExpComponent nextExp { get { return (NextExpComponent)GetComponent(GameComponentsLookup.NextExp); } }

    /// <summary>
    /// NextExp has no has accessor here, so AddNextExp must run once before nextExp is read.
    /// </summary>
    public void AddNextExp(float newValue) {
        var index = GameComponentsLookup.NextExp;
        var component = CreateComponent<NextExpComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// The float is stored without checks. For example, ReplaceNextExp(150f) leaves value 150 on a
    /// new or pooled instance.
    /// </summary>
    public void ReplaceNextExp(float newValue) {
        var index = GameComponentsLookup.NextExp;
        var component = CreateComponent<NextExpComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }
}
