/*
 * Maps rows of its attributed table: a byte id and two name strings. GetById converts its argument
 * to int, returns a cached row if present, and otherwise loads and caches it. Predicate lookups,
 * selects and counts reach the loader on every call and leave the cache untouched.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using DesignTable.Loader;
using Convert = System.Convert;

[SQLite.Table("Type_Linenotice")]
public class DBC_Type_Linenotice {
    /// <summary>
    /// Grows by one entry per distinct id looked up through GetById and is never emptied.
    /// </summary>
    private static Dictionary<int, DBC_Type_Linenotice> DBCTable = new Dictionary<int, DBC_Type_Linenotice>();

	[SQLite.PrimaryKey]
	public byte ID { get; set; }
	public string Name { get; set; }
	public string Name_Ref { get; set; }
	
	public static DBC_Type_Linenotice GetById(object id) {
		DBC_Type_Linenotice ret = null;
        // The loader still gets the unconverted id, while the cache uses this int.
        int uid = Convert.ToInt32(id);
        if (!DBCTable.TryGetValue(uid, out ret)) {
            ret = DesignTableLoader.instance.GetById<DBC_Type_Linenotice>(id);
            DBCTable.Add(uid, ret);
        }

	    return ret;
	}
	
	public static DBC_Type_Linenotice First(Expression<System.Func<DBC_Type_Linenotice, bool>> predicate) {
		return DesignTableLoader.instance.First<DBC_Type_Linenotice>(predicate);
	}
	
	public static List<DBC_Type_Linenotice> Select() {
		return DesignTableLoader.instance.Select<DBC_Type_Linenotice>();
	}
	 
	/// <summary>
	/// The predicate is passed on as an expression tree for the loader to evaluate.
	/// </summary>
	public static List<DBC_Type_Linenotice> Select(Expression<System.Func<DBC_Type_Linenotice, bool>> predicate) {
		return DesignTableLoader.instance.Select<DBC_Type_Linenotice>(predicate);
	}
	
	public static long RawCount() {
		return DesignTableLoader.instance.Count<DBC_Type_Linenotice>();
	}
	
	public static long RawCount(Expression<System.Func<DBC_Type_Linenotice, bool>> predicate) {
		return  DesignTableLoader.instance.Count<DBC_Type_Linenotice>(predicate);
	}
}
