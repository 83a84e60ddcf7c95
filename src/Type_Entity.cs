// Entity types: the Type_Entity table IDs (NPC ability Entity_Type).
public enum Type_Entity
{
	None = 0,
	GhostBomb = 1
}
