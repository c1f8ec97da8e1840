/// <summary>
/// Assigns each component of the Game context a fixed integer index and keeps, in two parallel
/// arrays, the display name and the CLR type stored at that same index. Each constant is used as a
/// subscript into componentNames and componentTypes, and TotalComponents gives their shared length.
/// GameContext passes both arrays to Entitas.ContextInfo and the same count, 106, to its base
/// constructor. The indices run without gaps from 0 to 105, so all three lists must stay in step.
/// Adding, removing or reordering a component shifts every later index, so the constants, both
/// arrays and the count must be edited together.
/// </summary>
public static class GameComponentsLookup {

    /// <summary>
    /// Indices start at zero because they subscript the arrays directly, so the first element of
    /// both componentNames and componentTypes belongs to this constant.
    /// </summary>
    public const int AddedWeaponParam = 0;
    public const int AIChangeStateCurrentTick = 1;
    public const int AIChangeStateTotalTick = 2;
    /// <summary>
    /// AI sits at index 3, after the two AIChangeState entries, so its name and type are the fourth
    /// element of each array and not the first AI-prefixed one.
    /// </summary>
    public const int AI = 3;
    public const int AIEscapeRange = 4;
    public const int AIFindHealthUnderHealth = 5;
    public const int AIFollowTime = 6;
    public const int AirFlow = 7;
    public const int AirFlowEntity = 8;
    public const int AISearchRange = 9;
    public const int AIState = 10;
    public const int AITarget = 11;
    public const int AttackPower = 12;
    public const int AttackRange = 13;
    public const int AttackSpeed = 14;
    public const int AttackSpeedCoolDown = 15;
    public const int BackBullet = 16;
    public const int BlackCloud = 17;
    public const int BulletBombRange = 18;
    public const int Bullet = 19;
    public const int BulletHitEFX = 20;
    public const int BulletLevelUpAttackRangeUp = 21;
    public const int BulletLevelUpAttackSpeedUp = 22;
    public const int BulletLevelUpHitRangeDown = 23;
    public const int BulletLevelUpHitRangeUp = 24;
    public const int BulletLevelUpNumUp = 25;
    public const int BulletLevelUpPowerUp = 26;
    public const int BulletLevelUpRangeUp = 27;
    public const int BulletLevelUpRuningNumUp = 28;
    public const int BulletPlane = 29;
    public const int BulletSpeed = 30;
    public const int BulletType = 31;
    public const int Camera = 32;
    public const int CanFire = 33;
    public const int CanLockFire = 34;
    public const int Cloud = 35;
    public const int CreateHurt = 36;
    public const int Crit = 37;
    /// <summary>
    /// Index 38 holds the type CurrentExp, which is declared without the Component suffix that most
    /// types here carry. Its type name therefore cannot be built from the string in componentNames,
    /// so read it from componentTypes[38].
    /// </summary>
    public const int CurrentExp = 38;
    public const int CurrentHealth = 39;
    public const int CurrentUpGrade = 40;
    public const int Destroy = 41;
    public const int Died = 42;
    public const int EndPosition = 43;
    /// <summary>
    /// Expprop, like Healthprop at 51 and propcapacity at 85, keeps the same casing in
    /// componentNames as in the constant, so anything matching these names as text must use that
    /// exact spelling.
    /// </summary>
    public const int Expprop = 44;
    public const int ExtraSpeed = 45;
    public const int FirePress = 46;
    public const int FlashDistance = 47;
    public const int GameObject = 48;
    public const int HaveUpGrade = 49;
    /// <summary>
    /// Index 50 pairs with the type HealthDamagePercent, another entry without the Component
    /// suffix.
    /// </summary>
    public const int HealthDamagePercent = 50;
    public const int Healthprop = 51;
    public const int HealthRecover = 52;
    public const int HurtCollider = 53;
    public const int Hurt = 54;
    /// <summary>
    /// Index 55 pairs with HurtPosition, the third type in the table that lacks the Component
    /// suffix; the other two are at 38 and 50.
    /// </summary>
    public const int HurtPosition = 55;
    public const int HurtSource = 56;
    public const int HurtTarget = 57;
    public const int HurtValue = 58;
    public const int ID = 59;
    public const int InAirFlow = 60;
    public const int InBlackCloud = 61;
    public const int InCloud = 62;
    public const int Index = 63;
    public const int InitPos = 64;
    public const int InitRotation = 65;
    public const int InPool = 66;
    public const int Input = 67;
    public const int InputMovePress = 68;
    public const int InputMoveWay = 69;
    public const int KillNum = 70;
    public const int LastBulletUpGrade = 71;
    public const int Level = 72;
    public const int LockFireInput = 73;
    public const int LockFireRange = 74;
    public const int LockFireTargetID = 75;
    public const int LockFireTargetPos = 76;
    public const int Name = 77;
    public const int NextDirection = 78;
    public const int NextExp = 79;
    public const int NextPosition = 80;
    public const int NoHealth = 81;
    public const int Plane = 82;
    public const int Position = 83;
    public const int Prefab = 84;
    /// <summary>
    /// propcapacity is the only constant that starts with a lowercase letter, and its type,
    /// propcapacityComponent, keeps that spelling.
    /// </summary>
    public const int propcapacity = 85;
    public const int RightInputMoveWay = 86;
    public const int RightJoyStickMode = 87;
    public const int Rotation = 88;
    public const int Scale = 89;
    public const int Score = 90;
    public const int ShieldPercent = 91;
    public const int ShowLaserHit = 92;
    public const int SideBullet = 93;
    public const int Skill = 94;
    public const int SkillCoolDown = 95;
    public const int SkillLastTime = 96;
    public const int SkillType = 97;
    public const int SmallPlane = 98;
    public const int Speed = 99;
    public const int SpeedPercent = 100;
    public const int Tick = 101;
    public const int TotalHealth = 102;
    public const int Type = 103;
    public const int UpGradePoints = 104;
    /// <summary>
    /// Width is the last component, at index 105, which is one less than TotalComponents.
    /// </summary>
    public const int Width = 105;

    /// <summary>
    /// Number of components, equal to the highest index plus one (105 + 1 = 106) and to the length
    /// of both arrays. GameContext repeats the literal 106 rather than reading this constant, so
    /// changing the count means editing both places.
    /// </summary>
    public const int TotalComponents = 106;

    /// <summary>
    /// Display names, one per index: componentNames[i] is the name of the component whose constant
    /// equals i. For example, componentNames[Position] is "Position" at 83. GameContext hands this
    /// array to ContextInfo together with componentTypes.
    /// </summary>
    public static readonly string[] componentNames = {
        "AddedWeaponParam",
        "AIChangeStateCurrentTick",
        "AIChangeStateTotalTick",
        "AI",
        "AIEscapeRange",
        "AIFindHealthUnderHealth",
        "AIFollowTime",
        "AirFlow",
        "AirFlowEntity",
        "AISearchRange",
        "AIState",
        "AITarget",
        "AttackPower",
        "AttackRange",
        "AttackSpeed",
        "AttackSpeedCoolDown",
        "BackBullet",
        "BlackCloud",
        "BulletBombRange",
        "Bullet",
        "BulletHitEFX",
        "BulletLevelUpAttackRangeUp",
        "BulletLevelUpAttackSpeedUp",
        "BulletLevelUpHitRangeDown",
        "BulletLevelUpHitRangeUp",
        "BulletLevelUpNumUp",
        "BulletLevelUpPowerUp",
        "BulletLevelUpRangeUp",
        "BulletLevelUpRuningNumUp",
        "BulletPlane",
        "BulletSpeed",
        "BulletType",
        "Camera",
        "CanFire",
        "CanLockFire",
        "Cloud",
        "CreateHurt",
        "Crit",
        "CurrentExp",
        "CurrentHealth",
        "CurrentUpGrade",
        "Destroy",
        "Died",
        "EndPosition",
        "Expprop",
        "ExtraSpeed",
        "FirePress",
        "FlashDistance",
        "GameObject",
        "HaveUpGrade",
        "HealthDamagePercent",
        "Healthprop",
        "HealthRecover",
        "HurtCollider",
        "Hurt",
        "HurtPosition",
        "HurtSource",
        "HurtTarget",
        "HurtValue",
        "ID",
        "InAirFlow",
        "InBlackCloud",
        "InCloud",
        "Index",
        "InitPos",
        "InitRotation",
        "InPool",
        "Input",
        "InputMovePress",
        "InputMoveWay",
        "KillNum",
        "LastBulletUpGrade",
        "Level",
        "LockFireInput",
        "LockFireRange",
        "LockFireTargetID",
        "LockFireTargetPos",
        "Name",
        "NextDirection",
        "NextExp",
        "NextPosition",
        "NoHealth",
        "Plane",
        "Position",
        "Prefab",
        "propcapacity",
        "RightInputMoveWay",
        "RightJoyStickMode",
        "Rotation",
        "Scale",
        "Score",
        "ShieldPercent",
        "ShowLaserHit",
        "SideBullet",
        "Skill",
        "SkillCoolDown",
        "SkillLastTime",
        "SkillType",
        "SmallPlane",
        "Speed",
        "SpeedPercent",
        "Tick",
        "TotalHealth",
        "Type",
        "UpGradePoints",
        "Width"
    };

    /// <summary>
    /// Component types in the same order as componentNames, so componentTypes[Hurt], at 54, is
    /// HurtComponent. The field is readonly only as a reference, so the elements of the array can
    /// still be overwritten.
    /// </summary>
    public static readonly System.Type[] componentTypes = {
        typeof(AddedWeaponParamComponent),
        typeof(AIChangeStateCurrentTickComponent),
        typeof(AIChangeStateTotalTickComponent),
        typeof(AIComponent),
        typeof(AIEscapeRangeComponent),
        typeof(AIFindHealthUnderHealthComponent),
        typeof(AIFollowTimeComponent),
        typeof(AirFlowComponent),
        typeof(AirFlowEntityComponent),
        typeof(AISearchRangeComponent),
        typeof(AIStateComponent),
        typeof(AITargetComponent),
        typeof(AttackPowerComponent),
        typeof(AttackRangeComponent),
        typeof(AttackSpeedComponent),
        typeof(AttackSpeedCoolDownComponent),
        typeof(BackBulletComponent),
        typeof(BlackCloudComponent),
        typeof(BulletBombRangeComponent),
        typeof(BulletComponent),
        typeof(BulletHitEFXComponent),
        typeof(BulletLevelUpAttackRangeUpComponent),
        typeof(BulletLevelUpAttackSpeedUpComponent),
        typeof(BulletLevelUpHitRangeDownComponent),
        typeof(BulletLevelUpHitRangeUpComponent),
        typeof(BulletLevelUpNumUpComponent),
        typeof(BulletLevelUpPowerUpComponent),
        typeof(BulletLevelUpRangeUpComponent),
        typeof(BulletLevelUpRuningNumUpComponent),
        typeof(BulletPlaneComponent),
        typeof(BulletSpeedComponent),
        typeof(BulletTypeComponent),
        typeof(CameraComponent),
        typeof(CanFireComponent),
        typeof(CanLockFireComponent),
        typeof(CloudComponent),
        typeof(CreateHurtComponent),
        typeof(CritComponent),
        typeof(CurrentExp),
        typeof(CurrentHealthComponent),
        typeof(CurrentUpGradeComponent),
        typeof(DestroyComponent),
        typeof(DiedComponent),
        typeof(EndPositionComponent),
        typeof(ExppropComponent),
        typeof(ExtraSpeedComponent),
        typeof(FirePressComponent),
        typeof(FlashDistanceComponent),
        typeof(GameObjectComponent),
        typeof(HaveUpGradeComponent),
        typeof(HealthDamagePercent),
        typeof(HealthpropComponent),
        typeof(HealthRecoverComponent),
        typeof(HurtColliderComponent),
        typeof(HurtComponent),
        typeof(HurtPosition),
        typeof(HurtSourceComponent),
        typeof(HurtTargetComponent),
        typeof(HurtValueComponent),
        typeof(IDComponent),
        typeof(InAirFlowComponent),
        typeof(InBlackCloudComponent),
        typeof(InCloudComponent),
        typeof(IndexComponent),
        typeof(InitPosComponent),
        typeof(InitRotationComponent),
        typeof(InPoolComponent),
        typeof(InputComponent),
        typeof(InputMovePressComponent),
        typeof(InputMoveWayComponent),
        typeof(KillNumComponent),
        typeof(LastBulletUpGradeComponent),
        typeof(LevelComponent),
        typeof(LockFireInputComponent),
        typeof(LockFireRangeComponent),
        typeof(LockFireTargetIDComponent),
        typeof(LockFireTargetPosComponent),
        typeof(NameComponent),
        typeof(NextDirectionComponent),
        typeof(NextExpComponent),
        typeof(NextPositionComponent),
        typeof(NoHealthComponent),
        typeof(PlaneComponent),
        typeof(PositionComponent),
        typeof(PrefabComponent),
        typeof(propcapacityComponent),
        typeof(RightInputMoveWayComponent),
        typeof(RightJoyStickModeComponent),
        typeof(RotationComponent),
        typeof(ScaleComponent),
        typeof(ScoreComponent),
        typeof(ShieldPercentComponent),
        typeof(ShowLaserHitComponent),
        typeof(SideBulletComponent),
        typeof(SkillComponent),
        typeof(SkillCoolDownComponent),
        typeof(SkillLastTimeComponent),
        typeof(SkillTypeComponent),
        typeof(SmallPlaneComponent),
        typeof(SpeedComponent),
        typeof(SpeedPercentComponent),
        typeof(TickComponent),
        typeof(TotalHealthComponent),
        typeof(TypeComponent),
        typeof(UpGradePointsComponent),
        typeof(WidthComponent)
    };
}
