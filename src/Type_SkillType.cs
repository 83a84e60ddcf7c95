// Skill kinds (Skill_Type of the skill table), as PlayerSkill dispatches them.
public enum Type_SkillType
{
	Actor = 1,
	Buff = 2,
	Debuff = 3,
	CondBuff = 4
}
