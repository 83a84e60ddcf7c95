// Boss skill types: the Type_BossSkill table IDs (DBC_Attribute_BossSkill.Skill_Type).
public enum Type_BossSkill
{
	Move_Attack = 1,
	Position = 2,
	Melee = 3,
	Ranged = 4,
	Ranged_3WayTarget = 5,
	Breath = 6,
	Con_Position = 7,
	Summon = 8,
	Storm4 = 9,
	DevilEye = 10,
	Clone = 11,
	PoisonDrop = 12,
	Laser = 13,
	Weapon_Stab = 14
}
