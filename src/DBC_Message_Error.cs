/*
 * Maps the Message_Error table to a class with static lookups over DesignTableLoader. Only GetById
 * keeps its answers, in a dictionary keyed by int, so repeated lookups of the same id reach the
 * loader once.
 */
using System;
using System.Collections.Generic;
using DesignTable.Loader;

[SQLite.Table("Message_Error")]
public class DBC_Message_Error
{
    #region Static Area
    private static Dictionary<int, DBC_Message_Error> DBCTable
         = new Dictionary<int, DBC_Message_Error>();

    public static DBC_Message_Error GetById(object id)
    {
        DBC_Message_Error result = null;
        var key = Convert.ToInt32(id);
        // On a hit the stored object itself is returned, so every caller shares one instance per
        // id. A property set on it is seen by all later GetById calls for that id.
        if (DBCTable.TryGetValue(key, out result))
        {
            return result;
        }

        result = DesignTableLoader.instance.GetById<DBC_Message_Error>(id);
        DBCTable.Add(key, result);
        return result;
    }

    public static DBC_Message_Error First(System.Linq.Expressions.Expression<Func<DBC_Message_Error, bool>> predicate)
    {
        return DesignTableLoader.instance.First<DBC_Message_Error>(predicate);
    }

    public static List<DBC_Message_Error> Select()
    {
        return DesignTableLoader.instance.Select<DBC_Message_Error>();
    }

    /// <summary>
    /// The predicate arrives as an expression tree rather than a compiled delegate, which leaves
    /// the loader free to inspect it. The matching rows are not added to DBCTable.
    /// </summary>
    public static List<DBC_Message_Error> Select(System.Linq.Expressions.Expression<Func<DBC_Message_Error, bool>> predicate)
    {
        return DesignTableLoader.instance.Select<DBC_Message_Error>(predicate);
    }

    public static long RawCount()
    {
        return DesignTableLoader.instance.Count<DBC_Message_Error>();
    }

    public static long RawCount(System.Linq.Expressions.Expression<Func<DBC_Message_Error, bool>> predicate)
    {
        return DesignTableLoader.instance.Count<DBC_Message_Error>(predicate);
    }



    #endregion

    #region Instance Area
    [SQLite.PrimaryKey]
    public Int32 ID { get; set; } // ID
    public String Name { get; set; } // Name
    public String Context { get; set; }
    public String Context_ENG { get; set; } // Context_ENG
    #endregion
}
