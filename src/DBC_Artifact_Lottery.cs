/*
 * Maps rows of the Artifact_Lottery table to objects and puts static queries in front of the
 * shared design-table loader. GetById remembers each row it fetches in a per-class dictionary.
 * First, both Select overloads and both RawCount overloads go straight to the loader on every call
 * and never read or fill that dictionary.
 */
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
[Table("Artifact_Lottery")]
public class DBC_Artifact_Lottery
{
    #region DBC Method
    public DBC_Artifact_Lottery ()
    {
    }

    /// <summary>
    /// Filled only by GetById and never cleared here, so a row stays as it was first loaded for as
    /// long as the process runs.
    /// </summary>
    static Dictionary<int, DBC_Artifact_Lottery> DBCTable = new Dictionary<int, DBC_Artifact_Lottery> ();

    public static DBC_Artifact_Lottery GetById (object id)
    {
        DBC_Artifact_Lottery ret = null;
        // The cache key comes from Convert.ToInt32: a null id becomes 0, a double 3.5 rounds to 4,
        // and non-numeric text throws before any lookup.
        int setId = System.Convert.ToInt32 (id);
        if (DBCTable.TryGetValue (setId, out ret))
            return ret;
        ret = DesignTable.Loader.DesignTableLoader.instance.GetById<DBC_Artifact_Lottery>(id);
        // Whatever the loader returns, null included, is stored, so later calls with the same key
        // skip the loader.
        DBCTable.Add (setId, ret);
        return ret;
    }

    public static DBC_Artifact_Lottery First (
        Expression<Func<DBC_Artifact_Lottery, bool>> predicate)
    {
        return DesignTable.Loader.DesignTableLoader.instance.First<DBC_Artifact_Lottery> (predicate);
    }

    public static List<DBC_Artifact_Lottery> Select ()
    {
        return DesignTable.Loader.DesignTableLoader.instance.Select<DBC_Artifact_Lottery>();
    }

    public static List<DBC_Artifact_Lottery> Select (
        Expression<Func<DBC_Artifact_Lottery, bool>> predicate)
    {
        return DesignTable.Loader.DesignTableLoader.instance.Select<DBC_Artifact_Lottery> (predicate);
    }

    public static long RawCount ()
    {
        return DesignTable.Loader.DesignTableLoader.instance.Count<DBC_Artifact_Lottery>();
    }

    public static long RawCount (Expression<Func<DBC_Artifact_Lottery, bool>> predicate)
    {
        return DesignTable.Loader.DesignTableLoader.instance.Count<DBC_Artifact_Lottery> (predicate);
    }

    #endregion
    #region DBC Column
    [PrimaryKey]
    public int ID {
        get;
        set;
    }

    public int Artifact_Lottery_Type {
        get;
        set;
    }

    public int Artifact_Grade {
        get;
        set;
    }

    public int Chance {
        get;
        set;
    }

    #endregion
}
