/*
 * Maps each row of the Attribute_Barricade SQLite table onto one object and offers static lookups
 * through DesignTableLoader.instance. GetById keeps fetched rows in a per-class dictionary, so
 * repeat reads of an ID skip the loader, while First, Select and RawCount query the loader on each
 * call and cache nothing.
 */
using SQLite;
using System;
using System.Linq;
using System.Collections.Generic;
using DesignTable.Loader;

[Table("Attribute_Barricade")]
public class DBC_Attribute_Barricade
{
    public DBC_Attribute_Barricade()
    {
    }
    
    /// <summary>
    /// Private cache used only by GetById; no code here removes entries, so a row stays as first
    /// fetched while the class is loaded.
    /// </summary>
    private static Dictionary<int, DBC_Attribute_Barricade> DBCTable = new Dictionary<int, DBC_Attribute_Barricade>();
    
    [PrimaryKey]
	public int ID { get; set;}
	public string Name { get; set;}
	public int Barricade_Factor { get; set;}
	public int Operator { get; set;}
	public float Factor_Value { get; set;}
	public string Prefab { get; set;}
	public string Hit_Sound { get; set;}
    
    
    public static DBC_Attribute_Barricade GetById(object id)
    {
        DBC_Attribute_Barricade _entry = null;
        
        // Converted before the lookup, so 5, 5L and "5" all hit key 5, and a null id becomes key
        // 0.
        int _id = Convert.ToInt32(id);
        if (DBCTable.TryGetValue(_id, out _entry))
        {
            return _entry;
        }
        
        _entry = DesignTableLoader.instance.GetById<DBC_Attribute_Barricade>(id);
        DBCTable.Add(_id, _entry);
        return _entry;
    }
    
    public static DBC_Attribute_Barricade First(System.Linq.Expressions.Expression<Func<DBC_Attribute_Barricade, bool>> predicate)
    {
        return DesignTableLoader.instance.First(predicate);
    }
    
    public static List<DBC_Attribute_Barricade> Select()
    {
        return DesignTableLoader.instance.Select<DBC_Attribute_Barricade>();
    }

    public static List<DBC_Attribute_Barricade> Select(System.Linq.Expressions.Expression<Func<DBC_Attribute_Barricade, bool>> predicate)
    {
        return DesignTableLoader.instance.Select<DBC_Attribute_Barricade>(predicate);
    }
    
    public static long RawCount(System.Linq.Expressions.Expression<Func<DBC_Attribute_Barricade, bool>> predicate)
    {
        return DesignTableLoader.instance.Count(predicate);
    }

    public static long RawCount()
    {
        return DesignTableLoader.instance.Count<DBC_Attribute_Barricade>();
    }
}
