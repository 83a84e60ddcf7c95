/*
 * Maps each row of the NPC_Spawn_Kael table to an object of mostly integer columns and offers
 * static lookups over it. GetById converts the id to int and keeps each loaded row in a static
 * dictionary, so the loader is asked once per key. First, Select and RawCount forward every call
 * to the loader without caching.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using DesignTable.Loader;
using Convert = System.Convert;

[SQLite.Table("NPC_Spawn_Kael")]
public class DBC_NPC_Spawn_Kael {
    /// <summary>
    /// Lives for the whole process and only grows; nothing here evicts or refreshes an entry.
    /// </summary>
    private static Dictionary<int, DBC_NPC_Spawn_Kael> DBCTable = new Dictionary<int, DBC_NPC_Spawn_Kael>();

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
	
	public static DBC_NPC_Spawn_Kael GetById(object id) {
		DBC_NPC_Spawn_Kael ret = null;
        // The key is the converted int, so GetById(7) and GetById(7L) share one entry, though the
        // loader receives the original object.
        int uid = Convert.ToInt32(id);
        if (!DBCTable.TryGetValue(uid, out ret)) {
            ret = DesignTableLoader.instance.GetById<DBC_NPC_Spawn_Kael>(id);
            // Stores the loader's result as it is, null included, so a repeated miss is also
            // answered from here.
            DBCTable.Add(uid, ret);
        }

	    return ret;
	}
	
	public static DBC_NPC_Spawn_Kael First(Expression<System.Func<DBC_NPC_Spawn_Kael, bool>> predicate) {
		return DesignTableLoader.instance.First<DBC_NPC_Spawn_Kael>(predicate);
	}
	
	public static List<DBC_NPC_Spawn_Kael> Select() {
		return DesignTableLoader.instance.Select<DBC_NPC_Spawn_Kael>();
	}
	 
	public static List<DBC_NPC_Spawn_Kael> Select(Expression<System.Func<DBC_NPC_Spawn_Kael, bool>> predicate) {
		return DesignTableLoader.instance.Select<DBC_NPC_Spawn_Kael>(predicate);
	}
	
	public static long RawCount() {
		return DesignTableLoader.instance.Count<DBC_NPC_Spawn_Kael>();
	}
	
	public static long RawCount(Expression<System.Func<DBC_NPC_Spawn_Kael, bool>> predicate) {
		return  DesignTableLoader.instance.Count<DBC_NPC_Spawn_Kael>(predicate);
	}
}
