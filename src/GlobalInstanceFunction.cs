// Shared constants: the world and stage table kind of the ranking dungeon (SpawnTableType, StageTableName).
public static class GlobalInstanceFunction
{
	public const int WORLD_TYPE_RANKING_DUNGEON = (int)Type_SpawnScript.NPC_Spawn_Special;
}
