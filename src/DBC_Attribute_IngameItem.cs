/*
 * Maps rows of the Attribute_IngameItem table onto objects and offers static lookups over them,
 * each handed to the shared DesignTableLoader instance. GetById keeps its answers in a per-class
 * dictionary that lasts for the life of the class. First, both Select overloads and both RawCount
 * overloads query the loader on every call.
 */
using System;
using System.Collections.Generic;
using DesignTable.Loader;

[SQLite.Table("Attribute_IngameItem")]
public class DBC_Attribute_IngameItem
{
    #region Static Area
    private static Dictionary<int, DBC_Attribute_IngameItem> DBCTable
         = new Dictionary<int, DBC_Attribute_IngameItem>();

    public static DBC_Attribute_IngameItem GetById(object id)
    {
        DBC_Attribute_IngameItem result = null;
        // The id is converted before the cache is checked, so 7, 7L and "7" all land on key 7. An
        // input such as "abc" throws FormatException before the cache or the loader is touched.
        var key = Convert.ToInt32(id);
        if (DBCTable.TryGetValue(key, out result))
        {
            return result;
        }

        result = DesignTableLoader.instance.GetById<DBC_Attribute_IngameItem>(id);
        // The row is stored even when the loader returns null, so later calls for that key get
        // null straight from the dictionary. If the loader throws, nothing is added and the next
        // call tries again.
        DBCTable.Add(key, result);
        return result;
    }

    public static DBC_Attribute_IngameItem First(System.Linq.Expressions.Expression<Func<DBC_Attribute_IngameItem, bool>> predicate)
    {
        return DesignTableLoader.instance.First<DBC_Attribute_IngameItem>(predicate);
    }

    public static List<DBC_Attribute_IngameItem> Select()
    {
        return DesignTableLoader.instance.Select<DBC_Attribute_IngameItem>();
    }

    public static List<DBC_Attribute_IngameItem> Select(System.Linq.Expressions.Expression<Func<DBC_Attribute_IngameItem, bool>> predicate)
    {
        return DesignTableLoader.instance.Select<DBC_Attribute_IngameItem>(predicate);
    }

    public static long RawCount()
    {
        return DesignTableLoader.instance.Count<DBC_Attribute_IngameItem>();
    }

    public static long RawCount(System.Linq.Expressions.Expression<Func<DBC_Attribute_IngameItem, bool>> predicate)
    {
        return DesignTableLoader.instance.Count<DBC_Attribute_IngameItem>(predicate);
    }



    #endregion

    #region Instance Area
    [SQLite.PrimaryKey]
    public Int32 ID { get; set; } // ID
    public String Name { get; set; } // Name
    public Int32 Item_Type { get; set; } // 종류(1 : 스킬,2:부스팅)
    public Int32 SkillID { get; set; } // 스킬 ID
    public String Prefab { get; set; } // 프리팹 이름
    public Int32 Get_Value { get; set; } // 획득시 차지량
    public String Get_Sound { get; set; } // 획득시 소리
    public String Get_Effect { get; set; } // 획득시 이펙트
    #endregion
}
