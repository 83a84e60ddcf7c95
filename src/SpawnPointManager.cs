// Spawn table kinds of a world (DBC_Attribute_World.SpawnTableType).
public class SpawnPointManager
{
	public enum eSpawnTableType
	{
		// The weekday dungeon worlds use the weekday spawn scripts (Monday first).
		Weekly_Dungeon = (int)Type_SpawnScript.NPC_Spawn_Mon
	}
}
