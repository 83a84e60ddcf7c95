// Boss skill type compared with DBC_Attribute_BossSkill.Skill_Type.
public enum MonsterAttackType
{
	NORMAL_ATTACK_3 = 3
}
