/*
 * Holds rows of the NPC_LootingCount table, each a CountID with a Count and a Chance, read through
 * DesignTableLoader.instance. GetById loads a row once per ID and keeps it in DBCTable, while
 * First, Select and RawCount pass straight to the loader.
 */
using SQLite;
using System;
using System.Linq;
using System.Collections.Generic;
using DesignTable.Loader;

[Table("NPC_LootingCount")]
public class DBC_NPC_LootingCount
{
    public DBC_NPC_LootingCount()
    {
    }
    
    private static Dictionary<int, DBC_NPC_LootingCount> DBCTable = new Dictionary<int, DBC_NPC_LootingCount>();
    
    [PrimaryKey]
	public int ID { get; set;}
	public int CountID { get; set;}
	/// <summary>
	/// A stored column value, not a row count; counting the rows of this table goes through
	/// RawCount.
	/// </summary>
	public int Count { get; set;}
	public int Chance { get; set;}
    
    
    public static DBC_NPC_LootingCount GetById(object id)
    {
        DBC_NPC_LootingCount _entry = null;
        
        int _id = Convert.ToInt32(id);
        if (DBCTable.TryGetValue(_id, out _entry))
        {
            return _entry;
        }
        
        _entry = DesignTableLoader.instance.GetById<DBC_NPC_LootingCount>(id);
        DBCTable.Add(_id, _entry);
        return _entry;
    }
    
    public static DBC_NPC_LootingCount First(System.Linq.Expressions.Expression<Func<DBC_NPC_LootingCount, bool>> predicate)
    {
        return DesignTableLoader.instance.First(predicate);
    }
    
    public static List<DBC_NPC_LootingCount> Select()
    {
        return DesignTableLoader.instance.Select<DBC_NPC_LootingCount>();
    }

    /// <summary>
    /// Filters in the loader, e.g. Select(x =&gt; x.CountID == 3) returns every row with CountID 3;
    /// those rows are not added to DBCTable.
    /// </summary>
    public static List<DBC_NPC_LootingCount> Select(System.Linq.Expressions.Expression<Func<DBC_NPC_LootingCount, bool>> predicate)
    {
        return DesignTableLoader.instance.Select<DBC_NPC_LootingCount>(predicate);
    }
    
    public static long RawCount(System.Linq.Expressions.Expression<Func<DBC_NPC_LootingCount, bool>> predicate)
    {
        return DesignTableLoader.instance.Count(predicate);
    }

    public static long RawCount()
    {
        return DesignTableLoader.instance.Count<DBC_NPC_LootingCount>();
    }
}
