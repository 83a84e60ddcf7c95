/*
 * Maps four tables, Type_UIText, Type_Tutorial, Type_StoreTab and Type_StoreItem, onto classes
 * with identical static accessors over DesignTableLoader. Each class keeps its own GetById
 * dictionary keyed by int. The primary key columns are narrower than that key: Int16 for UIText
 * and Byte for the other three. Any real ID therefore converts to the int key without loss. First,
 * Select and RawCount are never cached.
 */
using System;
using System.Collections.Generic;
using DesignTable.Loader;

/// <summary>
/// Text rows keyed by a 16-bit ID, so valid IDs range from -32768 to 32767 even though the cache
/// key is a full int.
/// </summary>
[SQLite.Table("Type_UIText")]
public class DBC_Type_UIText
{
    #region Static Area
    private static Dictionary<int, DBC_Type_UIText> DBCTable
         = new Dictionary<int, DBC_Type_UIText>();

    public static DBC_Type_UIText GetById(object id)
    {
        DBC_Type_UIText result = null;
        // A short ID widens exactly: GetById((short)42) caches under 42. Passing 40000 also
        // converts fine, but no Int16 ID can equal it.
        var key = Convert.ToInt32(id);
        if (DBCTable.TryGetValue(key, out result))
        {
            return result;
        }

        result = DesignTableLoader.instance.GetById<DBC_Type_UIText>(id);
        // Runs after a successful load only, and stores even a null result. Every later call for
        // that key is answered from memory.
        DBCTable.Add(key, result);
        return result;
    }

    public static DBC_Type_UIText First(System.Linq.Expressions.Expression<Func<DBC_Type_UIText, bool>> predicate)
    {
        return DesignTableLoader.instance.First<DBC_Type_UIText>(predicate);
    }

    public static List<DBC_Type_UIText> Select()
    {
        return DesignTableLoader.instance.Select<DBC_Type_UIText>();
    }

    public static List<DBC_Type_UIText> Select(System.Linq.Expressions.Expression<Func<DBC_Type_UIText, bool>> predicate)
    {
        return DesignTableLoader.instance.Select<DBC_Type_UIText>(predicate);
    }

    public static long RawCount()
    {
        return DesignTableLoader.instance.Count<DBC_Type_UIText>();
    }

    public static long RawCount(System.Linq.Expressions.Expression<Func<DBC_Type_UIText, bool>> predicate)
    {
        return DesignTableLoader.instance.Count<DBC_Type_UIText>(predicate);
    }



    #endregion

    #region Instance Area
    [SQLite.PrimaryKey]
    public Int16 ID { get; set; } // ID
    public String Name { get; set; } // Name
    public String Name_Ref { get; set; } // Name_Ref
    public String Text { get; set; } // Text
    public String Text_Eng { get; set; } // Text_Eng
    public String Description { get; set; } // Description
    #endregion
}
/// <summary>
/// Tutorial rows keyed by a Byte ID, so the table holds at most 256 distinct primary keys, 0
/// through 255.
/// </summary>
[SQLite.Table("Type_Tutorial")]
public class DBC_Type_Tutorial
{
    #region Static Area
    private static Dictionary<int, DBC_Type_Tutorial> DBCTable
         = new Dictionary<int, DBC_Type_Tutorial>();

    public static DBC_Type_Tutorial GetById(object id)
    {
        DBC_Type_Tutorial result = null;
        // GetById(300) converts to key 300, which no Byte ID can equal. Whatever the loader
        // returns for it is still cached under 300.
        var key = Convert.ToInt32(id);
        if (DBCTable.TryGetValue(key, out result))
        {
            return result;
        }

        result = DesignTableLoader.instance.GetById<DBC_Type_Tutorial>(id);
        DBCTable.Add(key, result);
        return result;
    }

    public static DBC_Type_Tutorial First(System.Linq.Expressions.Expression<Func<DBC_Type_Tutorial, bool>> predicate)
    {
        return DesignTableLoader.instance.First<DBC_Type_Tutorial>(predicate);
    }

    public static List<DBC_Type_Tutorial> Select()
    {
        return DesignTableLoader.instance.Select<DBC_Type_Tutorial>();
    }

    public static List<DBC_Type_Tutorial> Select(System.Linq.Expressions.Expression<Func<DBC_Type_Tutorial, bool>> predicate)
    {
        return DesignTableLoader.instance.Select<DBC_Type_Tutorial>(predicate);
    }

    public static long RawCount()
    {
        return DesignTableLoader.instance.Count<DBC_Type_Tutorial>();
    }

    public static long RawCount(System.Linq.Expressions.Expression<Func<DBC_Type_Tutorial, bool>> predicate)
    {
        return DesignTableLoader.instance.Count<DBC_Type_Tutorial>(predicate);
    }



    #endregion

    #region Instance Area
    [SQLite.PrimaryKey]
    public Byte ID { get; set; } // ID
    public String Name { get; set; } // Name
    public String Name_Ref { get; set; } // Name_Ref
    public String Tutorial_Script { get; set; } // Tutorial_Script
    #endregion
}
/// <summary>
/// Store tab rows with a Byte primary key, limited to 0–255, and the same cached GetById as the
/// other classes here.
/// </summary>
[SQLite.Table("Type_StoreTab")]
public class DBC_Type_StoreTab
{
    #region Static Area
    private static Dictionary<int, DBC_Type_StoreTab> DBCTable
         = new Dictionary<int, DBC_Type_StoreTab>();

    public static DBC_Type_StoreTab GetById(object id)
    {
        DBC_Type_StoreTab result = null;
        var key = Convert.ToInt32(id);
        if (DBCTable.TryGetValue(key, out result))
        {
            return result;
        }

        result = DesignTableLoader.instance.GetById<DBC_Type_StoreTab>(id);
        // The dictionary owns the mapping from key to instance from here on. Repeated lookups
        // return this exact object.
        DBCTable.Add(key, result);
        return result;
    }

    public static DBC_Type_StoreTab First(System.Linq.Expressions.Expression<Func<DBC_Type_StoreTab, bool>> predicate)
    {
        return DesignTableLoader.instance.First<DBC_Type_StoreTab>(predicate);
    }

    public static List<DBC_Type_StoreTab> Select()
    {
        // Returns every store tab row from the loader on each call and leaves DBCTable unchanged.
        return DesignTableLoader.instance.Select<DBC_Type_StoreTab>();
    }

    public static List<DBC_Type_StoreTab> Select(System.Linq.Expressions.Expression<Func<DBC_Type_StoreTab, bool>> predicate)
    {
        return DesignTableLoader.instance.Select<DBC_Type_StoreTab>(predicate);
    }

    public static long RawCount()
    {
        return DesignTableLoader.instance.Count<DBC_Type_StoreTab>();
    }

    public static long RawCount(System.Linq.Expressions.Expression<Func<DBC_Type_StoreTab, bool>> predicate)
    {
        return DesignTableLoader.instance.Count<DBC_Type_StoreTab>(predicate);
    }



    #endregion

    #region Instance Area
    [SQLite.PrimaryKey]
    public Byte ID { get; set; } // ID
    public String Name { get; set; } // Name
    public String Name_Ref { get; set; } // Name_Ref
    #endregion
}
/// <summary>
/// Store item rows, again with a Byte primary key, so at most 256 rows. It has the same static
/// accessors and its own separate cache.
/// </summary>
[SQLite.Table("Type_StoreItem")]
public class DBC_Type_StoreItem
{
    #region Static Area
    private static Dictionary<int, DBC_Type_StoreItem> DBCTable
         = new Dictionary<int, DBC_Type_StoreItem>();

    public static DBC_Type_StoreItem GetById(object id)
    {
        DBC_Type_StoreItem result = null;
        var key = Convert.ToInt32(id);
        if (DBCTable.TryGetValue(key, out result))
        {
            return result;
        }

        result = DesignTableLoader.instance.GetById<DBC_Type_StoreItem>(id);
        // A second call with (byte)9 or 9 hits this entry, because both convert to key 9.
        DBCTable.Add(key, result);
        return result;
    }

    public static DBC_Type_StoreItem First(System.Linq.Expressions.Expression<Func<DBC_Type_StoreItem, bool>> predicate)
    {
        return DesignTableLoader.instance.First<DBC_Type_StoreItem>(predicate);
    }

    public static List<DBC_Type_StoreItem> Select()
    {
        return DesignTableLoader.instance.Select<DBC_Type_StoreItem>();
    }

    public static List<DBC_Type_StoreItem> Select(System.Linq.Expressions.Expression<Func<DBC_Type_StoreItem, bool>> predicate)
    {
        return DesignTableLoader.instance.Select<DBC_Type_StoreItem>(predicate);
    }

    public static long RawCount()
    {
        // Counts all rows through the loader. Given the Byte key, the result cannot exceed 256.
        return DesignTableLoader.instance.Count<DBC_Type_StoreItem>();
    }

    public static long RawCount(System.Linq.Expressions.Expression<Func<DBC_Type_StoreItem, bool>> predicate)
    {
        return DesignTableLoader.instance.Count<DBC_Type_StoreItem>(predicate);
    }



    #endregion

    #region Instance Area
    [SQLite.PrimaryKey]
    public Byte ID { get; set; } // ID
    public String Name { get; set; } // Name
    public String Name_Ref { get; set; } // Name_Ref
    #endregion
}
