using System.Collections.Generic;
using System.Linq.Expressions;
using DesignTable.Loader;
using Convert = System.Convert;

/// <summary>
/// Maps rows of the Type_PetUse table, each a byte id and two name strings. Only GetById caches: it
/// converts the id to int, checks a static dictionary and on a miss asks the loader and stores the
/// answer. First, Select and RawCount forward to the loader on every call.
/// </summary>
[SQLite.Table("Type_PetUse")]
public class DBC_Type_PetUse {
    private static Dictionary<int, DBC_Type_PetUse> DBCTable = new Dictionary<int, DBC_Type_PetUse>();

	[SQLite.PrimaryKey]
	public byte ID { get; set; }
	public string Name { get; set; }
	public string Name_Ref { get; set; }
	
	public static DBC_Type_PetUse GetById(object id) {
		DBC_Type_PetUse ret = null;
        // Throws for a non-numeric id before any lookup, so nothing is cached for it.
        int uid = Convert.ToInt32(id);
        if (!DBCTable.TryGetValue(uid, out ret)) {
            ret = DesignTableLoader.instance.GetById<DBC_Type_PetUse>(id);
            // The stored reference is returned on later hits, so callers share one object per id.
            DBCTable.Add(uid, ret);
        }

	    return ret;
	}
	
	public static DBC_Type_PetUse First(Expression<System.Func<DBC_Type_PetUse, bool>> predicate) {
		return DesignTableLoader.instance.First<DBC_Type_PetUse>(predicate);
	}
	
	public static List<DBC_Type_PetUse> Select() {
		return DesignTableLoader.instance.Select<DBC_Type_PetUse>();
	}
	 
	public static List<DBC_Type_PetUse> Select(Expression<System.Func<DBC_Type_PetUse, bool>> predicate) {
		return DesignTableLoader.instance.Select<DBC_Type_PetUse>(predicate);
	}
	
	public static long RawCount() {
		return DesignTableLoader.instance.Count<DBC_Type_PetUse>();
	}
	
	public static long RawCount(Expression<System.Func<DBC_Type_PetUse, bool>> predicate) {
		return  DesignTableLoader.instance.Count<DBC_Type_PetUse>(predicate);
	}
}
