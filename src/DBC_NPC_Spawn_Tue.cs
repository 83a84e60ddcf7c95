/*
 * Maps the NPC_Spawn_Tue table, one row per spawn entry with world, stage, timing, stat add-ons
 * and drop IDs, onto objects served through DesignTableLoader.instance. GetById caches each row by
 * ID in this class's own DBCTable, while First, Select and RawCount query the loader on every
 * call. DBC_NPC_Spawn_Tutorial has the same columns but its own table and cache, so one ID can
 * name different rows in the two.
 */
using SQLite;
using System;
using System.Linq;
using System.Collections.Generic;
using DesignTable.Loader;

[Table("NPC_Spawn_Tue")]
public class DBC_NPC_Spawn_Tue
{
    public DBC_NPC_Spawn_Tue()
    {
    }
    
    private static Dictionary<int, DBC_NPC_Spawn_Tue> DBCTable = new Dictionary<int, DBC_NPC_Spawn_Tue>();
    
    [PrimaryKey]
	public int ID { get; set;}
	public int WorldID { get; set;}
	public int StageID { get; set;}
	public int Spawn_Time { get; set;}
	public int ApproachID { get; set;}
	public bool SpawnPause { get; set;}
	public string NameKOR { get; set;}
	public string Name_Eng { get; set;}
	public int NPCAbility_ID { get; set;}
	public int NPCAI_ID { get; set;}
	public int BossID { get; set;}
	public int Attack_Add_Value { get; set;}
	/// <summary>
	/// The only double column here; the other _Add_Value columns are int.
	/// </summary>
	public double Speed_Add_Value { get; set;}
	public int HP_Add_Value { get; set;}
	public int DropCountID { get; set;}
	public int DropMarkID { get; set;}
	public int HalloweenChild { get; set;}
	public string HalloweenChild_Eng { get; set;}
	public int Door_Num { get; set;}
	public int Stand_Ani { get; set;}
	public int Approach_Time { get; set;}
	public int Knock_Time { get; set;}
	public int Tutorial_Type { get; set;}
    
    
    public static DBC_NPC_Spawn_Tue GetById(object id)
    {
        DBC_NPC_Spawn_Tue _entry = null;
        
        // Key for DBCTable, so a string id such as "12" and the int 12 share one cached entry.
        int _id = Convert.ToInt32(id);
        if (DBCTable.TryGetValue(_id, out _entry))
        {
            return _entry;
        }
        
        _entry = DesignTableLoader.instance.GetById<DBC_NPC_Spawn_Tue>(id);
        DBCTable.Add(_id, _entry);
        return _entry;
    }
    
    public static DBC_NPC_Spawn_Tue First(System.Linq.Expressions.Expression<Func<DBC_NPC_Spawn_Tue, bool>> predicate)
    {
        return DesignTableLoader.instance.First(predicate);
    }
    
    public static List<DBC_NPC_Spawn_Tue> Select()
    {
        return DesignTableLoader.instance.Select<DBC_NPC_Spawn_Tue>();
    }

    /// <summary>
    /// For example, Select(x =&gt; x.StageID == s) fetches the spawn rows of stage s from the
    /// loader on each call.
    /// </summary>
    public static List<DBC_NPC_Spawn_Tue> Select(System.Linq.Expressions.Expression<Func<DBC_NPC_Spawn_Tue, bool>> predicate)
    {
        return DesignTableLoader.instance.Select<DBC_NPC_Spawn_Tue>(predicate);
    }
    
    public static long RawCount(System.Linq.Expressions.Expression<Func<DBC_NPC_Spawn_Tue, bool>> predicate)
    {
        return DesignTableLoader.instance.Count(predicate);
    }

    public static long RawCount()
    {
        return DesignTableLoader.instance.Count<DBC_NPC_Spawn_Tue>();
    }
}
