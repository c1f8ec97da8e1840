/*
 * Assembles the per-frame game pipeline as one Entitas Feature. Each system gets the same Contexts
 * and is registered in a fixed order. Creation systems come first, then input, upgrades, movement,
 * firing, damage and skills, then AI and death handling, with the clean-up systems last. Entitas
 * runs a Feature's children in the order they were added, so each later system sees the components
 * that earlier systems set during the same frame.
 */
using System;

using UnityEngine;
using Entitas;
using Entitas.CodeGeneration.Attributes;
using Random = UnityEngine.Random;
using DG.Tweening;

public class MainSystem : Feature
{
    /// <summary>
    /// The string passed to the base constructor is only the Feature's name; it does not select a
    /// context, since every system reads from ctx.
    /// </summary>
    public MainSystem(Contexts ctx) : base("planeContext")
    {
        Add(new CreatePlaneViewSystem(ctx));
        Add(new CreateAirFlowSystem(ctx));
        Add(new CreateBlackCloudSystem(ctx));
        Add(new CreateCloudSystem(ctx));
        Add(new CreateHealthpropSystem(ctx));
        Add(new CreateExppropSystem(ctx));
        Add(new HealthRecoverSystem(ctx));
        Add(new ExpSystem(ctx));
        // Input entities are created and then processed before MoveSystem and SkillSystem run, so
        // those systems act on this frame's input rather than the previous one.
        Add(new CreateInputEntitySystem(ctx));
        Add(new InputSystem(ctx));
        Add(new AIUseUpgradePointSystem(ctx));
        Add(new ExpUpGradeSystem(ctx));
        Add(new ReplaceBulletTypeSystem(ctx));
        Add(new ChangePlaneBulletLevelUpSystem(ctx));
        Add(new FlashSystem(ctx));
        Add(new MoveSystem(ctx));
        Add(new AirFlowSystem(ctx));
        Add(new CreateLockFireSystem(ctx));
        Add(new LockFireCheckSystem(ctx));
        Add(new CreateSmallPlaneSystem(ctx));
        Add(new SmallPlaneMoveSystem(ctx));
        Add(new AttackSpeedSystem(ctx));
        Add(new CreateExtraBulletSystem(ctx));
        Add(new FireSystem(ctx));
        Add(new CreateBulletSystem(ctx));
        Add(new BulletAttackPowerSystem(ctx));
        Add(new SkillSystem(ctx));
        Add(new InputSkillCoolDownSystem(ctx));
        Add(new BulletMoveSystem(ctx));
        Add(new AttackRangeSystem(ctx));
        Add(new CreateHurtEntitySystem(ctx));
        Add(new HurtColliderSystem(ctx));
        Add(new CloseLaserSystem(ctx));
        Add(new LaserHitDamgeSystem(ctx));
        Add(new HurtHealthSystem(ctx));
        Add(new ExtraBulletDamageSystem(ctx));
        Add(new ResetSkillSystem(ctx));
        Add(new CameraMoveSystem(ctx));
        Add(new CleanSmallPlaneSystem(ctx));
        Add(new CreateBulletHitEffectSystem(ctx));
        Add(new AIStateSystem(ctx));
        Add(new AIInputSystem(ctx));
        Add(new SkillLastTimeSystem(ctx));
        // The three clean-up systems are added last so that every system above can still read this
        // frame's entities and input before they are removed.
        Add(new DiedSystem(ctx));
        Add(new CleanGameObjectSystem(ctx));
        Add(new CleanEntitySystem(ctx));
        Add(new CleanInputSystem(ctx));
    }
}
