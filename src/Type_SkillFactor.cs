// Skill factors: the Type_SkillFactor table IDs.
public enum Type_SkillFactor
{
	None = 0,
	Magnet = 1,
	Gold = 2,
	Score = 3,
	Hp = 4,
	EveryAttack = 5,
	Stun = 6,
	Slow = 7,
	AcrossBomb = 8,
	DoorBomb = 9,
	AlloutAttack = 10,
	SpecialPointFull = 11,
	Attack = 12,
	RapidAttack = 13,
	RangeAttack = 14
}
