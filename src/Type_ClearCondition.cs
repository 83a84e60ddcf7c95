// Stage clear conditions: the Type_ClearCondition table IDs.
public enum Type_ClearCondition
{
	AllKill = 1,
	KillCount = 2,
	ClearItem = 3,
	Recovery = 4,
	BossKill = 5,
	ScoreLimit = 6,
	TimeLimit_Failed = 7,
	TimeLimit_Complete = 8,
	RuneCollect01 = 9,
	RuneCollect02 = 10,
	Kidnap = 11,
	ClearTarget = 12
}
