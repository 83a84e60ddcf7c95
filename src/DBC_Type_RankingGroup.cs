using System.Collections.Generic;
using System.Linq.Expressions;
using DesignTable.Loader;
using Convert = System.Convert;

/// <summary>
/// Maps rows of the Type_RankingGroup table, each a byte id, three name strings and an integer
/// minimum score. GetById caches each loaded row in a static int-keyed dictionary. First, Select
/// and RawCount query the loader every time and do not use that dictionary.
/// </summary>
[SQLite.Table("Type_RankingGroup")]
public class DBC_Type_RankingGroup {
    private static Dictionary<int, DBC_Type_RankingGroup> DBCTable = new Dictionary<int, DBC_Type_RankingGroup>();

	[SQLite.PrimaryKey]
	public byte ID { get; set; }
	public string Name { get; set; }
	public string Name_Eng { get; set; }
	public string Name_Ref { get; set; }
	public int Score_Min { get; set; }
	
	public static DBC_Type_RankingGroup GetById(object id) {
		DBC_Type_RankingGroup ret = null;
        // A byte id of 3 becomes key 3; a value outside the int range makes Convert throw.
        int uid = Convert.ToInt32(id);
        if (!DBCTable.TryGetValue(uid, out ret)) {
            ret = DesignTableLoader.instance.GetById<DBC_Type_RankingGroup>(id);
            DBCTable.Add(uid, ret);
        }

	    return ret;
	}
	
	public static DBC_Type_RankingGroup First(Expression<System.Func<DBC_Type_RankingGroup, bool>> predicate) {
		return DesignTableLoader.instance.First<DBC_Type_RankingGroup>(predicate);
	}
	
	public static List<DBC_Type_RankingGroup> Select() {
		return DesignTableLoader.instance.Select<DBC_Type_RankingGroup>();
	}
	 
	public static List<DBC_Type_RankingGroup> Select(Expression<System.Func<DBC_Type_RankingGroup, bool>> predicate) {
		// For example g => g.Score_Min <= 1500 returns the rows the loader matches, straight from
		// the loader rather than the cache.
		return DesignTableLoader.instance.Select<DBC_Type_RankingGroup>(predicate);
	}
	
	public static long RawCount() {
		return DesignTableLoader.instance.Count<DBC_Type_RankingGroup>();
	}
	
	public static long RawCount(Expression<System.Func<DBC_Type_RankingGroup, bool>> predicate) {
		return  DesignTableLoader.instance.Count<DBC_Type_RankingGroup>(predicate);
	}
}
