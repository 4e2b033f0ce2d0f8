/*
 * Shared enums name the weapon subtypes, the shape used to check splash damage (circle, capsule or
 * box) and whether it hits once or each tick.
 */
#region global definition
public enum SUB_TYPE
{
	None,
	Rocket1,
	Rocket2,
	Rocket3,
	Laser1,
	Laser2,
	Laser3,
	Gun1,
	Gun2,
	Gun3,
	Drill1,
	Drill2,
	Drill3,
	Flame1,
	Flame2,
	Flame3,
	Trooper,
	Buster,
	Phantom,
	Crescendo1,
	Crescendo2
}

public enum SplashDamageCheckPatern
{
	Circle,
	Capsule,
	Box
}

public enum SplashDamageType
{
	Once,
	Tick
}
#endregion
