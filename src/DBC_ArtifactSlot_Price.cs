/*
 * Maps each row of the ArtifactSlot_Price SQLite table to an object and reads the rows through the
 * shared DesignTableLoader instance. GetById keeps every row it fetches in a static per-class
 * dictionary, so later lookups of the same key skip the loader. First, Select and RawCount call
 * the loader on every use and never touch that dictionary.
 */
using System;
using SQLite;
using System.Linq;
using System.Collections.Generic;
using System.Linq.Expressions;

[Table("ArtifactSlot_Price")]
public class DBC_ArtifactSlot_Price
{
	public DBC_ArtifactSlot_Price()
	{
	}
	#region Members

	/// <summary>
	/// Only GetById fills this cache. It is private and static, so all callers share one copy for
	/// the life of the process, and this class never removes an entry.
	/// </summary>
	private static Dictionary<int, DBC_ArtifactSlot_Price> DBCTable = new Dictionary<int, DBC_ArtifactSlot_Price>();


	[PrimaryKey]
	public int		ID {set;get;}
	public string		ArtifactSlot_Name {set;get;}
	public int		Slot_Num {set;get;}
	public int		PriceType {set;get;}
	public int		Price {set;get;}
	public string		Condition_Script {set;get;}
	public string		Condition_Script_ENG {set;get;}
	#endregion




	public static DBC_ArtifactSlot_Price GetById(object id)
	{
		DBC_ArtifactSlot_Price tdd = null;
		// Convert.ToInt32 accepts any numeric or numeric-string id, so 5, 5L and "5" all map to
		// key 5. A non-numeric string throws FormatException before any lookup.
		int key = Convert.ToInt32(id);
		if( DBCTable.TryGetValue( key, out tdd ))
			return tdd;
		
		tdd = DesignTable.Loader.DesignTableLoader.instance.GetById<DBC_ArtifactSlot_Price>(id);
		DBCTable.Add(key, tdd);
		return tdd;
	}
	public static DBC_ArtifactSlot_Price First(Expression<Func<DBC_ArtifactSlot_Price, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.First<DBC_ArtifactSlot_Price>(predicate);
	}
	public static List<DBC_ArtifactSlot_Price> Select()
	{
		return DesignTable.Loader.DesignTableLoader.instance.Select<DBC_ArtifactSlot_Price>();
	}
	public static List<DBC_ArtifactSlot_Price> Select(Expression<Func<DBC_ArtifactSlot_Price, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.Select<DBC_ArtifactSlot_Price>(predicate);
	}
	public static long RawCount()
	{
		return DesignTable.Loader.DesignTableLoader.instance.Count<DBC_ArtifactSlot_Price>();
	}
	public static long RawCount(Expression<Func<DBC_ArtifactSlot_Price, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.Count<DBC_ArtifactSlot_Price>(predicate);
	}
	
}
