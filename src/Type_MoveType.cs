// NPC move types: the Type_MoveType table IDs.
public enum Type_MoveType
{
	Class_None = 0,
	F_Move = 1,
	FB_Move = 2,
	RL_Move = 3,
	Random_Move = 4
}
