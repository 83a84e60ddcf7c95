/*
 * Describes one row of the NPC_Spawn_Zaha table and wraps the loader's queries for it in static
 * methods. Lookup by id goes through a lazily filled static dictionary. Predicate queries, full
 * selects and counts go to the loader on every call. Rows returned by Select are not put into the
 * cache, so a GetById after a Select still loads that row once.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using DesignTable.Loader;
using Convert = System.Convert;

[SQLite.Table("NPC_Spawn_Zaha")]
public class DBC_NPC_Spawn_Zaha {
    /// <summary>
    /// Keyed by Convert.ToInt32 of the caller's id, so a boxed int, a long or the numeric string
    /// "7" all reach the same entry 7.
    /// </summary>
    private static Dictionary<int, DBC_NPC_Spawn_Zaha> DBCTable = new Dictionary<int, DBC_NPC_Spawn_Zaha>();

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
	
	public static DBC_NPC_Spawn_Zaha GetById(object id) {
		DBC_NPC_Spawn_Zaha ret = null;
        int uid = Convert.ToInt32(id);
        if (!DBCTable.TryGetValue(uid, out ret)) {
            // If the loader throws here, nothing is added, and the next lookup for this id tries
            // the loader again.
            ret = DesignTableLoader.instance.GetById<DBC_NPC_Spawn_Zaha>(id);
            DBCTable.Add(uid, ret);
        }

	    return ret;
	}
	
	public static DBC_NPC_Spawn_Zaha First(Expression<System.Func<DBC_NPC_Spawn_Zaha, bool>> predicate) {
		return DesignTableLoader.instance.First<DBC_NPC_Spawn_Zaha>(predicate);
	}
	
	public static List<DBC_NPC_Spawn_Zaha> Select() {
		return DesignTableLoader.instance.Select<DBC_NPC_Spawn_Zaha>();
	}
	 
	public static List<DBC_NPC_Spawn_Zaha> Select(Expression<System.Func<DBC_NPC_Spawn_Zaha, bool>> predicate) {
		return DesignTableLoader.instance.Select<DBC_NPC_Spawn_Zaha>(predicate);
	}
	
	public static long RawCount() {
		return DesignTableLoader.instance.Count<DBC_NPC_Spawn_Zaha>();
	}
	
	public static long RawCount(Expression<System.Func<DBC_NPC_Spawn_Zaha, bool>> predicate) {
		return  DesignTableLoader.instance.Count<DBC_NPC_Spawn_Zaha>(predicate);
	}
}
