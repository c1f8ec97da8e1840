// Entitas-generated entity API for the Game context, continued from GameEntity.cs: components NextPosition to Width.
public partial class GameEntity {

    // NextPosition
    public NextPositionComponent nextPosition { get { return (NextPositionComponent)GetComponent(GameComponentsLookup.NextPosition); } }

    /// <summary>
    /// Attaches NextPosition carrying newValue. The index from GameComponentsLookup chooses both
    /// the pool CreateComponent draws from and the slot AddComponent fills, so both calls must use
    /// the same index. Entitas's AddComponent throws if the entity already has this component, so
    /// repeated writes go through ReplaceNextPosition.
    /// </summary>
    public void AddNextPosition(UnityEngine.Vector3 newValue) {
        var index = GameComponentsLookup.NextPosition;
        // CreateComponent may return a pooled instance that still holds an earlier value, which is
        // why value is assigned on every call instead of relying on a fresh object.
        var component = CreateComponent<NextPositionComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Also works when NextPosition is absent, in which case it acts as an add. When present, a
    /// newly created instance takes the slot instead of the attached one being edited, so code
    /// holding the old component object does not see newValue.
    /// </summary>
    public void ReplaceNextPosition(UnityEngine.Vector3 newValue) {
        var index = GameComponentsLookup.NextPosition;
        var component = CreateComponent<NextPositionComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    // NoHealth
    static readonly NoHealthComponent noHealthComponent = new NoHealthComponent();

    /// <summary>
    /// Flag property with no data. Reading it is a HasComponent test, and writing it attaches or
    /// detaches the marker component instead of storing a bool.
    /// </summary>
    public bool isNoHealth {
        get { return HasComponent(GameComponentsLookup.NoHealth); }
        set {
            // The early comparison makes the setter idempotent. Setting true on an entity that
            // already has NoHealth skips AddComponent, which would otherwise throw. Setting false
            // on an entity without it skips RemoveComponent.
            if (value != isNoHealth) {
                var index = GameComponentsLookup.NoHealth;
                if (value) {
                    // Prefers an instance waiting in this index's pool: with two pooled instances,
                    // one is popped and one stays. With an empty pool, the static
                    // noHealthComponent is attached instead, so that single object can sit on many
                    // entities at the same time.
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : noHealthComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    // Plane
    static readonly PlaneComponent planeComponent = new PlaneComponent();

    /// <summary>
    /// Follows the same add-or-remove pattern as isNoHealth. planeComponent is the fallback shared
    /// by every entity that got the flag while the pool was empty.
    /// </summary>
    public bool isPlane {
        get { return HasComponent(GameComponentsLookup.Plane); }
        set {
            if (value != isPlane) {
                var index = GameComponentsLookup.Plane;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : planeComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    // Position
    public PositionComponent position { get { return (PositionComponent)GetComponent(GameComponentsLookup.Position); } }
    /// <summary>
    /// Lets callers test before reading position, whose getter casts GetComponent's result and so
    /// needs the component to be attached.
    /// </summary>
    public bool hasPosition { get { return HasComponent(GameComponentsLookup.Position); } }

    /// <summary>
    /// Use once per entity. Later moves go through ReplacePosition, since a second AddPosition on
    /// the same entity hits AddComponent's already-present check.
    /// </summary>
    public void AddPosition(UnityEngine.Vector3 newValue) {
        var index = GameComponentsLookup.Position;
        var component = CreateComponent<PositionComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Writes newValue into a new or pooled instance and swaps it in, so the change happens through
    /// ReplaceComponent rather than by mutating the component read from position.
    /// </summary>
    public void ReplacePosition(UnityEngine.Vector3 newValue) {
        var index = GameComponentsLookup.Position;
        var component = CreateComponent<PositionComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    // Prefab
    public PrefabComponent prefab { get { return (PrefabComponent)GetComponent(GameComponentsLookup.Prefab); } }

    /// <summary>
    /// Stores the string as given, with no check for null or empty. Only an Add is offered for
    /// Prefab in this file, so a second call on the same entity fails in AddComponent.
    /// </summary>
    public void AddPrefab(string newValue) {
        var index = GameComponentsLookup.Prefab;
        var component = CreateComponent<PrefabComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    // propcapacity
    public propcapacityComponent propcapacity { get { return (propcapacityComponent)GetComponent(GameComponentsLookup.propcapacity); } }

    /// <summary>
    /// Stores the float as given. As with Prefab, this file offers only an Add for propcapacity, so
    /// it is meant to be set once per entity.
    /// </summary>
    public void Addpropcapacity(float newValue) {
        var index = GameComponentsLookup.propcapacity;
        var component = CreateComponent<propcapacityComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    // RightInputMoveWay
    public RightInputMoveWayComponent rightInputMoveWay { get { return (RightInputMoveWayComponent)GetComponent(GameComponentsLookup.RightInputMoveWay); } }

    /// <summary>
    /// Holds a two-component Vector2, unlike the Vector3 used by Position and NextPosition.
    /// </summary>
    public void AddRightInputMoveWay(UnityEngine.Vector2 newValue) {
        var index = GameComponentsLookup.RightInputMoveWay;
        var component = CreateComponent<RightInputMoveWayComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Unlike AddRightInputMoveWay, this also works when the entity does not yet have the
    /// component, so a caller can write the value repeatedly without checking first.
    /// </summary>
    public void ReplaceRightInputMoveWay(UnityEngine.Vector2 newValue) {
        var index = GameComponentsLookup.RightInputMoveWay;
        var component = CreateComponent<RightInputMoveWayComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    // RightJoyStickMode
    public RightJoyStickModeComponent rightJoyStickMode { get { return (RightJoyStickModeComponent)GetComponent(GameComponentsLookup.RightJoyStickMode); } }

    /// <summary>
    /// Stores one value of the EnumType.RightJoyStickMode enum.
    /// </summary>
    public void AddRightJoyStickMode(EnumType.RightJoyStickMode newValue) {
        var index = GameComponentsLookup.RightJoyStickMode;
        var component = CreateComponent<RightJoyStickModeComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Swaps in a new component holding newValue, following the same pattern as the other Replace
    /// methods.
    /// </summary>
    public void ReplaceRightJoyStickMode(EnumType.RightJoyStickMode newValue) {
        var index = GameComponentsLookup.RightJoyStickMode;
        var component = CreateComponent<RightJoyStickModeComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    // Rotation
    public RotationComponent rotation { get { return (RotationComponent)GetComponent(GameComponentsLookup.Rotation); } }
    /// <summary>
    /// Check this before reading rotation when the entity may not have one.
    /// </summary>
    public bool hasRotation { get { return HasComponent(GameComponentsLookup.Rotation); } }

    /// <summary>
    /// The quaternion is stored exactly as passed. Nothing here normalizes it.
    /// </summary>
    public void AddRotation(UnityEngine.Quaternion newValue) {
        var index = GameComponentsLookup.Rotation;
        var component = CreateComponent<RotationComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Follows the same pattern as ReplacePosition: the new value arrives in a fresh or pooled
    /// component, not in the attached one.
    /// </summary>
    public void ReplaceRotation(UnityEngine.Quaternion newValue) {
        var index = GameComponentsLookup.Rotation;
        var component = CreateComponent<RotationComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    // Scale
    public ScaleComponent scale { get { return (ScaleComponent)GetComponent(GameComponentsLookup.Scale); } }

    /// <summary>
    /// Scale is a single float here, not a vector.
    /// </summary>
    public void AddScale(float newValue) {
        var index = GameComponentsLookup.Scale;
        var component = CreateComponent<ScaleComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds Scale when it is absent and swaps it when present.
    /// </summary>
    public void ReplaceScale(float newValue) {
        var index = GameComponentsLookup.Scale;
        var component = CreateComponent<ScaleComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    // Score
    public void AddScore(int newValue) {
        // This file offers only an Add for Score, so setting it twice on one entity fails in
        // AddComponent.
        var index = GameComponentsLookup.Score;
        var component = CreateComponent<ScoreComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    // ShieldPercent
    public ShieldPercentComponent shieldPercent { get { return (ShieldPercentComponent)GetComponent(GameComponentsLookup.ShieldPercent); } }
    /// <summary>
    /// RemoveShieldPercent relies on this check, because Entitas's RemoveComponent throws when the
    /// component is absent.
    /// </summary>
    public bool hasShieldPercent { get { return HasComponent(GameComponentsLookup.ShieldPercent); } }

    /// <summary>
    /// The float is stored as given, with no clamping here.
    /// </summary>
    public void AddShieldPercent(float newValue) {
        var index = GameComponentsLookup.ShieldPercent;
        var component = CreateComponent<ShieldPercentComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces or adds the component, so callers can update the value without first calling
    /// hasShieldPercent.
    /// </summary>
    public void ReplaceShieldPercent(float newValue) {
        var index = GameComponentsLookup.ShieldPercent;
        var component = CreateComponent<ShieldPercentComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Detaches ShieldPercent by index. Guard the call with hasShieldPercent when presence is
    /// uncertain.
    /// </summary>
    public void RemoveShieldPercent() {
        RemoveComponent(GameComponentsLookup.ShieldPercent);
    }

    // ShowLaserHit
    static readonly ShowLaserHitComponent showLaserHitComponent = new ShowLaserHitComponent();

    /// <summary>
    /// Uses the same flag pattern as isNoHealth, with showLaserHitComponent as the shared instance
    /// for an empty pool.
    /// </summary>
    public bool isShowLaserHit {
        get { return HasComponent(GameComponentsLookup.ShowLaserHit); }
        set {
            // Setting the flag to its current state does nothing, so this can be assigned every
            // frame without duplicate adds or removals.
            if (value != isShowLaserHit) {
                var index = GameComponentsLookup.ShowLaserHit;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : showLaserHitComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    // SideBullet
    static readonly SideBulletComponent sideBulletComponent = new SideBulletComponent();

    /// <summary>
    /// Uses the same flag pattern as isNoHealth. sideBulletComponent is attached whenever the pool
    /// for this index is empty.
    /// </summary>
    public bool isSideBullet {
        get { return HasComponent(GameComponentsLookup.SideBullet); }
        set {
            if (value != isSideBullet) {
                var index = GameComponentsLookup.SideBullet;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : sideBulletComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    // Skill
    static readonly SkillComponent skillComponent = new SkillComponent();

    /// <summary>
    /// Uses the same flag pattern, with skillComponent as the shared fallback instance.
    /// </summary>
    public bool isSkill {
        get { return HasComponent(GameComponentsLookup.Skill); }
        set {
            // Because of this check, repeated true or false assignments never reach AddComponent
            // or RemoveComponent twice in a row.
            if (value != isSkill) {
                var index = GameComponentsLookup.Skill;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : skillComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    // SkillCoolDown
    public SkillCoolDownComponent skillCoolDown { get { return (SkillCoolDownComponent)GetComponent(GameComponentsLookup.SkillCoolDown); } }
    /// <summary>
    /// RemoveSkillCoolDown needs this check first, because removing an absent component throws in
    /// Entitas.
    /// </summary>
    public bool hasSkillCoolDown { get { return HasComponent(GameComponentsLookup.SkillCoolDown); } }

    /// <summary>
    /// Stores the int as passed. Because AddComponent throws on a duplicate, use
    /// ReplaceSkillCoolDown to change the value later.
    /// </summary>
    public void AddSkillCoolDown(int newValue) {
        var index = GameComponentsLookup.SkillCoolDown;
        var component = CreateComponent<SkillCoolDownComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds SkillCoolDown when it is missing and swaps it in when present.
    /// </summary>
    public void ReplaceSkillCoolDown(int newValue) {
        var index = GameComponentsLookup.SkillCoolDown;
        var component = CreateComponent<SkillCoolDownComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Takes SkillCoolDown off the entity, and hasSkillCoolDown turns false afterwards.
    /// </summary>
    public void RemoveSkillCoolDown() {
        RemoveComponent(GameComponentsLookup.SkillCoolDown);
    }

    // SkillLastTime
    public SkillLastTimeComponent skillLastTime { get { return (SkillLastTimeComponent)GetComponent(GameComponentsLookup.SkillLastTime); } }
    /// <summary>
    /// Gate skillLastTime reads and RemoveSkillLastTime calls on this check.
    /// </summary>
    public bool hasSkillLastTime { get { return HasComponent(GameComponentsLookup.SkillLastTime); } }

    /// <summary>
    /// Stores the int as passed. Call it once per entity, and use the Replace method for later
    /// changes.
    /// </summary>
    public void AddSkillLastTime(int newValue) {
        var index = GameComponentsLookup.SkillLastTime;
        var component = CreateComponent<SkillLastTimeComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Works whether or not SkillLastTime is already attached.
    /// </summary>
    public void ReplaceSkillLastTime(int newValue) {
        var index = GameComponentsLookup.SkillLastTime;
        var component = CreateComponent<SkillLastTimeComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Throws in Entitas if SkillLastTime is absent, so check hasSkillLastTime first when unsure.
    /// </summary>
    public void RemoveSkillLastTime() {
        RemoveComponent(GameComponentsLookup.SkillLastTime);
    }

    // SkillType
    public SkillTypeComponent skillType { get { return (SkillTypeComponent)GetComponent(GameComponentsLookup.SkillType); } }

    /// <summary>
    /// Stores one value of the EnumType.SkillType enum.
    /// </summary>
    public void AddSkillType(EnumType.SkillType newValue) {
        var index = GameComponentsLookup.SkillType;
        var component = CreateComponent<SkillTypeComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Changes the stored SkillType by swapping in a new component, so the entity's slot always
    /// refers to the latest instance.
    /// </summary>
    public void ReplaceSkillType(EnumType.SkillType newValue) {
        var index = GameComponentsLookup.SkillType;
        var component = CreateComponent<SkillTypeComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    // SmallPlane
    static readonly SmallPlaneComponent smallPlaneComponent = new SmallPlaneComponent();

    /// <summary>
    /// Uses the same flag pattern as isPlane. A pooled instance is used when available, otherwise
    /// the shared smallPlaneComponent.
    /// </summary>
    public bool isSmallPlane {
        get { return HasComponent(GameComponentsLookup.SmallPlane); }
        set {
            // Keeps the setter idempotent, so assigning true to an entity that already has
            // SmallPlane does not throw.
            if (value != isSmallPlane) {
                var index = GameComponentsLookup.SmallPlane;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : smallPlaneComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    // Speed
    public SpeedComponent speed { get { return (SpeedComponent)GetComponent(GameComponentsLookup.Speed); } }

    /// <summary>
    /// Stores the float as given. There is no range check here.
    /// </summary>
    public void AddSpeed(float newValue) {
        var index = GameComponentsLookup.Speed;
        var component = CreateComponent<SpeedComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds Speed if absent and replaces it if present.
    /// </summary>
    public void ReplaceSpeed(float newValue) {
        var index = GameComponentsLookup.Speed;
        var component = CreateComponent<SpeedComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    // SpeedPercent
    public SpeedPercentComponent speedPercent { get { return (SpeedPercentComponent)GetComponent(GameComponentsLookup.SpeedPercent); } }
    /// <summary>
    /// Tells whether SpeedPercent is attached. RemoveSpeedPercent needs it to be.
    /// </summary>
    public bool hasSpeedPercent { get { return HasComponent(GameComponentsLookup.SpeedPercent); } }

    /// <summary>
    /// AddComponent throws if SpeedPercent is already there, so test hasSpeedPercent or use the
    /// Replace method.
    /// </summary>
    public void AddSpeedPercent(float newValue) {
        var index = GameComponentsLookup.SpeedPercent;
        var component = CreateComponent<SpeedPercentComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Puts newValue into a fresh or pooled component that takes the slot.
    /// </summary>
    public void ReplaceSpeedPercent(float newValue) {
        var index = GameComponentsLookup.SpeedPercent;
        var component = CreateComponent<SpeedPercentComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removes SpeedPercent by index. The component must be present.
    /// </summary>
    public void RemoveSpeedPercent() {
        RemoveComponent(GameComponentsLookup.SpeedPercent);
    }

    // TotalHealth
    public TotalHealthComponent totalHealth { get { return (TotalHealthComponent)GetComponent(GameComponentsLookup.TotalHealth); } }

    /// <summary>
    /// Stores the float as given. Only the Replace method changes it after the first add.
    /// </summary>
    public void AddTotalHealth(float newValue) {
        var index = GameComponentsLookup.TotalHealth;
        var component = CreateComponent<TotalHealthComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds TotalHealth if absent and swaps it if present.
    /// </summary>
    public void ReplaceTotalHealth(float newValue) {
        var index = GameComponentsLookup.TotalHealth;
        var component = CreateComponent<TotalHealthComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    // Type
    public void AddType(int newValue) {
        // This file offers only an Add for Type, so a second call on the same entity fails in
        // AddComponent.
        var index = GameComponentsLookup.Type;
        var component = CreateComponent<TypeComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    // UpGradePoints
    public UpGradePointsComponent upGradePoints { get { return (UpGradePointsComponent)GetComponent(GameComponentsLookup.UpGradePoints); } }
    /// <summary>
    /// Tells whether UpGradePoints is attached before upGradePoints is read.
    /// </summary>
    public bool hasUpGradePoints { get { return HasComponent(GameComponentsLookup.UpGradePoints); } }

    /// <summary>
    /// Stores the int as given. Use the Replace method for later changes to avoid AddComponent's
    /// duplicate check.
    /// </summary>
    public void AddUpGradePoints(int newValue) {
        var index = GameComponentsLookup.UpGradePoints;
        var component = CreateComponent<UpGradePointsComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Works whether or not UpGradePoints is already on the entity.
    /// </summary>
    public void ReplaceUpGradePoints(int newValue) {
        var index = GameComponentsLookup.UpGradePoints;
        var component = CreateComponent<UpGradePointsComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    // Width
    public void AddWidth(float newValue) {
        // Stores the float as given. This file offers no typed getter for Width.
        var index = GameComponentsLookup.Width;
        var component = CreateComponent<WidthComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds Width if it is missing and replaces it otherwise.
    /// </summary>
    public void ReplaceWidth(float newValue) {
        var index = GameComponentsLookup.Width;
        var component = CreateComponent<WidthComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }
}
