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
[Table("Type_WeaponGrade")]
public class DBC_Type_WeaponGrade
{
    #region DBC Method
    public DBC_Type_WeaponGrade ()
    {
    }

    /// <summary>
    /// Keyed by int even though the ID column is byte, so every valid row key 0..255 fits with room
    /// to spare.
    /// </summary>
    static Dictionary<int, DBC_Type_WeaponGrade> DBCTable = new Dictionary<int, DBC_Type_WeaponGrade> ();

    public static DBC_Type_WeaponGrade GetById (object id)
    {
        DBC_Type_WeaponGrade ret = null;
        // An id of 300 still converts and reaches the loader, although no byte ID can hold that
        // value.
        int setId = System.Convert.ToInt32 (id);
        if (DBCTable.TryGetValue (setId, out ret))
            return ret;
        ret = DesignTable.Loader.DesignTableLoader.instance.GetById<DBC_Type_WeaponGrade>(id);
        // Stored even when null, so an out-of-range id is also answered from the cache on later
        // calls.
        DBCTable.Add (setId, ret);
        return ret;
    }

    public static DBC_Type_WeaponGrade First (
        Expression<Func<DBC_Type_WeaponGrade, bool>> predicate)
    {
        return DesignTable.Loader.DesignTableLoader.instance.First<DBC_Type_WeaponGrade> (predicate);
    }

    public static List<DBC_Type_WeaponGrade> Select ()
    {
        return DesignTable.Loader.DesignTableLoader.instance.Select<DBC_Type_WeaponGrade>();
    }

    public static List<DBC_Type_WeaponGrade> Select (
        Expression<Func<DBC_Type_WeaponGrade, bool>> predicate)
    {
        return DesignTable.Loader.DesignTableLoader.instance.Select<DBC_Type_WeaponGrade> (predicate);
    }

    public static long RawCount ()
    {
        return DesignTable.Loader.DesignTableLoader.instance.Count<DBC_Type_WeaponGrade>();
    }

    public static long RawCount (Expression<Func<DBC_Type_WeaponGrade, bool>> predicate)
    {
        return DesignTable.Loader.DesignTableLoader.instance.Count<DBC_Type_WeaponGrade> (predicate);
    }

    #endregion
    #region DBC Column
    /// <summary>
    /// Byte primary key: values 0..255 only.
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

    public string Name_Eng {
        get;
        set;
    }

    public string Name_Ref {
        get;
        set;
    }

    #endregion
}
