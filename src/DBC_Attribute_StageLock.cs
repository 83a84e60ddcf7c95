/*
 * Holds rows of the Attribute_StageLock SQLite table, all integer columns, and wraps
 * DesignTableLoader.instance with static query helpers. After the first load, repeated GetById
 * calls for one id are answered from a private dictionary. First, Select and RawCount are uncached
 * pass-throughs.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using SQLite;

[Table("Attribute_StageLock")]
public class DBC_Attribute_StageLock
{
	/// <summary>
	/// Static, so one cache serves every caller; entries are added on demand and never cleared
	/// here.
	/// </summary>
	private static Dictionary<int, DBC_Attribute_StageLock> DBCTable = new Dictionary<int, DBC_Attribute_StageLock>();

	[PrimaryKey]
	public int ID { get; set; }

	public int World { get; set; }

	public int StageID { get; set; }

	public int InvitationCount { get; set; }

	public int ResultStarCount { get; set; }

	public int PriceType { get; set; }

	public int Price { get; set; }

	/// <summary>
	/// Example: GetById(5L) converts to key 5, misses, loads row 5 through the loader and stores
	/// it. A following GetById(5) is then answered from the cache directly.
	/// </summary>
	public static DBC_Attribute_StageLock GetById(object id)
	{
		DBC_Attribute_StageLock dBC_Attribute_StageLock = null;
		int key = Convert.ToInt32(id);
		if (DBCTable.TryGetValue(key, out dBC_Attribute_StageLock))
		{
			return dBC_Attribute_StageLock;
		}
		dBC_Attribute_StageLock = DesignTable.Loader.DesignTableLoader.instance.GetById<DBC_Attribute_StageLock>(id);
		DBCTable.Add(key, dBC_Attribute_StageLock);
		return dBC_Attribute_StageLock;
	}

	public static DBC_Attribute_StageLock First(Expression<Func<DBC_Attribute_StageLock, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.First(predicate);
	}

	public static List<DBC_Attribute_StageLock> Select()
	{
		return DesignTable.Loader.DesignTableLoader.instance.Select<DBC_Attribute_StageLock>();
	}

	public static List<DBC_Attribute_StageLock> Select(Expression<Func<DBC_Attribute_StageLock, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.Select(predicate);
	}

	public static long RawCount()
	{
		return DesignTable.Loader.DesignTableLoader.instance.Count<DBC_Attribute_StageLock>();
	}

	public static long RawCount(Expression<Func<DBC_Attribute_StageLock, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.Count(predicate);
	}
}
