using System.Collections.Generic;
using System.Linq.Expressions;
using DesignTable.Loader;
using Convert = System.Convert;

/// <summary>
/// Maps rows of the Type_SGaugeFilling table, each a byte id with a name and a reference name.
/// GetById loads a row once per int key and then serves it from a static dictionary. First, both
/// Select overloads and both RawCount overloads go to the loader on every call and do not touch the
/// dictionary.
/// </summary>
[SQLite.Table("Type_SGaugeFilling")]
public class DBC_Type_SGaugeFilling {
    /// <summary>
    /// Filled lazily by GetById alone; it is never cleared, so rows stay cached for the process
    /// lifetime.
    /// </summary>
    private static Dictionary<int, DBC_Type_SGaugeFilling> DBCTable = new Dictionary<int, DBC_Type_SGaugeFilling>();

	[SQLite.PrimaryKey]
	public byte ID { get; set; }
	public string Name { get; set; }
	public string Name_Ref { get; set; }
	
	public static DBC_Type_SGaugeFilling GetById(object id) {
		DBC_Type_SGaugeFilling ret = null;
        // The key comes from the converted int, but the loader below receives the original id
        // object.
        int uid = Convert.ToInt32(id);
        if (!DBCTable.TryGetValue(uid, out ret)) {
            ret = DesignTableLoader.instance.GetById<DBC_Type_SGaugeFilling>(id);
            // Whatever the loader returns is recorded, so a second GetById for this id makes no
            // loader call.
            DBCTable.Add(uid, ret);
        }

	    return ret;
	}
	
	public static DBC_Type_SGaugeFilling First(Expression<System.Func<DBC_Type_SGaugeFilling, bool>> predicate) {
		return DesignTableLoader.instance.First<DBC_Type_SGaugeFilling>(predicate);
	}
	
	public static List<DBC_Type_SGaugeFilling> Select() {
		return DesignTableLoader.instance.Select<DBC_Type_SGaugeFilling>();
	}
	 
	public static List<DBC_Type_SGaugeFilling> Select(Expression<System.Func<DBC_Type_SGaugeFilling, bool>> predicate) {
		return DesignTableLoader.instance.Select<DBC_Type_SGaugeFilling>(predicate);
	}
	
	public static long RawCount() {
		return DesignTableLoader.instance.Count<DBC_Type_SGaugeFilling>();
	}
	
	public static long RawCount(Expression<System.Func<DBC_Type_SGaugeFilling, bool>> predicate) {
		return  DesignTableLoader.instance.Count<DBC_Type_SGaugeFilling>(predicate);
	}
}
