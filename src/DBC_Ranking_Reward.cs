/*
 * Maps rows of the Ranking_Reward table, each carrying a group id, a minimum and maximum rank, a
 * reward id and a reward count. Only GetById memoizes, keyed by the int form of its argument.
 * First, Select and RawCount read through the loader on every call.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using DesignTable.Loader;
using Convert = System.Convert;

[SQLite.Table("Ranking_Reward")]
public class DBC_Ranking_Reward {
    private static Dictionary<int, DBC_Ranking_Reward> DBCTable = new Dictionary<int, DBC_Ranking_Reward>();

	[SQLite.PrimaryKey]
	public int ID { get; set; }
	public int RankingGroup { get; set; }
	/// <summary>
	/// Rank_Min and Rank_Max are kept as read from the table; nothing here checks that one is at
	/// most the other.
	/// </summary>
	public int Rank_Min { get; set; }
	public int Rank_Max { get; set; }
	public int Rank_Reward { get; set; }
	public int RewardCount { get; set; }
	
	public static DBC_Ranking_Reward GetById(object id) {
		DBC_Ranking_Reward ret = null;
        int uid = Convert.ToInt32(id);
        if (!DBCTable.TryGetValue(uid, out ret)) {
            ret = DesignTableLoader.instance.GetById<DBC_Ranking_Reward>(id);
            DBCTable.Add(uid, ret);
        }

	    return ret;
	}
	
	public static DBC_Ranking_Reward First(Expression<System.Func<DBC_Ranking_Reward, bool>> predicate) {
		return DesignTableLoader.instance.First<DBC_Ranking_Reward>(predicate);
	}
	
	public static List<DBC_Ranking_Reward> Select() {
		return DesignTableLoader.instance.Select<DBC_Ranking_Reward>();
	}
	 
	/// <summary>
	/// A predicate such as r =&gt; r.RankingGroup == 2 picks the rows of one group; the loader
	/// builds this list, not the cache.
	/// </summary>
	public static List<DBC_Ranking_Reward> Select(Expression<System.Func<DBC_Ranking_Reward, bool>> predicate) {
		return DesignTableLoader.instance.Select<DBC_Ranking_Reward>(predicate);
	}
	
	public static long RawCount() {
		return DesignTableLoader.instance.Count<DBC_Ranking_Reward>();
	}
	
	public static long RawCount(Expression<System.Func<DBC_Ranking_Reward, bool>> predicate) {
		return  DesignTableLoader.instance.Count<DBC_Ranking_Reward>(predicate);
	}
}
