/// <summary>
/// Supplies a cached Entitas matcher for each game component, each matching entities that have that
/// one component, plus shortcuts for building all-of and any-of matchers. Each property works the
/// same way. On its first read it builds a matcher from the component's index in
/// GameComponentsLookup and casts it to the concrete Matcher type to attach
/// GameComponentsLookup.componentNames. It then stores the matcher in a static field and returns
/// that field on later reads. Nothing here resets those fields, and the four methods at the end
/// build a new matcher on every call and cache nothing.
/// </summary>
public sealed class GameMatcher {

    /// <summary>
    /// Holds the matcher for AddedWeaponParam; null until the property is first read, then set and
    /// kept for the life of the process.
    /// </summary>
    static Entitas.IMatcher<GameEntity> _matcherAddedWeaponParam;

    public static Entitas.IMatcher<GameEntity> AddedWeaponParam {
        get {
            // This null test is the only guard on construction, so the first read builds the
            // matcher and later reads go straight to the return.
            if (_matcherAddedWeaponParam == null) {
                // AllOf with one index matches any entity that has AddedWeaponParam, whatever else
                // it carries. The cast is needed because componentNames is not on the returned
                // interface, and it holds because the Entitas factory builds its concrete Matcher
                // type.
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.AddedWeaponParam);
                // With the names attached, the matcher's ToString and any group description show
                // the component's name, taken from componentNames at this index, instead of a bare
                // number.
                matcher.componentNames = GameComponentsLookup.componentNames;
                // The field is assigned only after the names are set, so reads get the matcher
                // with its names already in place.
                _matcherAddedWeaponParam = matcher;
            }

            return _matcherAddedWeaponParam;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherAIChangeStateCurrentTick;

    /// <summary>
    /// Returns one shared matcher for entities that have AIChangeStateCurrentTick; reads after the
    /// first allocate nothing.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> AIChangeStateCurrentTick {
        get {
            if (_matcherAIChangeStateCurrentTick == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.AIChangeStateCurrentTick);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherAIChangeStateCurrentTick = matcher;
            }

            return _matcherAIChangeStateCurrentTick;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherAIChangeStateTotalTick;

    public static Entitas.IMatcher<GameEntity> AIChangeStateTotalTick {
        get {
            if (_matcherAIChangeStateTotalTick == null) {
                // The index comes from GameComponentsLookup.AIChangeStateTotalTick, and the
                // printed name is the entry of componentNames at that same position.
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.AIChangeStateTotalTick);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherAIChangeStateTotalTick = matcher;
            }

            return _matcherAIChangeStateTotalTick;
        }
    }

    /// <summary>
    /// Static, so this one AI matcher is shared by every context and system of GameEntity rather
    /// than built per caller.
    /// </summary>
    static Entitas.IMatcher<GameEntity> _matcherAI;

    public static Entitas.IMatcher<GameEntity> AI {
        get {
            if (_matcherAI == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.AI);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherAI = matcher;
            }

            return _matcherAI;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherAIEscapeRange;

    /// <summary>
    /// Can be passed to a context's GetGroup. Entitas compares matchers by their index sets, so
    /// this cached instance and any other all-of matcher on AIEscapeRange alone select the same
    /// group.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> AIEscapeRange {
        get {
            if (_matcherAIEscapeRange == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.AIEscapeRange);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherAIEscapeRange = matcher;
            }

            return _matcherAIEscapeRange;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherAIFindHealthUnderHealth;

    public static Entitas.IMatcher<GameEntity> AIFindHealthUnderHealth {
        get {
            if (_matcherAIFindHealthUnderHealth == null) {
                // A one-element index list leaves nothing to sort or de-duplicate, so this
                // matcher's index set is exactly AIFindHealthUnderHealth.
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.AIFindHealthUnderHealth);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherAIFindHealthUnderHealth = matcher;
            }

            return _matcherAIFindHealthUnderHealth;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherAIFollowTime;

    public static Entitas.IMatcher<GameEntity> AIFollowTime {
        get {
            if (_matcherAIFollowTime == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.AIFollowTime);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherAIFollowTime = matcher;
            }

            // After the first read this returns the cached AIFollowTime matcher unchanged; nothing
            // in the class writes the field back to null.
            return _matcherAIFollowTime;
        }
    }

    /// <summary>
    /// Cache for the AirFlow matcher, separate from the AirFlowEntity cache below, since each
    /// component gets its own field and index.
    /// </summary>
    static Entitas.IMatcher<GameEntity> _matcherAirFlow;

    public static Entitas.IMatcher<GameEntity> AirFlow {
        get {
            if (_matcherAirFlow == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.AirFlow);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherAirFlow = matcher;
            }

            return _matcherAirFlow;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherAirFlowEntity;

    public static Entitas.IMatcher<GameEntity> AirFlowEntity {
        get {
            if (_matcherAirFlowEntity == null) {
                // Only AirFlowEntity is required; an entity with AirFlow but without AirFlowEntity
                // does not match this one.
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.AirFlowEntity);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherAirFlowEntity = matcher;
            }

            return _matcherAirFlowEntity;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherAISearchRange;

    public static Entitas.IMatcher<GameEntity> AISearchRange {
        get {
            if (_matcherAISearchRange == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.AISearchRange);
                // Attaching names changes only how the AISearchRange matcher prints, not which
                // entities it selects.
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherAISearchRange = matcher;
            }

            return _matcherAISearchRange;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherAIState;

    public static Entitas.IMatcher<GameEntity> AIState {
        get {
            // The first read builds the AIState matcher; a second read finds the field set and
            // skips this block.
            if (_matcherAIState == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.AIState);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherAIState = matcher;
            }

            return _matcherAIState;
        }
    }

    /// <summary>
    /// Stores the AITarget matcher once built, so callers comparing by reference get the same
    /// object every time.
    /// </summary>
    static Entitas.IMatcher<GameEntity> _matcherAITarget;

    public static Entitas.IMatcher<GameEntity> AITarget {
        get {
            if (_matcherAITarget == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.AITarget);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherAITarget = matcher;
            }

            return _matcherAITarget;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherAttackPower;

    public static Entitas.IMatcher<GameEntity> AttackPower {
        get {
            if (_matcherAttackPower == null) {
                // Matches on the presence of AttackPower alone; the values stored in the component
                // play no part in matching.
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.AttackPower);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherAttackPower = matcher;
            }

            return _matcherAttackPower;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherAttackRange;

    public static Entitas.IMatcher<GameEntity> AttackRange {
        get {
            // Same lazy build as the other properties: AttackRange's index goes in, the names are
            // attached, and the result is cached before it is returned.
            if (_matcherAttackRange == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.AttackRange);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherAttackRange = matcher;
            }

            return _matcherAttackRange;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherAttackSpeed;

    public static Entitas.IMatcher<GameEntity> AttackSpeed {
        get {
            // Skipped on every read after the first, once the AttackSpeed matcher exists.
            if (_matcherAttackSpeed == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.AttackSpeed);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherAttackSpeed = matcher;
            }

            return _matcherAttackSpeed;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherAttackSpeedCoolDown;

    public static Entitas.IMatcher<GameEntity> AttackSpeedCoolDown {
        get {
            if (_matcherAttackSpeedCoolDown == null) {
                // AttackSpeedCoolDown is kept apart from AttackSpeed: each matcher checks only its
                // own index, so an entity with just one of them matches just one.
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.AttackSpeedCoolDown);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherAttackSpeedCoolDown = matcher;
            }

            return _matcherAttackSpeedCoolDown;
        }
    }

    /// <summary>
    /// Null until BackBullet is read; the class has no static constructor or initializer, so
    /// nothing is built before first use.
    /// </summary>
    static Entitas.IMatcher<GameEntity> _matcherBackBullet;

    public static Entitas.IMatcher<GameEntity> BackBullet {
        get {
            if (_matcherBackBullet == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.BackBullet);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherBackBullet = matcher;
            }

            return _matcherBackBullet;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherBlackCloud;

    public static Entitas.IMatcher<GameEntity> BlackCloud {
        get {
            if (_matcherBlackCloud == null) {
                // Entities holding BlackCloud match; InBlackCloud, further down, is a separate
                // index with its own matcher.
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.BlackCloud);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherBlackCloud = matcher;
            }

            return _matcherBlackCloud;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherBulletBombRange;

    public static Entitas.IMatcher<GameEntity> BulletBombRange {
        get {
            if (_matcherBulletBombRange == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.BulletBombRange);
                // Every matcher in this class is given the same
                // GameComponentsLookup.componentNames, so all of them print names from one table.
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherBulletBombRange = matcher;
            }

            return _matcherBulletBombRange;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherBullet;

    /// <summary>
    /// Matches entities with Bullet only; to require Bullet together with another component,
    /// combine matchers with the AllOf overload at the end of the class.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> Bullet {
        get {
            if (_matcherBullet == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.Bullet);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherBullet = matcher;
            }

            return _matcherBullet;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherBulletHitEFX;

    public static Entitas.IMatcher<GameEntity> BulletHitEFX {
        get {
            if (_matcherBulletHitEFX == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.BulletHitEFX);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherBulletHitEFX = matcher;
            }

            // Returns the BulletHitEFX matcher, built on the first read and taken from the field
            // afterwards.
            return _matcherBulletHitEFX;
        }
    }

    /// <summary>
    /// Cache for BulletLevelUpAttackRangeUp; because matchers compare by index sets, a separately
    /// built AllOf on the same index equals this one even though it is a different object.
    /// </summary>
    static Entitas.IMatcher<GameEntity> _matcherBulletLevelUpAttackRangeUp;

    public static Entitas.IMatcher<GameEntity> BulletLevelUpAttackRangeUp {
        get {
            if (_matcherBulletLevelUpAttackRangeUp == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.BulletLevelUpAttackRangeUp);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherBulletLevelUpAttackRangeUp = matcher;
            }

            return _matcherBulletLevelUpAttackRangeUp;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherBulletLevelUpAttackSpeedUp;

    public static Entitas.IMatcher<GameEntity> BulletLevelUpAttackSpeedUp {
        get {
            if (_matcherBulletLevelUpAttackSpeedUp == null) {
                // Built from the BulletLevelUpAttackSpeedUp index; the cast holds because
                // Matcher<GameEntity>.AllOf constructs a Matcher<GameEntity>.
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.BulletLevelUpAttackSpeedUp);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherBulletLevelUpAttackSpeedUp = matcher;
            }

            return _matcherBulletLevelUpAttackSpeedUp;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherBulletLevelUpHitRangeDown;

    public static Entitas.IMatcher<GameEntity> BulletLevelUpHitRangeDown {
        get {
            if (_matcherBulletLevelUpHitRangeDown == null) {
                // Matches entities holding BulletLevelUpHitRangeDown; it says nothing about
                // BulletLevelUpHitRangeUp, which has its own matcher next.
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.BulletLevelUpHitRangeDown);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherBulletLevelUpHitRangeDown = matcher;
            }

            return _matcherBulletLevelUpHitRangeDown;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherBulletLevelUpHitRangeUp;

    public static Entitas.IMatcher<GameEntity> BulletLevelUpHitRangeUp {
        get {
            if (_matcherBulletLevelUpHitRangeUp == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.BulletLevelUpHitRangeUp);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherBulletLevelUpHitRangeUp = matcher;
            }

            // Returns the same object on each read once built, so it can serve as a dictionary key
            // or be compared by reference.
            return _matcherBulletLevelUpHitRangeUp;
        }
    }

    /// <summary>
    /// Remains null until BulletLevelUpNumUp is requested; a matcher in this class that is never
    /// read costs only an empty field.
    /// </summary>
    static Entitas.IMatcher<GameEntity> _matcherBulletLevelUpNumUp;

    public static Entitas.IMatcher<GameEntity> BulletLevelUpNumUp {
        get {
            if (_matcherBulletLevelUpNumUp == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.BulletLevelUpNumUp);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherBulletLevelUpNumUp = matcher;
            }

            return _matcherBulletLevelUpNumUp;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherBulletLevelUpPowerUp;

    public static Entitas.IMatcher<GameEntity> BulletLevelUpPowerUp {
        get {
            if (_matcherBulletLevelUpPowerUp == null) {
                // One index in, one required component out: entities match when they have
                // BulletLevelUpPowerUp.
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.BulletLevelUpPowerUp);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherBulletLevelUpPowerUp = matcher;
            }

            return _matcherBulletLevelUpPowerUp;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherBulletLevelUpRangeUp;

    public static Entitas.IMatcher<GameEntity> BulletLevelUpRangeUp {
        get {
            if (_matcherBulletLevelUpRangeUp == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.BulletLevelUpRangeUp);
                matcher.componentNames = GameComponentsLookup.componentNames;
                // The field is set only after the names are attached, so reads get the
                // BulletLevelUpRangeUp matcher with its names in place.
                _matcherBulletLevelUpRangeUp = matcher;
            }

            return _matcherBulletLevelUpRangeUp;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherBulletLevelUpRuningNumUp;

    /// <summary>
    /// Reading this before any entity holds BulletLevelUpRuningNumUp works: a matcher describes an
    /// index set and holds no entities itself.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> BulletLevelUpRuningNumUp {
        get {
            if (_matcherBulletLevelUpRuningNumUp == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.BulletLevelUpRuningNumUp);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherBulletLevelUpRuningNumUp = matcher;
            }

            return _matcherBulletLevelUpRuningNumUp;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherBulletPlane;

    public static Entitas.IMatcher<GameEntity> BulletPlane {
        get {
            if (_matcherBulletPlane == null) {
                // Requires BulletPlane only; Plane and SmallPlane each have their own single-index
                // matchers in this class.
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.BulletPlane);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherBulletPlane = matcher;
            }

            return _matcherBulletPlane;
        }
    }

    /// <summary>
    /// Cache for the BulletSpeed matcher; a static field with no access modifier is private in C#,
    /// so only this getter fills or reads it.
    /// </summary>
    static Entitas.IMatcher<GameEntity> _matcherBulletSpeed;

    public static Entitas.IMatcher<GameEntity> BulletSpeed {
        get {
            if (_matcherBulletSpeed == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.BulletSpeed);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherBulletSpeed = matcher;
            }

            return _matcherBulletSpeed;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherBulletType;

    public static Entitas.IMatcher<GameEntity> BulletType {
        get {
            if (_matcherBulletType == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.BulletType);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherBulletType = matcher;
            }

            // Returns the BulletType matcher typed as IMatcher, so callers cannot reach
            // componentNames without the same cast used above.
            return _matcherBulletType;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherCamera;

    public static Entitas.IMatcher<GameEntity> Camera {
        get {
            if (_matcherCamera == null) {
                // Built on the int index GameComponentsLookup.Camera, a position in the game's
                // component table; the matcher tests entities for that index.
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.Camera);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherCamera = matcher;
            }

            return _matcherCamera;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherCanFire;

    public static Entitas.IMatcher<GameEntity> CanFire {
        get {
            // CanFire and CanLockFire are distinct indices; an entity needs CanFire itself to
            // match here.
            if (_matcherCanFire == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.CanFire);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherCanFire = matcher;
            }

            return _matcherCanFire;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherCanLockFire;

    public static Entitas.IMatcher<GameEntity> CanLockFire {
        get {
            if (_matcherCanLockFire == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.CanLockFire);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherCanLockFire = matcher;
            }

            // The CanLockFire matcher returned here is the same object each time, so keeping a
            // reference to it has the same effect as reading the property again.
            return _matcherCanLockFire;
        }
    }

    /// <summary>
    /// Cache for Cloud; BlackCloud and InCloud use other indices and other fields.
    /// </summary>
    static Entitas.IMatcher<GameEntity> _matcherCloud;

    public static Entitas.IMatcher<GameEntity> Cloud {
        get {
            if (_matcherCloud == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.Cloud);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherCloud = matcher;
            }

            return _matcherCloud;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherCreateHurt;

    public static Entitas.IMatcher<GameEntity> CreateHurt {
        get {
            if (_matcherCreateHurt == null) {
                // Matches entities carrying CreateHurt; Hurt, HurtValue and the other Hurt indices
                // below are not implied.
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.CreateHurt);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherCreateHurt = matcher;
            }

            return _matcherCreateHurt;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherCrit;

    public static Entitas.IMatcher<GameEntity> Crit {
        get {
            if (_matcherCrit == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.Crit);
                // Names are set before caching so that the text output of this matcher shows Crit
                // rather than its number.
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherCrit = matcher;
            }

            return _matcherCrit;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherCurrentExp;

    /// <summary>
    /// Yields the CurrentExp matcher; to select entities having both CurrentExp and NextExp, pass
    /// both properties to the AllOf overload at the end of the class.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> CurrentExp {
        get {
            if (_matcherCurrentExp == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.CurrentExp);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherCurrentExp = matcher;
            }

            return _matcherCurrentExp;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherCurrentHealth;

    public static Entitas.IMatcher<GameEntity> CurrentHealth {
        get {
            if (_matcherCurrentHealth == null) {
                // Only CurrentHealth is tested; TotalHealth and NoHealth are separate indices with
                // their own matchers.
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.CurrentHealth);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherCurrentHealth = matcher;
            }

            return _matcherCurrentHealth;
        }
    }

    /// <summary>
    /// A single shared CurrentUpGrade matcher: the static field exists once, not once per context
    /// or per caller.
    /// </summary>
    static Entitas.IMatcher<GameEntity> _matcherCurrentUpGrade;

    public static Entitas.IMatcher<GameEntity> CurrentUpGrade {
        get {
            if (_matcherCurrentUpGrade == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.CurrentUpGrade);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherCurrentUpGrade = matcher;
            }

            return _matcherCurrentUpGrade;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherDestroy;

    public static Entitas.IMatcher<GameEntity> Destroy {
        get {
            if (_matcherDestroy == null) {
                // Matches any entity that has Destroy; the matcher only tests for the component
                // and removes nothing.
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.Destroy);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherDestroy = matcher;
            }

            return _matcherDestroy;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherDied;

    public static Entitas.IMatcher<GameEntity> Died {
        get {
            if (_matcherDied == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.Died);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherDied = matcher;
            }

            // Returns the cached Died matcher; Died and Destroy are different indices, so an
            // entity with only Destroy does not match here.
            return _matcherDied;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherEndPosition;

    public static Entitas.IMatcher<GameEntity> EndPosition {
        get {
            if (_matcherEndPosition == null) {
                // Position, NextPosition, EndPosition and InitPos are four separate indices; this
                // matcher checks EndPosition only.
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.EndPosition);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherEndPosition = matcher;
            }

            return _matcherEndPosition;
        }
    }

    /// <summary>
    /// Cache for the Expprop matcher, built from GameComponentsLookup.Expprop.
    /// </summary>
    static Entitas.IMatcher<GameEntity> _matcherExpprop;

    public static Entitas.IMatcher<GameEntity> Expprop {
        get {
            if (_matcherExpprop == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.Expprop);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherExpprop = matcher;
            }

            return _matcherExpprop;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherExtraSpeed;

    public static Entitas.IMatcher<GameEntity> ExtraSpeed {
        get {
            if (_matcherExtraSpeed == null) {
                // Entities with ExtraSpeed match whether or not they also hold Speed or
                // SpeedPercent.
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.ExtraSpeed);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherExtraSpeed = matcher;
            }

            return _matcherExtraSpeed;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherFirePress;

    public static Entitas.IMatcher<GameEntity> FirePress {
        get {
            if (_matcherFirePress == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.FirePress);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherFirePress = matcher;
            }

            // Returns the cached FirePress matcher; no argument or state changes which matcher
            // comes back.
            return _matcherFirePress;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherFlashDistance;

    public static Entitas.IMatcher<GameEntity> FlashDistance {
        get {
            if (_matcherFlashDistance == null) {
                // Built with AllOf. AnyOf over this single index would select the same entities,
                // but it would be a different kind of matcher and would not compare equal to this
                // one.
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.FlashDistance);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherFlashDistance = matcher;
            }

            return _matcherFlashDistance;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherGameObject;

    public static Entitas.IMatcher<GameEntity> GameObject {
        get {
            // GameObject here is an index into the game's component table; the matcher tests
            // entities for that index.
            if (_matcherGameObject == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.GameObject);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherGameObject = matcher;
            }

            return _matcherGameObject;
        }
    }

    /// <summary>
    /// Null until HaveUpGrade is first read, then set to the built matcher for good.
    /// </summary>
    static Entitas.IMatcher<GameEntity> _matcherHaveUpGrade;

    public static Entitas.IMatcher<GameEntity> HaveUpGrade {
        get {
            if (_matcherHaveUpGrade == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.HaveUpGrade);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherHaveUpGrade = matcher;
            }

            return _matcherHaveUpGrade;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherHealthDamagePercent;

    public static Entitas.IMatcher<GameEntity> HealthDamagePercent {
        get {
            if (_matcherHealthDamagePercent == null) {
                // Requires HealthDamagePercent alone; matching ignores the values stored in the
                // component.
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.HealthDamagePercent);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherHealthDamagePercent = matcher;
            }

            return _matcherHealthDamagePercent;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherHealthprop;

    public static Entitas.IMatcher<GameEntity> Healthprop {
        get {
            if (_matcherHealthprop == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.Healthprop);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherHealthprop = matcher;
            }

            // Returns the Healthprop matcher; Expprop and Healthprop are separate indices with
            // separate caches.
            return _matcherHealthprop;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherHealthRecover;

    public static Entitas.IMatcher<GameEntity> HealthRecover {
        get {
            if (_matcherHealthRecover == null) {
                // HealthRecover is checked by index, so what the matcher selects depends only on
                // which components an entity has at that moment.
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.HealthRecover);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherHealthRecover = matcher;
            }

            return _matcherHealthRecover;
        }
    }

    /// <summary>
    /// Cache for HurtCollider; each of the Hurt-prefixed properties that follow has its own field,
    /// and none is shared.
    /// </summary>
    static Entitas.IMatcher<GameEntity> _matcherHurtCollider;

    public static Entitas.IMatcher<GameEntity> HurtCollider {
        get {
            if (_matcherHurtCollider == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.HurtCollider);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherHurtCollider = matcher;
            }

            return _matcherHurtCollider;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherHurt;

    public static Entitas.IMatcher<GameEntity> Hurt {
        get {
            if (_matcherHurt == null) {
                // Matches on Hurt alone; an entity with HurtValue or HurtTarget but not Hurt is
                // excluded.
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.Hurt);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherHurt = matcher;
            }

            return _matcherHurt;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherHurtPosition;

    public static Entitas.IMatcher<GameEntity> HurtPosition {
        get {
            if (_matcherHurtPosition == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.HurtPosition);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherHurtPosition = matcher;
            }

            // Every caller gets the same instance once it is built, so GameMatcher.HurtPosition
            // compared with itself is equal by reference.
            return _matcherHurtPosition;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherHurtSource;

    public static Entitas.IMatcher<GameEntity> HurtSource {
        get {
            if (_matcherHurtSource == null) {
                // The name printed for this matcher is componentNames at the HurtSource index;
                // matching uses the index alone.
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.HurtSource);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherHurtSource = matcher;
            }

            return _matcherHurtSource;
        }
    }

    /// <summary>
    /// Cache for the HurtTarget matcher; the getter returns it only after the block below has set
    /// it, so its result is not null.
    /// </summary>
    static Entitas.IMatcher<GameEntity> _matcherHurtTarget;

    public static Entitas.IMatcher<GameEntity> HurtTarget {
        get {
            if (_matcherHurtTarget == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.HurtTarget);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherHurtTarget = matcher;
            }

            return _matcherHurtTarget;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherHurtValue;

    public static Entitas.IMatcher<GameEntity> HurtValue {
        get {
            if (_matcherHurtValue == null) {
                // To require HurtValue together with HurtSource and HurtTarget, combine the three
                // properties with the AllOf overload that takes matchers.
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.HurtValue);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherHurtValue = matcher;
            }

            return _matcherHurtValue;
        }
    }

    /// <summary>
    /// Cache for the ID matcher; LockFireTargetID further down is a different index.
    /// </summary>
    static Entitas.IMatcher<GameEntity> _matcherID;

    public static Entitas.IMatcher<GameEntity> ID {
        get {
            if (_matcherID == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.ID);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherID = matcher;
            }

            return _matcherID;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherInAirFlow;

    public static Entitas.IMatcher<GameEntity> InAirFlow {
        get {
            if (_matcherInAirFlow == null) {
                // InAirFlow, AirFlow and AirFlowEntity are three separate indices; only InAirFlow
                // is required here.
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.InAirFlow);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherInAirFlow = matcher;
            }

            return _matcherInAirFlow;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherInBlackCloud;

    public static Entitas.IMatcher<GameEntity> InBlackCloud {
        get {
            if (_matcherInBlackCloud == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.InBlackCloud);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherInBlackCloud = matcher;
            }

            // Hands back the stored InBlackCloud matcher once the block above has filled it.
            return _matcherInBlackCloud;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherInCloud;

    public static Entitas.IMatcher<GameEntity> InCloud {
        get {
            if (_matcherInCloud == null) {
                // Matches entities that have InCloud whether or not any entity holds Cloud; a
                // matcher tests components on one entity, not across entities.
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.InCloud);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherInCloud = matcher;
            }

            return _matcherInCloud;
        }
    }

    /// <summary>
    /// Cache for the Index matcher; the property named Index is the matcher, while
    /// GameComponentsLookup.Index is the int it is built from.
    /// </summary>
    static Entitas.IMatcher<GameEntity> _matcherIndex;

    public static Entitas.IMatcher<GameEntity> Index {
        get {
            if (_matcherIndex == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.Index);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherIndex = matcher;
            }

            return _matcherIndex;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherInitPos;

    public static Entitas.IMatcher<GameEntity> InitPos {
        get {
            if (_matcherInitPos == null) {
                // Selects entities that have InitPos; removing InitPos from an entity takes it out
                // of any group built from this matcher.
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.InitPos);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherInitPos = matcher;
            }

            return _matcherInitPos;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherInitRotation;

    public static Entitas.IMatcher<GameEntity> InitRotation {
        get {
            if (_matcherInitRotation == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.InitRotation);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherInitRotation = matcher;
            }

            // Returns the cached InitRotation matcher; Rotation has its own matcher further down.
            return _matcherInitRotation;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherInPool;

    public static Entitas.IMatcher<GameEntity> InPool {
        get {
            if (_matcherInPool == null) {
                // Entities match while they carry InPool. To exclude them instead, the result of
                // the AllOf methods below can be narrowed with NoneOf, passing this matcher.
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.InPool);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherInPool = matcher;
            }

            return _matcherInPool;
        }
    }

    /// <summary>
    /// Cache for the Input matcher; InputMovePress and InputMoveWay are separate indices.
    /// </summary>
    static Entitas.IMatcher<GameEntity> _matcherInput;

    public static Entitas.IMatcher<GameEntity> Input {
        get {
            if (_matcherInput == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.Input);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherInput = matcher;
            }

            return _matcherInput;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherInputMovePress;

    public static Entitas.IMatcher<GameEntity> InputMovePress {
        get {
            if (_matcherInputMovePress == null) {
                // Requires InputMovePress only, not Input; an entity may hold one without the
                // other and match just one of the two matchers.
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.InputMovePress);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherInputMovePress = matcher;
            }

            return _matcherInputMovePress;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherInputMoveWay;

    public static Entitas.IMatcher<GameEntity> InputMoveWay {
        get {
            if (_matcherInputMoveWay == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.InputMoveWay);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherInputMoveWay = matcher;
            }

            // Returns InputMoveWay's matcher; RightInputMoveWay below is another index with its
            // own matcher.
            return _matcherInputMoveWay;
        }
    }

    /// <summary>
    /// Null until KillNum is read; the first read pays for building the matcher, and later reads
    /// cost a field load and a null test.
    /// </summary>
    static Entitas.IMatcher<GameEntity> _matcherKillNum;

    public static Entitas.IMatcher<GameEntity> KillNum {
        get {
            if (_matcherKillNum == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.KillNum);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherKillNum = matcher;
            }

            return _matcherKillNum;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherLastBulletUpGrade;

    public static Entitas.IMatcher<GameEntity> LastBulletUpGrade {
        get {
            if (_matcherLastBulletUpGrade == null) {
                // Builds the LastBulletUpGrade matcher from its one index; the params array passed
                // to AllOf holds a single element.
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.LastBulletUpGrade);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherLastBulletUpGrade = matcher;
            }

            return _matcherLastBulletUpGrade;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherLevel;

    public static Entitas.IMatcher<GameEntity> Level {
        get {
            if (_matcherLevel == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.Level);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherLevel = matcher;
            }

            // Gives the Level matcher; repeated reads, such as inside a loop, allocate nothing
            // after the first.
            return _matcherLevel;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherLockFireInput;

    public static Entitas.IMatcher<GameEntity> LockFireInput {
        get {
            if (_matcherLockFireInput == null) {
                // Only LockFireInput is required; LockFireRange, LockFireTargetID and
                // LockFireTargetPos each need their own matcher, or an AllOf over several of them.
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.LockFireInput);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherLockFireInput = matcher;
            }

            return _matcherLockFireInput;
        }
    }

    /// <summary>
    /// Cache for LockFireRange, private to this class and filled only by the getter below.
    /// </summary>
    static Entitas.IMatcher<GameEntity> _matcherLockFireRange;

    public static Entitas.IMatcher<GameEntity> LockFireRange {
        get {
            if (_matcherLockFireRange == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.LockFireRange);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherLockFireRange = matcher;
            }

            return _matcherLockFireRange;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherLockFireTargetID;

    public static Entitas.IMatcher<GameEntity> LockFireTargetID {
        get {
            if (_matcherLockFireTargetID == null) {
                // The names set here make the LockFireTargetID matcher print under that name
                // rather than its number.
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.LockFireTargetID);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherLockFireTargetID = matcher;
            }

            return _matcherLockFireTargetID;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherLockFireTargetPos;

    public static Entitas.IMatcher<GameEntity> LockFireTargetPos {
        get {
            if (_matcherLockFireTargetPos == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.LockFireTargetPos);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherLockFireTargetPos = matcher;
            }

            // Returns the LockFireTargetPos matcher; combining it with LockFireTargetID through
            // the matcher AllOf overload keeps the names, since the merged matcher takes them from
            // its inputs.
            return _matcherLockFireTargetPos;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherName;

    public static Entitas.IMatcher<GameEntity> Name {
        get {
            if (_matcherName == null) {
                // Name is an int index in GameComponentsLookup; the matcher built from it tests
                // entities for that component, not for any text value.
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.Name);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherName = matcher;
            }

            return _matcherName;
        }
    }

    /// <summary>
    /// Null until the NextDirection matcher is needed; building it touches no context or entity.
    /// </summary>
    static Entitas.IMatcher<GameEntity> _matcherNextDirection;

    public static Entitas.IMatcher<GameEntity> NextDirection {
        get {
            if (_matcherNextDirection == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.NextDirection);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherNextDirection = matcher;
            }

            return _matcherNextDirection;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherNextExp;

    public static Entitas.IMatcher<GameEntity> NextExp {
        get {
            if (_matcherNextExp == null) {
                // Matches entities holding NextExp; CurrentExp is not required.
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.NextExp);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherNextExp = matcher;
            }

            return _matcherNextExp;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherNextPosition;

    public static Entitas.IMatcher<GameEntity> NextPosition {
        get {
            if (_matcherNextPosition == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.NextPosition);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherNextPosition = matcher;
            }

            // Yields the shared NextPosition matcher, the same object for every reader.
            return _matcherNextPosition;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherNoHealth;

    public static Entitas.IMatcher<GameEntity> NoHealth {
        get {
            if (_matcherNoHealth == null) {
                // Matches entities that have the NoHealth component; it does not look at
                // CurrentHealth values.
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.NoHealth);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherNoHealth = matcher;
            }

            return _matcherNoHealth;
        }
    }

    /// <summary>
    /// Cache for the Plane matcher; BulletPlane and SmallPlane entities match here only if they
    /// also hold Plane.
    /// </summary>
    static Entitas.IMatcher<GameEntity> _matcherPlane;

    public static Entitas.IMatcher<GameEntity> Plane {
        get {
            if (_matcherPlane == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.Plane);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherPlane = matcher;
            }

            return _matcherPlane;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherPosition;

    public static Entitas.IMatcher<GameEntity> Position {
        get {
            if (_matcherPosition == null) {
                // Requires Position only; an entity whose Position component is replaced stays
                // matched, since the index is still present.
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.Position);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherPosition = matcher;
            }

            return _matcherPosition;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherPrefab;

    public static Entitas.IMatcher<GameEntity> Prefab {
        get {
            if (_matcherPrefab == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.Prefab);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherPrefab = matcher;
            }

            // Returns the Prefab matcher, built on the first read and kept in _matcherPrefab.
            return _matcherPrefab;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherpropcapacity;

    /// <summary>
    /// Read as GameMatcher.propcapacity; the lower-case name follows
    /// GameComponentsLookup.propcapacity, which it wraps.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> propcapacity {
        get {
            if (_matcherpropcapacity == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.propcapacity);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherpropcapacity = matcher;
            }

            return _matcherpropcapacity;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherRightInputMoveWay;

    public static Entitas.IMatcher<GameEntity> RightInputMoveWay {
        get {
            if (_matcherRightInputMoveWay == null) {
                // Matches RightInputMoveWay alone; entities holding InputMoveWay do not match
                // unless they also have this index.
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.RightInputMoveWay);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherRightInputMoveWay = matcher;
            }

            return _matcherRightInputMoveWay;
        }
    }

    /// <summary>
    /// Null until RightJoyStickMode is first requested, then holds that matcher.
    /// </summary>
    static Entitas.IMatcher<GameEntity> _matcherRightJoyStickMode;

    public static Entitas.IMatcher<GameEntity> RightJoyStickMode {
        get {
            if (_matcherRightJoyStickMode == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.RightJoyStickMode);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherRightJoyStickMode = matcher;
            }

            return _matcherRightJoyStickMode;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherRotation;

    public static Entitas.IMatcher<GameEntity> Rotation {
        get {
            if (_matcherRotation == null) {
                // Requires Rotation; InitRotation is separate and not implied.
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.Rotation);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherRotation = matcher;
            }

            return _matcherRotation;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherScale;

    public static Entitas.IMatcher<GameEntity> Scale {
        get {
            if (_matcherScale == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.Scale);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherScale = matcher;
            }

            // Returns the stored Scale matcher unchanged on each read after the first.
            return _matcherScale;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherScore;

    public static Entitas.IMatcher<GameEntity> Score {
        get {
            if (_matcherScore == null) {
                // Score is matched by presence only; any check on the score's value has to happen
                // outside the matcher.
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.Score);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherScore = matcher;
            }

            return _matcherScore;
        }
    }

    /// <summary>
    /// Cache for ShieldPercent, kept separate from SpeedPercent and HealthDamagePercent.
    /// </summary>
    static Entitas.IMatcher<GameEntity> _matcherShieldPercent;

    public static Entitas.IMatcher<GameEntity> ShieldPercent {
        get {
            if (_matcherShieldPercent == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.ShieldPercent);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherShieldPercent = matcher;
            }

            return _matcherShieldPercent;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherShowLaserHit;

    public static Entitas.IMatcher<GameEntity> ShowLaserHit {
        get {
            if (_matcherShowLaserHit == null) {
                // An entity matches while ShowLaserHit is attached and stops matching once the
                // component is removed.
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.ShowLaserHit);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherShowLaserHit = matcher;
            }

            return _matcherShowLaserHit;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherSideBullet;

    public static Entitas.IMatcher<GameEntity> SideBullet {
        get {
            if (_matcherSideBullet == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.SideBullet);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherSideBullet = matcher;
            }

            // Returns the SideBullet matcher; BackBullet and Bullet have their own.
            return _matcherSideBullet;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherSkill;

    public static Entitas.IMatcher<GameEntity> Skill {
        get {
            if (_matcherSkill == null) {
                // Only Skill is required. SkillCoolDown, SkillLastTime and SkillType are other
                // indices, joined through AllOf when several must be present.
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.Skill);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherSkill = matcher;
            }

            return _matcherSkill;
        }
    }

    /// <summary>
    /// Null before the first read of SkillCoolDown; set once, then reused.
    /// </summary>
    static Entitas.IMatcher<GameEntity> _matcherSkillCoolDown;

    public static Entitas.IMatcher<GameEntity> SkillCoolDown {
        get {
            if (_matcherSkillCoolDown == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.SkillCoolDown);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherSkillCoolDown = matcher;
            }

            return _matcherSkillCoolDown;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherSkillLastTime;

    public static Entitas.IMatcher<GameEntity> SkillLastTime {
        get {
            if (_matcherSkillLastTime == null) {
                // The names are attached before caching, so a group built from this matcher
                // describes itself with SkillLastTime rather than a number.
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.SkillLastTime);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherSkillLastTime = matcher;
            }

            return _matcherSkillLastTime;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherSkillType;

    public static Entitas.IMatcher<GameEntity> SkillType {
        get {
            if (_matcherSkillType == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.SkillType);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherSkillType = matcher;
            }

            // Returns the cached SkillType matcher; the property has no setter, so callers cannot
            // replace it.
            return _matcherSkillType;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherSmallPlane;

    public static Entitas.IMatcher<GameEntity> SmallPlane {
        get {
            if (_matcherSmallPlane == null) {
                // SmallPlane entities match whether or not they also carry Plane.
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.SmallPlane);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherSmallPlane = matcher;
            }

            return _matcherSmallPlane;
        }
    }

    /// <summary>
    /// Cache for the Speed matcher; ExtraSpeed, BulletSpeed and SpeedPercent each have their own.
    /// </summary>
    static Entitas.IMatcher<GameEntity> _matcherSpeed;

    public static Entitas.IMatcher<GameEntity> Speed {
        get {
            if (_matcherSpeed == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.Speed);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherSpeed = matcher;
            }

            return _matcherSpeed;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherSpeedPercent;

    public static Entitas.IMatcher<GameEntity> SpeedPercent {
        get {
            if (_matcherSpeedPercent == null) {
                // Only the presence of SpeedPercent counts; the percentage stored in it does not
                // affect matching.
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.SpeedPercent);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherSpeedPercent = matcher;
            }

            return _matcherSpeedPercent;
        }
    }

    /// <summary>
    /// Null until Tick is first read; AIChangeStateCurrentTick and AIChangeStateTotalTick are
    /// separate indices with separate caches.
    /// </summary>
    static Entitas.IMatcher<GameEntity> _matcherTick;

    public static Entitas.IMatcher<GameEntity> Tick {
        get {
            if (_matcherTick == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.Tick);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherTick = matcher;
            }

            return _matcherTick;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherTotalHealth;

    public static Entitas.IMatcher<GameEntity> TotalHealth {
        get {
            if (_matcherTotalHealth == null) {
                // Requires TotalHealth; pair it with CurrentHealth through AllOf to select
                // entities carrying both.
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.TotalHealth);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherTotalHealth = matcher;
            }

            return _matcherTotalHealth;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherType;

    /// <summary>
    /// Returns the Type matcher; BulletType and SkillType are separate indices.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> Type {
        get {
            if (_matcherType == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.Type);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherType = matcher;
            }

            return _matcherType;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherUpGradePoints;

    public static Entitas.IMatcher<GameEntity> UpGradePoints {
        get {
            if (_matcherUpGradePoints == null) {
                // Matches entities holding UpGradePoints; HaveUpGrade and CurrentUpGrade are
                // separate indices.
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.UpGradePoints);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherUpGradePoints = matcher;
            }

            return _matcherUpGradePoints;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherWidth;

    public static Entitas.IMatcher<GameEntity> Width {
        get {
            if (_matcherWidth == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.Width);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherWidth = matcher;
            }

            // Returns the Width matcher; like every property above, the first read builds and
            // caches it and later reads reuse it.
            return _matcherWidth;
        }
    }


    /// <summary>
    /// Builds a new all-of matcher on each call from raw indices such as GameComponentsLookup
    /// values. Entitas sorts them and drops duplicates, so AllOf(5, 2, 5) requires indices 2 and 5
    /// and equals AllOf(2, 5). Unlike the properties, nothing is cached and no componentNames are
    /// attached, so the result prints bare numbers. The returned IAllOfMatcher can be narrowed
    /// further with AnyOf or NoneOf.
    /// </summary>
    public static Entitas.IAllOfMatcher<GameEntity> AllOf(params int[] indices) {
        return Entitas.Matcher<GameEntity>.AllOf(indices);
    }

    /// <summary>
    /// Merges other matchers into one all-of matcher. Entitas takes exactly one index from each
    /// input and throws if any input holds more or fewer, so the single-index properties above fit.
    /// For example, AllOf(CurrentHealth, TotalHealth) requires both components. The result takes
    /// its component names from the inputs.
    /// </summary>
    public static Entitas.IAllOfMatcher<GameEntity> AllOf(params Entitas.IMatcher<GameEntity>[] matchers) {
        return Entitas.Matcher<GameEntity>.AllOf(matchers);
    }

    /// <summary>
    /// Builds a new any-of matcher from raw indices, matching an entity that has at least one of
    /// them; duplicate indices collapse as in AllOf. Nothing is cached or named here.
    /// </summary>
    public static Entitas.IAnyOfMatcher<GameEntity> AnyOf(params int[] indices) {
        return Entitas.Matcher<GameEntity>.AnyOf(indices);
    }

    /// <summary>
    /// Any-of over other matchers, with the same one-index-per-input rule as the matcher AllOf
    /// overload. For example, AnyOf(Bullet, SideBullet, BackBullet) selects entities holding any of
    /// the three.
    /// </summary>
    public static Entitas.IAnyOfMatcher<GameEntity> AnyOf(params Entitas.IMatcher<GameEntity>[] matchers) {
        return Entitas.Matcher<GameEntity>.AnyOf(matchers);
    }
}
