/*
 * Represents rows of the NPC_Spawn_Tutorial table, with the same column set as NPC_Spawn_Tue, read
 * through DesignTableLoader.instance. Because the cache field is static per class, GetById here
 * and in the Tue class fill separate dictionaries, and an entry in one is not seen by the other.
 * Only GetById caches; First, Select and RawCount go to the loader each time.
 */
using SQLite;
using System;
using System.Linq;
using System.Collections.Generic;
using DesignTable.Loader;

[Table("NPC_Spawn_Tutorial")]
public class DBC_NPC_Spawn_Tutorial
{
    public DBC_NPC_Spawn_Tutorial()
    {
    }
    
    /// <summary>
    /// Grows by one entry per distinct ID looked up, misses included, and no code here shrinks it.
    /// </summary>
    private static Dictionary<int, DBC_NPC_Spawn_Tutorial> DBCTable = new Dictionary<int, DBC_NPC_Spawn_Tutorial>();
    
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
	/// Read as a double, while the attack and HP add-ons are int.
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
    
    
    public static DBC_NPC_Spawn_Tutorial GetById(object id)
    {
        DBC_NPC_Spawn_Tutorial _entry = null;
        
        int _id = Convert.ToInt32(id);
        if (DBCTable.TryGetValue(_id, out _entry))
        {
            return _entry;
        }
        
        // Runs only on a cache miss; whatever the loader returns is cached under the converted key
        // before it is returned.
        _entry = DesignTableLoader.instance.GetById<DBC_NPC_Spawn_Tutorial>(id);
        DBCTable.Add(_id, _entry);
        return _entry;
    }
    
    public static DBC_NPC_Spawn_Tutorial First(System.Linq.Expressions.Expression<Func<DBC_NPC_Spawn_Tutorial, bool>> predicate)
    {
        return DesignTableLoader.instance.First(predicate);
    }
    
    public static List<DBC_NPC_Spawn_Tutorial> Select()
    {
        return DesignTableLoader.instance.Select<DBC_NPC_Spawn_Tutorial>();
    }

    public static List<DBC_NPC_Spawn_Tutorial> Select(System.Linq.Expressions.Expression<Func<DBC_NPC_Spawn_Tutorial, bool>> predicate)
    {
        return DesignTableLoader.instance.Select<DBC_NPC_Spawn_Tutorial>(predicate);
    }
    
    public static long RawCount(System.Linq.Expressions.Expression<Func<DBC_NPC_Spawn_Tutorial, bool>> predicate)
    {
        return DesignTableLoader.instance.Count(predicate);
    }

    public static long RawCount()
    {
        return DesignTableLoader.instance.Count<DBC_NPC_Spawn_Tutorial>();
    }
}
