/*
 * Represents rows of the ThanksGiving_EventReward SQLite table, each an id with three integer
 * columns, and offers static lookups over them through DesignTableLoader.instance. GetById loads a
 * row once and then serves it from a private dictionary. The other helpers query the loader on
 * each call.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using SQLite;

[Table("ThanksGiving_EventReward")]
public class DBC_ThanksGiving_EventReward
{
	/// <summary>
	/// Only GetById writes here, once per distinct int key.
	/// </summary>
	private static Dictionary<int, DBC_ThanksGiving_EventReward> DBCTable = new Dictionary<int, DBC_ThanksGiving_EventReward>();

	[PrimaryKey]
	public int ID { get; set; }

	public int EventCake_Count { get; set; }

	public int Reward_Item { get; set; }

	public int Reward_Count { get; set; }

	public static DBC_ThanksGiving_EventReward GetById(object id)
	{
		DBC_ThanksGiving_EventReward dBC_ThanksGiving_EventReward = null;
		int key = Convert.ToInt32(id);
		if (DBCTable.TryGetValue(key, out dBC_ThanksGiving_EventReward))
		{
			return dBC_ThanksGiving_EventReward;
		}
		dBC_ThanksGiving_EventReward = DesignTable.Loader.DesignTableLoader.instance.GetById<DBC_ThanksGiving_EventReward>(id);
		DBCTable.Add(key, dBC_ThanksGiving_EventReward);
		return dBC_ThanksGiving_EventReward;
	}

	public static DBC_ThanksGiving_EventReward First(Expression<Func<DBC_ThanksGiving_EventReward, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.First(predicate);
	}

	public static List<DBC_ThanksGiving_EventReward> Select()
	{
		return DesignTable.Loader.DesignTableLoader.instance.Select<DBC_ThanksGiving_EventReward>();
	}

	public static List<DBC_ThanksGiving_EventReward> Select(Expression<Func<DBC_ThanksGiving_EventReward, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.Select(predicate);
	}

	/// <summary>
	/// Returns the loader's count for the whole table, whether or not any row has been cached.
	/// </summary>
	public static long RawCount()
	{
		return DesignTable.Loader.DesignTableLoader.instance.Count<DBC_ThanksGiving_EventReward>();
	}

	/// <summary>
	/// Returns the same count narrowed by the predicate expression, which is handed to the loader
	/// as an expression tree.
	/// </summary>
	public static long RawCount(Expression<Func<DBC_ThanksGiving_EventReward, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.Count(predicate);
	}
}
