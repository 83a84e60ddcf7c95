using System;
using SQLite;
using System.Linq;
using System.Collections.Generic;
using System.Linq.Expressions;

[Table("Weapon_Summon")]
public class DBC_Weapon_Summon
{
	public DBC_Weapon_Summon()
	{
	}
	#region Members

	/// <summary>
	/// This cache is static and private, so every caller shares one copy. Only GetById adds
	/// entries, and nothing in this class removes them.
	/// </summary>
	private static Dictionary<int, DBC_Weapon_Summon> DBCTable = new Dictionary<int, DBC_Weapon_Summon>();


	[PrimaryKey]
	public int		ID {set;get;}
	public int		Type {set;get;}
	public int		Count1_Chance {set;get;}
	public int		Count2_Chance {set;get;}
	public int		Count3_Chance {set;get;}
	public int		Count4_Chance {set;get;}
	public int		Legend_Chance {set;get;}
	public int		Unique_Chance {set;get;}
	public int		Extra_Chance {set;get;}
	public int		Normal_Chance {set;get;}
	#endregion




	public static DBC_Weapon_Summon GetById(object id)
	{
		DBC_Weapon_Summon tdd = null;
		int key = Convert.ToInt32(id);
		if( DBCTable.TryGetValue( key, out tdd ))
			return tdd;
		
		// The loader receives the id as passed, while the cache uses the converted int. Whatever
		// the loader returns, null included, is stored, so a second call with the same key returns
		// it without reloading.
		tdd = DesignTable.Loader.DesignTableLoader.instance.GetById<DBC_Weapon_Summon>(id);
		DBCTable.Add(key, tdd);
		return tdd;
	}
	public static DBC_Weapon_Summon First(Expression<Func<DBC_Weapon_Summon, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.First<DBC_Weapon_Summon>(predicate);
	}
	public static List<DBC_Weapon_Summon> Select()
	{
		return DesignTable.Loader.DesignTableLoader.instance.Select<DBC_Weapon_Summon>();
	}
	public static List<DBC_Weapon_Summon> Select(Expression<Func<DBC_Weapon_Summon, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.Select<DBC_Weapon_Summon>(predicate);
	}
	public static long RawCount()
	{
		return DesignTable.Loader.DesignTableLoader.instance.Count<DBC_Weapon_Summon>();
	}
	public static long RawCount(Expression<Func<DBC_Weapon_Summon, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.Count<DBC_Weapon_Summon>(predicate);
	}
	
}
