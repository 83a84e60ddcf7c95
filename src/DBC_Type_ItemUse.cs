/*
 * Gives static access to Type_ItemUse rows, each a byte id with a name and a reference name.
 * Lookups by id are memoized in a static int-keyed dictionary. First, Select and RawCount go to
 * the loader without caching.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using DesignTable.Loader;
using Convert = System.Convert;

[SQLite.Table("Type_ItemUse")]
public class DBC_Type_ItemUse {
    private static Dictionary<int, DBC_Type_ItemUse> DBCTable = new Dictionary<int, DBC_Type_ItemUse>();

	[SQLite.PrimaryKey]
	public byte ID { get; set; }
	public string Name { get; set; }
	public string Name_Ref { get; set; }
	
	public static DBC_Type_ItemUse GetById(object id) {
		DBC_Type_ItemUse ret = null;
        // Convert throws before the cache is consulted if id is not numeric, for example the
        // string "abc".
        int uid = Convert.ToInt32(id);
        if (!DBCTable.TryGetValue(uid, out ret)) {
            ret = DesignTableLoader.instance.GetById<DBC_Type_ItemUse>(id);
            // Whatever came back is recorded under uid, so the next GetById for this id skips the
            // loader.
            DBCTable.Add(uid, ret);
        }

	    return ret;
	}
	
	public static DBC_Type_ItemUse First(Expression<System.Func<DBC_Type_ItemUse, bool>> predicate) {
		return DesignTableLoader.instance.First<DBC_Type_ItemUse>(predicate);
	}
	
	public static List<DBC_Type_ItemUse> Select() {
		return DesignTableLoader.instance.Select<DBC_Type_ItemUse>();
	}
	 
	public static List<DBC_Type_ItemUse> Select(Expression<System.Func<DBC_Type_ItemUse, bool>> predicate) {
		return DesignTableLoader.instance.Select<DBC_Type_ItemUse>(predicate);
	}
	
	/// <summary>
	/// Counts through the loader, so rows never fetched by GetById are counted too.
	/// </summary>
	public static long RawCount() {
		return DesignTableLoader.instance.Count<DBC_Type_ItemUse>();
	}
	
	public static long RawCount(Expression<System.Func<DBC_Type_ItemUse, bool>> predicate) {
		return  DesignTableLoader.instance.Count<DBC_Type_ItemUse>(predicate);
	}
}
