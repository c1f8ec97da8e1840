/*
 * Groups the enums that the game's components store: move directions, bullet upgrades, bullet
 * types, AI states, skills, button and lock-fire input states, right-stick modes and game-over
 * branches.
 */
using UnityEngine;

public class EnumType
{
    public enum Way
    {
        up,down,left,right
    }
    public enum BulletUpGrade
    {
        none,
        BulletLevelUpNumUp,
        BulletLevelUpPowerUp,
        BulletLevelUpAttackRangeUp,
        BulletLevelUpHitRangeDown,
        BulletLevelUpHitRangeUp,
        BulletLevelUpAttackSpeedUp,
        BulletLevelUpRuningNumUp,
    }

	/// <summary>
	/// Unlike most enums here, none is the last member, so a default-initialised BulletType is
	/// missile, not none; keep this order in mind when checking for an unset value.
	/// </summary>
	public enum BulletType{
		missile,    //导弹
		smallPlane,  //小飞机
		multiBullet,   //散弹
		laser,   //激光
		runningFire,   //旋火
		none, //无
}
	public enum AIState{
		none,
		follow,  //追击
		escape,
		findHealthProp,
		findExpProp,
		useSkill,
		center
	}
		
	public enum SkillType{
		none,
		speedUp,
		flash,
		shield
	}

    public enum ButtonState
    {
        none,
        down,
        up
    }

    public enum GameOverBranch
    {
        none,
        reward,
        toMainCanvas,
        reviveCanvas,
        revive,
        restart
    }
    public enum RightJoyStickMode
    {
        click,
        joyStick
    }
    public enum LockFireInputState
    {
        stop,
        start
    }
}
