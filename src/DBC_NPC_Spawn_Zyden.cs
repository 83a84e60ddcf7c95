/*
 * Holds the columns of one NPC_Spawn_Zyden row and static helpers that read the table through the
 * shared loader. GetById is the only cached path: it converts the id to int, checks a static
 * dictionary and, on a miss, loads the row and records it. Both Select overloads, both RawCount
 * overloads and First query the loader each time, so they see what it returns now rather than
 * cached rows.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using DesignTable.Loader;
using Convert = System.Convert;

[SQLite.Table("NPC_Spawn_Zyden")]
public class DBC_NPC_Spawn_Zyden {
    /// <summary>
    /// Filled only by GetById and never cleared, so a row once fetched is reused for the rest of
    /// the process.
    /// </summary>
    private static Dictionary<int, DBC_NPC_Spawn_Zyden> DBCTable = new Dictionary<int, DBC_NPC_Spawn_Zyden>();

	[SQLite.PrimaryKey]
	public int ID { get; set; }
	public int WorldID { get; set; }
	public int StageID { get; set; }
	public int Spawn_Time { get; set; }
	public int ApproachID { get; set; }
	public bool SpawnPause { get; set; }
	public string NameKOR { get; set; }
	public int NPCAbility_ID { get; set; }
	public int NPCAI_ID { get; set; }
	public int BossID { get; set; }
	public int Attack_Add_Value { get; set; }
	public double Speed_Add_Value { get; set; }
	public int HP_Add_Value { get; set; }
	public int DropCountID { get; set; }
	public int DropMarkID { get; set; }
	public int HalloweenChild { get; set; }
	public int Door_Num { get; set; }
	public int Stand_Ani { get; set; }
	public int Approach_Time { get; set; }
	public int Knock_Time { get; set; }
	public int Tutorial_Type { get; set; }
	
	public static DBC_NPC_Spawn_Zyden GetById(object id) {
		DBC_NPC_Spawn_Zyden ret = null;
        // Convert.ToInt32 throws for values that are not numeric or do not fit in an int, before
        // the cache is touched.
        int uid = Convert.ToInt32(id);
        if (!DBCTable.TryGetValue(uid, out ret)) {
            ret = DesignTableLoader.instance.GetById<DBC_NPC_Spawn_Zyden>(id);
            DBCTable.Add(uid, ret);
        }

	    return ret;
	}
	
	public static DBC_NPC_Spawn_Zyden First(Expression<System.Func<DBC_NPC_Spawn_Zyden, bool>> predicate) {
		return DesignTableLoader.instance.First<DBC_NPC_Spawn_Zyden>(predicate);
	}
	
	public static List<DBC_NPC_Spawn_Zyden> Select() {
		return DesignTableLoader.instance.Select<DBC_NPC_Spawn_Zyden>();
	}
	 
	public static List<DBC_NPC_Spawn_Zyden> Select(Expression<System.Func<DBC_NPC_Spawn_Zyden, bool>> predicate) {
		return DesignTableLoader.instance.Select<DBC_NPC_Spawn_Zyden>(predicate);
	}
	
	public static long RawCount() {
		return DesignTableLoader.instance.Count<DBC_NPC_Spawn_Zyden>();
	}
	
	public static long RawCount(Expression<System.Func<DBC_NPC_Spawn_Zyden, bool>> predicate) {
		return  DesignTableLoader.instance.Count<DBC_NPC_Spawn_Zyden>(predicate);
	}
}
