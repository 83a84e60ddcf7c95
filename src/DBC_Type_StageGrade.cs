/*
 * Reads the Type_StageGrade table, a byte primary key with Name and Name_Ref strings, through
 * DesignTableLoader.instance. Rows fetched by GetById stay in DBCTable for later calls with the
 * same ID, while the other static methods forward each call to the loader.
 */
using SQLite;
using System;
using System.Linq;
using System.Collections.Generic;
using DesignTable.Loader;

[Table("Type_StageGrade")]
public class DBC_Type_StageGrade
{
    public DBC_Type_StageGrade()
    {
    }
    
    private static Dictionary<int, DBC_Type_StageGrade> DBCTable = new Dictionary<int, DBC_Type_StageGrade>();
    
    [PrimaryKey]
	public byte ID { get; set;}
	public string Name { get; set;}
	public string Name_Ref { get; set;}
    
    
    public static DBC_Type_StageGrade GetById(object id)
    {
        DBC_Type_StageGrade _entry = null;
        
        int _id = Convert.ToInt32(id);
        if (DBCTable.TryGetValue(_id, out _entry))
        {
            return _entry;
        }
        
        _entry = DesignTableLoader.instance.GetById<DBC_Type_StageGrade>(id);
        DBCTable.Add(_id, _entry);
        return _entry;
    }
    
    public static DBC_Type_StageGrade First(System.Linq.Expressions.Expression<Func<DBC_Type_StageGrade, bool>> predicate)
    {
        return DesignTableLoader.instance.First(predicate);
    }
    
    public static List<DBC_Type_StageGrade> Select()
    {
        return DesignTableLoader.instance.Select<DBC_Type_StageGrade>();
    }

    public static List<DBC_Type_StageGrade> Select(System.Linq.Expressions.Expression<Func<DBC_Type_StageGrade, bool>> predicate)
    {
        return DesignTableLoader.instance.Select<DBC_Type_StageGrade>(predicate);
    }
    
    public static long RawCount(System.Linq.Expressions.Expression<Func<DBC_Type_StageGrade, bool>> predicate)
    {
        return DesignTableLoader.instance.Count(predicate);
    }

    /// <summary>
    /// Counts every row of the table through the loader, with no predicate applied.
    /// </summary>
    public static long RawCount()
    {
        return DesignTableLoader.instance.Count<DBC_Type_StageGrade>();
    }
}
