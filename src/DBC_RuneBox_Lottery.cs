/*
 * Binds the RuneBox_Lottery table, where each row gives a RuneType, an item count range and an
 * Item_Chance, to objects fetched through DesignTableLoader.instance. GetById caches rows per ID
 * in DBCTable, while First, Select and RawCount query the loader on each call.
 */
using SQLite;
using System;
using System.Linq;
using System.Collections.Generic;
using DesignTable.Loader;

[Table("RuneBox_Lottery")]
public class DBC_RuneBox_Lottery
{
    public DBC_RuneBox_Lottery()
    {
    }
    
    private static Dictionary<int, DBC_RuneBox_Lottery> DBCTable = new Dictionary<int, DBC_RuneBox_Lottery>();
    
    [PrimaryKey]
	public int ID { get; set;}
	public int RuneType { get; set;}
	public int ItemCount_Min { get; set;}
	public int ItemCount_Max { get; set;}
	public int Item_Chance { get; set;}
    
    
    public static DBC_RuneBox_Lottery GetById(object id)
    {
        DBC_RuneBox_Lottery _entry = null;
        
        int _id = Convert.ToInt32(id);
        if (DBCTable.TryGetValue(_id, out _entry))
        {
            return _entry;
        }
        
        // A miss stores the loader's result, null included, under _id.
        _entry = DesignTableLoader.instance.GetById<DBC_RuneBox_Lottery>(id);
        DBCTable.Add(_id, _entry);
        return _entry;
    }
    
    public static DBC_RuneBox_Lottery First(System.Linq.Expressions.Expression<Func<DBC_RuneBox_Lottery, bool>> predicate)
    {
        // Returns whatever the loader yields for the expression; to get every row of rune type t
        // instead, Select(x => x.RuneType == t) is used.
        return DesignTableLoader.instance.First(predicate);
    }
    
    public static List<DBC_RuneBox_Lottery> Select()
    {
        return DesignTableLoader.instance.Select<DBC_RuneBox_Lottery>();
    }

    public static List<DBC_RuneBox_Lottery> Select(System.Linq.Expressions.Expression<Func<DBC_RuneBox_Lottery, bool>> predicate)
    {
        return DesignTableLoader.instance.Select<DBC_RuneBox_Lottery>(predicate);
    }
    
    public static long RawCount(System.Linq.Expressions.Expression<Func<DBC_RuneBox_Lottery, bool>> predicate)
    {
        return DesignTableLoader.instance.Count(predicate);
    }

    public static long RawCount()
    {
        return DesignTableLoader.instance.Count<DBC_RuneBox_Lottery>();
    }
}
