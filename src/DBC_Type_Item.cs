/*
 * Maps rows of the Type_Item table, each a byte id and two name strings. GetById widens the id to
 * int for its static cache and loads each row once. The other static methods query the loader
 * directly on every call.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using DesignTable.Loader;
using Convert = System.Convert;

[SQLite.Table("Type_Item")]
public class DBC_Type_Item {
    private static Dictionary<int, DBC_Type_Item> DBCTable = new Dictionary<int, DBC_Type_Item>();

	[SQLite.PrimaryKey]
	public byte ID { get; set; }
	public string Name { get; set; }
	public string Name_Ref { get; set; }
	
	public static DBC_Type_Item GetById(object id) {
		DBC_Type_Item ret = null;
        int uid = Convert.ToInt32(id);
        // A hit returns the stored object without calling the loader.
        if (!DBCTable.TryGetValue(uid, out ret)) {
            ret = DesignTableLoader.instance.GetById<DBC_Type_Item>(id);
            DBCTable.Add(uid, ret);
        }

	    return ret;
	}
	
	public static DBC_Type_Item First(Expression<System.Func<DBC_Type_Item, bool>> predicate) {
		return DesignTableLoader.instance.First<DBC_Type_Item>(predicate);
	}
	
	public static List<DBC_Type_Item> Select() {
		return DesignTableLoader.instance.Select<DBC_Type_Item>();
	}
	 
	public static List<DBC_Type_Item> Select(Expression<System.Func<DBC_Type_Item, bool>> predicate) {
		return DesignTableLoader.instance.Select<DBC_Type_Item>(predicate);
	}
	
	public static long RawCount() {
		return DesignTableLoader.instance.Count<DBC_Type_Item>();
	}
	
	public static long RawCount(Expression<System.Func<DBC_Type_Item, bool>> predicate) {
		return  DesignTableLoader.instance.Count<DBC_Type_Item>(predicate);
	}
}
