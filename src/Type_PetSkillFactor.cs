// Pet skill factors: the Type_PetSkillFactor table IDs.
public enum Type_PetSkillFactor
{
	TargetAttack = 1,
	Turn_TargetAttack = 2,
	ChildRescue = 3,
	PeneAttack = 4,
	Turn_MoveAttack = 5,
	Buff_Survive = 6,
	Make_Item = 7,
	Twist = 8,
	Circle_AreaAttack = 9,
	AllStop = 10,
	Slow = 11,
	Stun = 12,
	Buff_Demage = 13
}
