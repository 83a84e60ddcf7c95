/*
 * Maps the NPC_Looting table, whose rows pair a DropID with an ItemID, a Chance and three bool
 * flags, onto objects read through DesignTableLoader.instance. GetById caches by primary key in
 * DBCTable; the predicate methods do not, so gathering the rows of one drop with Select(x =>
 * x.DropID == d) queries the loader anew on each call.
 */
using SQLite;
using System;
using System.Linq;
using System.Collections.Generic;
using DesignTable.Loader;

[Table("NPC_Looting")]
public class DBC_NPC_Looting
{
    public DBC_NPC_Looting()
    {
    }
    
    private static Dictionary<int, DBC_NPC_Looting> DBCTable = new Dictionary<int, DBC_NPC_Looting>();
    
    [PrimaryKey]
	public int ID { get; set;}
	public int World { get; set;}
	public string PoolCocept { get; set;}
	public int DropID { get; set;}
	public bool Onlyone { get; set;}
	public bool BubbleItem { get; set;}
	public bool ClearItem { get; set;}
	public int ItemID { get; set;}
	public int Chance { get; set;}
    
    
    public static DBC_NPC_Looting GetById(object id)
    {
        DBC_NPC_Looting _entry = null;
        
        int _id = Convert.ToInt32(id);
        if (DBCTable.TryGetValue(_id, out _entry))
        {
            return _entry;
        }
        
        // On a miss the fetched row, or a null, is added under _id, so a second call for a missing
        // ID returns null from the cache.
        _entry = DesignTableLoader.instance.GetById<DBC_NPC_Looting>(id);
        DBCTable.Add(_id, _entry);
        return _entry;
    }
    
    public static DBC_NPC_Looting First(System.Linq.Expressions.Expression<Func<DBC_NPC_Looting, bool>> predicate)
    {
        return DesignTableLoader.instance.First(predicate);
    }
    
    public static List<DBC_NPC_Looting> Select()
    {
        return DesignTableLoader.instance.Select<DBC_NPC_Looting>();
    }

    public static List<DBC_NPC_Looting> Select(System.Linq.Expressions.Expression<Func<DBC_NPC_Looting, bool>> predicate)
    {
        return DesignTableLoader.instance.Select<DBC_NPC_Looting>(predicate);
    }
    
    public static long RawCount(System.Linq.Expressions.Expression<Func<DBC_NPC_Looting, bool>> predicate)
    {
        return DesignTableLoader.instance.Count(predicate);
    }

    public static long RawCount()
    {
        return DesignTableLoader.instance.Count<DBC_NPC_Looting>();
    }
}
