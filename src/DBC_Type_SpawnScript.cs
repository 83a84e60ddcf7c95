/*
 * Maps the Type_SpawnScript table, rows of a byte ID with Name and Name_Ref strings, and reads
 * them through DesignTableLoader.instance. GetById caches by ID in DBCTable, while First, Select
 * and RawCount reach the loader every time.
 */
using SQLite;
using System;
using System.Linq;
using System.Collections.Generic;
using DesignTable.Loader;

[Table("Type_SpawnScript")]
public class DBC_Type_SpawnScript
{
    public DBC_Type_SpawnScript()
    {
    }
    
    /// <summary>
    /// Keyed by int although ID is a byte, so the key comes from Convert.ToInt32 on the caller's id
    /// and not from the row.
    /// </summary>
    private static Dictionary<int, DBC_Type_SpawnScript> DBCTable = new Dictionary<int, DBC_Type_SpawnScript>();
    
    [PrimaryKey]
	public byte ID { get; set;}
	public string Name { get; set;}
	public string Name_Ref { get; set;}
    
    
    public static DBC_Type_SpawnScript GetById(object id)
    {
        DBC_Type_SpawnScript _entry = null;
        
        // For example, (byte)3 and 3 both become key 3; an id of 300 still converts, while
        // 3000000000L throws OverflowException.
        int _id = Convert.ToInt32(id);
        if (DBCTable.TryGetValue(_id, out _entry))
        {
            return _entry;
        }
        
        _entry = DesignTableLoader.instance.GetById<DBC_Type_SpawnScript>(id);
        DBCTable.Add(_id, _entry);
        return _entry;
    }
    
    public static DBC_Type_SpawnScript First(System.Linq.Expressions.Expression<Func<DBC_Type_SpawnScript, bool>> predicate)
    {
        return DesignTableLoader.instance.First(predicate);
    }
    
    public static List<DBC_Type_SpawnScript> Select()
    {
        return DesignTableLoader.instance.Select<DBC_Type_SpawnScript>();
    }

    public static List<DBC_Type_SpawnScript> Select(System.Linq.Expressions.Expression<Func<DBC_Type_SpawnScript, bool>> predicate)
    {
        return DesignTableLoader.instance.Select<DBC_Type_SpawnScript>(predicate);
    }
    
    public static long RawCount(System.Linq.Expressions.Expression<Func<DBC_Type_SpawnScript, bool>> predicate)
    {
        return DesignTableLoader.instance.Count(predicate);
    }

    public static long RawCount()
    {
        return DesignTableLoader.instance.Count<DBC_Type_SpawnScript>();
    }
}
