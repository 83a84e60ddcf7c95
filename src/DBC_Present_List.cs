/*
 * Maps rows of the Present_List table, each an id with a name, a bonus count, two payment ids, an
 * event flag and an icon string. GetById caches each row by integer id in a static dictionary on
 * first lookup. The query and count methods forward to the loader uncached.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using DesignTable.Loader;
using Convert = System.Convert;

[SQLite.Table("Present_List")]
public class DBC_Present_List {
    private static Dictionary<int, DBC_Present_List> DBCTable = new Dictionary<int, DBC_Present_List>();

	[SQLite.PrimaryKey]
	public int ID { get; set; }
	public string Name { get; set; }
	public int BonusCount { get; set; }
	public int Inapp_PaymentID { get; set; }
	public int Inapp_PaymentID_Apple { get; set; }
	public bool Event { get; set; }
	public string Icon { get; set; }
	
	/// <summary>
	/// Returns the cached object itself, so a change a caller makes to it is seen by every later
	/// GetById for that id.
	/// </summary>
	public static DBC_Present_List GetById(object id) {
		DBC_Present_List ret = null;
        int uid = Convert.ToInt32(id);
        if (!DBCTable.TryGetValue(uid, out ret)) {
            // Runs only on a cache miss; the loader is handed the id object as the caller passed
            // it, not the converted int.
            ret = DesignTableLoader.instance.GetById<DBC_Present_List>(id);
            DBCTable.Add(uid, ret);
        }

	    return ret;
	}
	
	public static DBC_Present_List First(Expression<System.Func<DBC_Present_List, bool>> predicate) {
		return DesignTableLoader.instance.First<DBC_Present_List>(predicate);
	}
	
	public static List<DBC_Present_List> Select() {
		return DesignTableLoader.instance.Select<DBC_Present_List>();
	}
	 
	public static List<DBC_Present_List> Select(Expression<System.Func<DBC_Present_List, bool>> predicate) {
		return DesignTableLoader.instance.Select<DBC_Present_List>(predicate);
	}
	
	/// <summary>
	/// Counts through the loader, so rows never fetched by GetById are included.
	/// </summary>
	public static long RawCount() {
		return DesignTableLoader.instance.Count<DBC_Present_List>();
	}
	
	public static long RawCount(Expression<System.Func<DBC_Present_List, bool>> predicate) {
		return  DesignTableLoader.instance.Count<DBC_Present_List>(predicate);
	}
}
