using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using SQLite;
using System.Xml.Serialization;
using System.Security.Cryptography;
using System.IO.Compression;
using Ionic.Zlib;

#region User
#endregion
[Table("Attribute_World")]
public class DBC_Attribute_World
{
    #region DBC Method
    public DBC_Attribute_World ()
    {
    }

    static Dictionary<int, DBC_Attribute_World> DBCTable = new Dictionary<int, DBC_Attribute_World> ();

    /// <summary>
    /// With id 5 the first call loads and stores key 5, and every later GetById(5) returns that
    /// same stored object.
    /// </summary>
    public static DBC_Attribute_World GetById (object id)
    {
        DBC_Attribute_World ret = null;
        // Throws on input that cannot be converted, such as non-numeric text, and leaves the cache
        // unchanged.
        int setId = System.Convert.ToInt32 (id);
        if (DBCTable.TryGetValue (setId, out ret))
            return ret;
        ret = DesignTable.Loader.DesignTableLoader.instance.GetById<DBC_Attribute_World>(id);
        // The loader's answer is stored even when it is null.
        DBCTable.Add (setId, ret);
        return ret;
    }

    public static DBC_Attribute_World First (
        Expression<Func<DBC_Attribute_World, bool>> predicate)
    {
        return DesignTable.Loader.DesignTableLoader.instance.First<DBC_Attribute_World> (predicate);
    }

    public static List<DBC_Attribute_World> Select ()
    {
        return DesignTable.Loader.DesignTableLoader.instance.Select<DBC_Attribute_World>();
    }

    /// <summary>
    /// The expression is passed through so the loader can apply it; nothing is cached.
    /// </summary>
    public static List<DBC_Attribute_World> Select (
        Expression<Func<DBC_Attribute_World, bool>> predicate)
    {
        return DesignTable.Loader.DesignTableLoader.instance.Select<DBC_Attribute_World> (predicate);
    }

    public static long RawCount ()
    {
        return DesignTable.Loader.DesignTableLoader.instance.Count<DBC_Attribute_World>();
    }

    public static long RawCount (Expression<Func<DBC_Attribute_World, bool>> predicate)
    {
        return DesignTable.Loader.DesignTableLoader.instance.Count<DBC_Attribute_World> (predicate);
    }

    #endregion
    #region DBC Column
    [PrimaryKey]
    public int ID {
        get;
        set;
    }

    public string NameKOR {
        get;
        set;
    }

    public string NameENG {
        get;
        set;
    }

    public int SpawnTableType {
        get;
        set;
    }

    public int BaseClass {
        get;
        set;
    }

    public int CashClass {
        get;
        set;
    }

    public int Weekday {
        get;
        set;
    }

    public string Conditon_Script {
        get;
        set;
    }

    #endregion
}
