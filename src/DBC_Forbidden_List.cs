/*
 * Binds the Forbidden_List table to a class with an int key and two string columns, FoName and
 * Sort. Rows come from DesignTableLoader.instance; GetById memoises them per ID in DBCTable, while
 * First, Select and RawCount forward every call to the loader.
 */
using SQLite;
using System;
using System.Linq;
using System.Collections.Generic;
using DesignTable.Loader;

[Table("Forbidden_List")]
public class DBC_Forbidden_List
{
    public DBC_Forbidden_List()
    {
    }
    
    private static Dictionary<int, DBC_Forbidden_List> DBCTable = new Dictionary<int, DBC_Forbidden_List>();
    
    [PrimaryKey]
	public int ID { get; set;}
	public string FoName { get; set;}
	public string Sort { get; set;}
    
    
    public static DBC_Forbidden_List GetById(object id)
    {
        DBC_Forbidden_List _entry = null;
        
        // The cache is keyed by int, so a long id above Int32.MaxValue throws OverflowException
        // here before the loader is reached.
        int _id = Convert.ToInt32(id);
        if (DBCTable.TryGetValue(_id, out _entry))
        {
            return _entry;
        }
        
        _entry = DesignTableLoader.instance.GetById<DBC_Forbidden_List>(id);
        DBCTable.Add(_id, _entry);
        return _entry;
    }
    
    public static DBC_Forbidden_List First(System.Linq.Expressions.Expression<Func<DBC_Forbidden_List, bool>> predicate)
    {
        return DesignTableLoader.instance.First(predicate);
    }
    
    public static List<DBC_Forbidden_List> Select()
    {
        return DesignTableLoader.instance.Select<DBC_Forbidden_List>();
    }

    public static List<DBC_Forbidden_List> Select(System.Linq.Expressions.Expression<Func<DBC_Forbidden_List, bool>> predicate)
    {
        return DesignTableLoader.instance.Select<DBC_Forbidden_List>(predicate);
    }
    
    /// <summary>
    /// Unlike GetById, each count is a fresh loader query that ignores DBCTable.
    /// </summary>
    public static long RawCount(System.Linq.Expressions.Expression<Func<DBC_Forbidden_List, bool>> predicate)
    {
        return DesignTableLoader.instance.Count(predicate);
    }

    public static long RawCount()
    {
        return DesignTableLoader.instance.Count<DBC_Forbidden_List>();
    }
}
