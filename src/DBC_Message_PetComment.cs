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
[Table("Message_PetComment")]
public class DBC_Message_PetComment
{
    #region DBC Method
    public DBC_Message_PetComment ()
    {
    }

    /// <summary>
    /// Holds the row objects returned by GetById, keyed by the converted int id.
    /// </summary>
    static Dictionary<int, DBC_Message_PetComment> DBCTable = new Dictionary<int, DBC_Message_PetComment> ();

    public static DBC_Message_PetComment GetById (object id)
    {
        DBC_Message_PetComment ret = null;
        // The original id object, not this converted key, is what the loader receives below.
        int setId = System.Convert.ToInt32 (id);
        if (DBCTable.TryGetValue (setId, out ret))
            return ret;
        ret = DesignTable.Loader.DesignTableLoader.instance.GetById<DBC_Message_PetComment>(id);
        // The dictionary is written only after a miss, so the first answer for a key is kept for
        // all later calls.
        DBCTable.Add (setId, ret);
        return ret;
    }

    public static DBC_Message_PetComment First (
        Expression<Func<DBC_Message_PetComment, bool>> predicate)
    {
        return DesignTable.Loader.DesignTableLoader.instance.First<DBC_Message_PetComment> (predicate);
    }

    public static List<DBC_Message_PetComment> Select ()
    {
        return DesignTable.Loader.DesignTableLoader.instance.Select<DBC_Message_PetComment>();
    }

    /// <summary>
    /// Each call runs a new query through the loader, so repeated calls do not reuse earlier
    /// results.
    /// </summary>
    public static List<DBC_Message_PetComment> Select (
        Expression<Func<DBC_Message_PetComment, bool>> predicate)
    {
        return DesignTable.Loader.DesignTableLoader.instance.Select<DBC_Message_PetComment> (predicate);
    }

    public static long RawCount ()
    {
        return DesignTable.Loader.DesignTableLoader.instance.Count<DBC_Message_PetComment>();
    }

    public static long RawCount (Expression<Func<DBC_Message_PetComment, bool>> predicate)
    {
        return DesignTable.Loader.DesignTableLoader.instance.Count<DBC_Message_PetComment> (predicate);
    }

    #endregion
    #region DBC Column
    [PrimaryKey]
    public int ID {
        get;
        set;
    }

    public int PetType {
        get;
        set;
    }

    public string Ment {
        get;
        set;
    }

    public string Ment_English {
        get;
        set;
    }

    #endregion
}
