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
[Table("Type_WeaponSpecialtyType")]
public class DBC_Type_WeaponSpecialtyType
{
    #region DBC Method
    public DBC_Type_WeaponSpecialtyType ()
    {
    }

    /// <summary>
    /// Static per-class store. A row is loaded once per converted key and then returned as the same
    /// object.
    /// </summary>
    static Dictionary<int, DBC_Type_WeaponSpecialtyType> DBCTable = new Dictionary<int, DBC_Type_WeaponSpecialtyType> ();

    public static DBC_Type_WeaponSpecialtyType GetById (object id)
    {
        DBC_Type_WeaponSpecialtyType ret = null;
        // Converts any numeric id, or numeric text, to int; for example, byte 3, long 3 and "3"
        // all map to key 3.
        int setId = System.Convert.ToInt32 (id);
        if (DBCTable.TryGetValue (setId, out ret))
            return ret;
        ret = DesignTable.Loader.DesignTableLoader.instance.GetById<DBC_Type_WeaponSpecialtyType>(id);
        // The first answer for a key, even a null one, is the one every later call receives.
        DBCTable.Add (setId, ret);
        return ret;
    }

    public static DBC_Type_WeaponSpecialtyType First (
        Expression<Func<DBC_Type_WeaponSpecialtyType, bool>> predicate)
    {
        return DesignTable.Loader.DesignTableLoader.instance.First<DBC_Type_WeaponSpecialtyType> (predicate);
    }

    public static List<DBC_Type_WeaponSpecialtyType> Select ()
    {
        return DesignTable.Loader.DesignTableLoader.instance.Select<DBC_Type_WeaponSpecialtyType>();
    }

    /// <summary>
    /// Forwards the expression untouched, so the filtering happens inside the loader.
    /// </summary>
    public static List<DBC_Type_WeaponSpecialtyType> Select (
        Expression<Func<DBC_Type_WeaponSpecialtyType, bool>> predicate)
    {
        return DesignTable.Loader.DesignTableLoader.instance.Select<DBC_Type_WeaponSpecialtyType> (predicate);
    }

    public static long RawCount ()
    {
        return DesignTable.Loader.DesignTableLoader.instance.Count<DBC_Type_WeaponSpecialtyType>();
    }

    public static long RawCount (Expression<Func<DBC_Type_WeaponSpecialtyType, bool>> predicate)
    {
        return DesignTable.Loader.DesignTableLoader.instance.Count<DBC_Type_WeaponSpecialtyType> (predicate);
    }

    #endregion
    #region DBC Column
    /// <summary>
    /// Byte primary key, so ID values range over 0..255.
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
