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
[Table("Message_Loading")]
public class DBC_Message_Loading
{
    #region DBC Method
    public DBC_Message_Loading ()
    {
    }

    /// <summary>
    /// Shared by all callers and kept for the life of the process; no shown code evicts entries.
    /// </summary>
    static Dictionary<int, DBC_Message_Loading> DBCTable = new Dictionary<int, DBC_Message_Loading> ();

    public static DBC_Message_Loading GetById (object id)
    {
        DBC_Message_Loading ret = null;
        // A null id converts to 0, and a double id is rounded to the nearest int, with ties going
        // to the even number.
        int setId = System.Convert.ToInt32 (id);
        if (DBCTable.TryGetValue (setId, out ret))
            return ret;
        ret = DesignTable.Loader.DesignTableLoader.instance.GetById<DBC_Message_Loading>(id);
        // Null results are cached too, so a key that was missing on its first lookup keeps
        // returning null.
        DBCTable.Add (setId, ret);
        return ret;
    }

    public static DBC_Message_Loading First (
        Expression<Func<DBC_Message_Loading, bool>> predicate)
    {
        return DesignTable.Loader.DesignTableLoader.instance.First<DBC_Message_Loading> (predicate);
    }

    public static List<DBC_Message_Loading> Select ()
    {
        return DesignTable.Loader.DesignTableLoader.instance.Select<DBC_Message_Loading>();
    }

    public static List<DBC_Message_Loading> Select (
        Expression<Func<DBC_Message_Loading, bool>> predicate)
    {
        return DesignTable.Loader.DesignTableLoader.instance.Select<DBC_Message_Loading> (predicate);
    }

    public static long RawCount ()
    {
        return DesignTable.Loader.DesignTableLoader.instance.Count<DBC_Message_Loading>();
    }

    public static long RawCount (Expression<Func<DBC_Message_Loading, bool>> predicate)
    {
        return DesignTable.Loader.DesignTableLoader.instance.Count<DBC_Message_Loading> (predicate);
    }

    #endregion
    #region DBC Column
    [PrimaryKey]
    public int ID {
        get;
        set;
    }

    public string Script {
        get;
        set;
    }

    public string Script_Eng {
        get;
        set;
    }

    #endregion
}
