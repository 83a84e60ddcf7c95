using System;
using SQLite;
using System.Linq;
using System.Collections.Generic;
using System.Linq.Expressions;

[Table("Attribute_BossPattern")]
public class DBC_Attribute_BossPattern
{
	public DBC_Attribute_BossPattern()
	{
	}
	#region Members

	private static Dictionary<int, DBC_Attribute_BossPattern> DBCTable = new Dictionary<int, DBC_Attribute_BossPattern>();


	[PrimaryKey]
	public int		ID {set;get;}
	public string		BossName {set;get;}
	public int		PatternID {set;get;}
	public int		PhaseId {set;get;}
	public float		Position {set;get;}
	public float		Move_Speed {set;get;}
	public int		Skill {set;get;}
	public int		Move_Time {set;get;}
	#endregion




	public static DBC_Attribute_BossPattern GetById(object id)
	{
		DBC_Attribute_BossPattern tdd = null;
		int key = Convert.ToInt32(id);
		if( DBCTable.TryGetValue( key, out tdd ))
			return tdd;
		
		// The loader receives the original id object, not the converted key. Whatever it returns,
		// null included, is stored under the key, so a later call with the same key returns that
		// stored value without loading again.
		tdd = DesignTable.Loader.DesignTableLoader.instance.GetById<DBC_Attribute_BossPattern>(id);
		DBCTable.Add(key, tdd);
		return tdd;
	}
	/// <summary>
	/// Unlike GetById, this sends the predicate to the loader on every call and neither reads nor
	/// fills the cache. Repeated calls with the same predicate repeat the query.
	/// </summary>
	public static DBC_Attribute_BossPattern First(Expression<Func<DBC_Attribute_BossPattern, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.First<DBC_Attribute_BossPattern>(predicate);
	}
	public static List<DBC_Attribute_BossPattern> Select()
	{
		return DesignTable.Loader.DesignTableLoader.instance.Select<DBC_Attribute_BossPattern>();
	}
	public static List<DBC_Attribute_BossPattern> Select(Expression<Func<DBC_Attribute_BossPattern, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.Select<DBC_Attribute_BossPattern>(predicate);
	}
	public static long RawCount()
	{
		return DesignTable.Loader.DesignTableLoader.instance.Count<DBC_Attribute_BossPattern>();
	}
	public static long RawCount(Expression<Func<DBC_Attribute_BossPattern, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.Count<DBC_Attribute_BossPattern>(predicate);
	}
	
}
