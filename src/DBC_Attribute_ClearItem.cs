/*
 * Exposes the Attribute_ClearItem table as typed rows, with ID as primary key and the static
 * methods forwarding to DesignTableLoader.instance. Only GetById remembers results, in DBCTable;
 * First, Select and RawCount go to the loader every time, and the rows they return are not placed
 * in that cache.
 */
using SQLite;
using System;
using System.Linq;
using System.Collections.Generic;
using DesignTable.Loader;

[Table("Attribute_ClearItem")]
public class DBC_Attribute_ClearItem
{
    /// <summary>
    /// Public and parameterless so the SQLite mapping can create a blank instance for each row and
    /// then fill its properties.
    /// </summary>
    public DBC_Attribute_ClearItem()
    {
    }
    
    private static Dictionary<int, DBC_Attribute_ClearItem> DBCTable = new Dictionary<int, DBC_Attribute_ClearItem>();
    
    [PrimaryKey]
	public int ID { get; set;}
	public string ClearItem_Name { get; set;}
	public string ClearItem_Name_Eng { get; set;}
	public int ClearItem_Type { get; set;}
	public int Piece_Count { get; set;}
	public string Icon_Name { get; set;}
    
    
    public static DBC_Attribute_ClearItem GetById(object id)
    {
        DBC_Attribute_ClearItem _entry = null;
        
        int _id = Convert.ToInt32(id);
        if (DBCTable.TryGetValue(_id, out _entry))
        {
            return _entry;
        }
        
        // The loader is handed the original id, not _id; its result, null included, is cached, so
        // a missing row is not looked up again.
        _entry = DesignTableLoader.instance.GetById<DBC_Attribute_ClearItem>(id);
        DBCTable.Add(_id, _entry);
        return _entry;
    }
    
    public static DBC_Attribute_ClearItem First(System.Linq.Expressions.Expression<Func<DBC_Attribute_ClearItem, bool>> predicate)
    {
        return DesignTableLoader.instance.First(predicate);
    }
    
    public static List<DBC_Attribute_ClearItem> Select()
    {
        return DesignTableLoader.instance.Select<DBC_Attribute_ClearItem>();
    }

    public static List<DBC_Attribute_ClearItem> Select(System.Linq.Expressions.Expression<Func<DBC_Attribute_ClearItem, bool>> predicate)
    {
        return DesignTableLoader.instance.Select<DBC_Attribute_ClearItem>(predicate);
    }
    
    public static long RawCount(System.Linq.Expressions.Expression<Func<DBC_Attribute_ClearItem, bool>> predicate)
    {
        return DesignTableLoader.instance.Count(predicate);
    }

    public static long RawCount()
    {
        return DesignTableLoader.instance.Count<DBC_Attribute_ClearItem>();
    }
}
