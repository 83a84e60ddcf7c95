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
[Table("Type_WeaponRank")]
public class DBC_Type_WeaponRank
{
    #region DBC Method
    public DBC_Type_WeaponRank ()
    {
    }

    /// <summary>
    /// Grows by one entry for each distinct converted id passed to GetById, and is never emptied
    /// here.
    /// </summary>
    static Dictionary<int, DBC_Type_WeaponRank> DBCTable = new Dictionary<int, DBC_Type_WeaponRank> ();

    public static DBC_Type_WeaponRank GetById (object id)
    {
        DBC_Type_WeaponRank ret = null;
        // A null id converts to key 0, which is also a valid byte ID.
        int setId = System.Convert.ToInt32 (id);
        if (DBCTable.TryGetValue (setId, out ret))
            return ret;
        ret = DesignTable.Loader.DesignTableLoader.instance.GetById<DBC_Type_WeaponRank>(id);
        // Null answers are cached the same way found rows are.
        DBCTable.Add (setId, ret);
        return ret;
    }

    public static DBC_Type_WeaponRank First (
        Expression<Func<DBC_Type_WeaponRank, bool>> predicate)
    {
        return DesignTable.Loader.DesignTableLoader.instance.First<DBC_Type_WeaponRank> (predicate);
    }

    public static List<DBC_Type_WeaponRank> Select ()
    {
        return DesignTable.Loader.DesignTableLoader.instance.Select<DBC_Type_WeaponRank>();
    }

    public static List<DBC_Type_WeaponRank> Select (
        Expression<Func<DBC_Type_WeaponRank, bool>> predicate)
    {
        return DesignTable.Loader.DesignTableLoader.instance.Select<DBC_Type_WeaponRank> (predicate);
    }

    public static long RawCount ()
    {
        return DesignTable.Loader.DesignTableLoader.instance.Count<DBC_Type_WeaponRank>();
    }

    public static long RawCount (Expression<Func<DBC_Type_WeaponRank, bool>> predicate)
    {
        return DesignTable.Loader.DesignTableLoader.instance.Count<DBC_Type_WeaponRank> (predicate);
    }

    #endregion
    #region DBC Column
    /// <summary>
    /// The byte type limits row keys to 0..255.
    /// </summary>
    [PrimaryKey]
    public byte ID {
        get;
        set;
    }

    public string Name {
        get;
        set;
    }

    public string Name_Ref {
        get;
        set;
    }

    #endregion
}
