/*
 * Describes rows of the StoreEvent_List SQLite table: up to four item and count pairs, a price,
 * and scheduling columns. Static methods reach the rows through DesignTableLoader.instance.
 * GetById caches by integer id in a private dictionary, while the predicate and count methods
 * query the loader each time.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using SQLite;

[Table("StoreEvent_List")]
public class DBC_StoreEvent_List
{
	private static Dictionary<int, DBC_StoreEvent_List> DBCTable = new Dictionary<int, DBC_StoreEvent_List>();

	[PrimaryKey]
	public int ID { get; set; }

	public int StoreID { get; set; }

	/// <summary>
	/// Items and counts come as four numbered pairs, ItemID01 with Count01 through ItemID04 with
	/// Count04, each pair held in separate columns rather than a list.
	/// </summary>
	public int ItemID01 { get; set; }

	public int Count01 { get; set; }

	public int ItemID02 { get; set; }

	public int Count02 { get; set; }

	public int ItemID03 { get; set; }

	public int Count03 { get; set; }

	public int ItemID04 { get; set; }

	public int Count04 { get; set; }

	public int Price_ItemID { get; set; }

	public int Price { get; set; }

	/// <summary>
	/// sqlite-net keeps bool columns as integers in the table.
	/// </summary>
	public bool Event { get; set; }

	public int StartDate { get; set; }

	public int EndDate { get; set; }

	public bool Always { get; set; }

	public int WeekDay { get; set; }

	/// <summary>
	/// On a hit the loader is skipped entirely. On a miss its result is stored before being
	/// returned, so the caller and the cache hold the same reference.
	/// </summary>
	public static DBC_StoreEvent_List GetById(object id)
	{
		DBC_StoreEvent_List dBC_StoreEvent_List = null;
		int key = Convert.ToInt32(id);
		if (DBCTable.TryGetValue(key, out dBC_StoreEvent_List))
		{
			return dBC_StoreEvent_List;
		}
		dBC_StoreEvent_List = DesignTable.Loader.DesignTableLoader.instance.GetById<DBC_StoreEvent_List>(id);
		DBCTable.Add(key, dBC_StoreEvent_List);
		return dBC_StoreEvent_List;
	}

	public static DBC_StoreEvent_List First(Expression<Func<DBC_StoreEvent_List, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.First(predicate);
	}

	public static List<DBC_StoreEvent_List> Select()
	{
		return DesignTable.Loader.DesignTableLoader.instance.Select<DBC_StoreEvent_List>();
	}

	public static List<DBC_StoreEvent_List> Select(Expression<Func<DBC_StoreEvent_List, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.Select(predicate);
	}

	public static long RawCount()
	{
		return DesignTable.Loader.DesignTableLoader.instance.Count<DBC_StoreEvent_List>();
	}

	public static long RawCount(Expression<Func<DBC_StoreEvent_List, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.Count(predicate);
	}
}
