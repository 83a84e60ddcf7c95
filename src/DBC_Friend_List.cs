/*
 * Reads rows of the Friend_List table, each an int ID plus AccountID and Profile strings, via
 * DesignTableLoader.instance. The first GetById for an ID loads the row and caches it in DBCTable,
 * and later calls for that ID return the cached object, whereas First, Select and RawCount reach
 * the loader on every call.
 */
using SQLite;
using System;
using System.Linq;
using System.Collections.Generic;
using DesignTable.Loader;

[Table("Friend_List")]
public class DBC_Friend_List
{
    public DBC_Friend_List()
    {
    }
    
    private static Dictionary<int, DBC_Friend_List> DBCTable = new Dictionary<int, DBC_Friend_List>();
    
    [PrimaryKey]
	public int ID { get; set;}
	public string AccountID { get; set;}
	public string Profile { get; set;}
    
    
    /// <summary>
    /// DBCTable is checked first, so a row changed in the table after its first fetch is still
    /// returned as it was then.
    /// </summary>
    public static DBC_Friend_List GetById(object id)
    {
        DBC_Friend_List _entry = null;
        
        int _id = Convert.ToInt32(id);
        if (DBCTable.TryGetValue(_id, out _entry))
        {
            return _entry;
        }
        
        _entry = DesignTableLoader.instance.GetById<DBC_Friend_List>(id);
        DBCTable.Add(_id, _entry);
        return _entry;
    }
    
    public static DBC_Friend_List First(System.Linq.Expressions.Expression<Func<DBC_Friend_List, bool>> predicate)
    {
        return DesignTableLoader.instance.First(predicate);
    }
    
    public static List<DBC_Friend_List> Select()
    {
        return DesignTableLoader.instance.Select<DBC_Friend_List>();
    }

    public static List<DBC_Friend_List> Select(System.Linq.Expressions.Expression<Func<DBC_Friend_List, bool>> predicate)
    {
        return DesignTableLoader.instance.Select<DBC_Friend_List>(predicate);
    }
    
    public static long RawCount(System.Linq.Expressions.Expression<Func<DBC_Friend_List, bool>> predicate)
    {
        return DesignTableLoader.instance.Count(predicate);
    }

    public static long RawCount()
    {
        return DesignTableLoader.instance.Count<DBC_Friend_List>();
    }
}
