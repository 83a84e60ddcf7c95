/*
 * Binds the Lottery_Price table to a class and exposes static queries that go through
 * DesignTableLoader. GetById is cached per int key in a private dictionary. First, Select and
 * RawCount are not cached.
 */
using System;
using System.Collections.Generic;
using DesignTable.Loader;

[SQLite.Table("Lottery_Price")]
public class DBC_Lottery_Price
{
    #region Static Area
    /// <summary>
    /// Keyed by the converted int id. Only GetById fills it, and it is never cleared here, so each
    /// entry stays for the life of the class.
    /// </summary>
    private static Dictionary<int, DBC_Lottery_Price> DBCTable
         = new Dictionary<int, DBC_Lottery_Price>();

    public static DBC_Lottery_Price GetById(object id)
    {
        DBC_Lottery_Price result = null;
        var key = Convert.ToInt32(id);
        if (DBCTable.TryGetValue(key, out result))
        {
            return result;
        }

        // The loader receives the original id object, not the converted key. GetById(2.5) caches
        // under key 2, because Convert rounds halves to even, yet it passes 2.5 to the loader.
        result = DesignTableLoader.instance.GetById<DBC_Lottery_Price>(id);
        DBCTable.Add(key, result);
        return result;
    }

    public static DBC_Lottery_Price First(System.Linq.Expressions.Expression<Func<DBC_Lottery_Price, bool>> predicate)
    {
        return DesignTableLoader.instance.First<DBC_Lottery_Price>(predicate);
    }

    public static List<DBC_Lottery_Price> Select()
    {
        return DesignTableLoader.instance.Select<DBC_Lottery_Price>();
    }

    public static List<DBC_Lottery_Price> Select(System.Linq.Expressions.Expression<Func<DBC_Lottery_Price, bool>> predicate)
    {
        return DesignTableLoader.instance.Select<DBC_Lottery_Price>(predicate);
    }

    public static long RawCount()
    {
        return DesignTableLoader.instance.Count<DBC_Lottery_Price>();
    }

    public static long RawCount(System.Linq.Expressions.Expression<Func<DBC_Lottery_Price, bool>> predicate)
    {
        return DesignTableLoader.instance.Count<DBC_Lottery_Price>(predicate);
    }



    #endregion

    #region Instance Area
    [SQLite.PrimaryKey]
    public Int32 ID { get; set; } // 고유ID
    public Int32 Lottery_Type { get; set; } // 유형 (1:캐쉬, 2:아티팩트)
    public Int32 PriceType { get; set; } // 재화 타입 (1:passthegg, 2:에테르젬, 3:구슬) 
    public Int32 Price { get; set; } // 금액
    #endregion
}
