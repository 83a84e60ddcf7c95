// Spawn table kinds of a world (DBC_Attribute_World.SpawnTableType).
public class SpawnPointManager
{
	public static class eSpawnTableType
	{
		// The weekday dungeon is today's world: the one with today's weekday spawn script, as UDayofWeekItem picks it.
		public static int Weekly_Dungeon { get { return Global.GetDayOfWeekValue(); } }
	}
}
