/// <summary>
/// Six store item value types, numbered 0 to 5 from ScoreBonus to BombOn.
/// </summary>
public enum STOREITEM_VALUETYPE
{
	ScoreBonus,
	MagneticRange,
	SaveShield,
	BossStunner,
	HyperBooster,
	BombOn
}
