/*
 * Maps rows of the Store_List SQLite table: product identifiers, tab and OS integers, up to three
 * item and count pairs, a price and three flag columns. The usual static helpers sit on top of
 * DesignTableLoader.instance. GetById stores each loaded row in a private dictionary under its int
 * id, while First, Select and RawCount call the loader without caching.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using SQLite;

[Table("Store_List")]
public class DBC_Store_List
{
	private static Dictionary<int, DBC_Store_List> DBCTable = new Dictionary<int, DBC_Store_List>();

	[PrimaryKey]
	public int ID { get; set; }

	public string Name { get; set; }

	public string Name_ENG { get; set; }

	public int OS { get; set; }

	public int Tab { get; set; }

	public string ProductID { get; set; }

	/// <summary>
	/// RateDiscount is a string, not a number, so arithmetic on it needs a conversion first.
	/// </summary>
	public string RateDiscount { get; set; }

	public int ItemID01 { get; set; }

	public int Count01 { get; set; }

	public int ItemID02 { get; set; }

	public int Count02 { get; set; }

	public int ItemID03 { get; set; }

	public int Count03 { get; set; }

	public int Price_Type { get; set; }

	/// <summary>
	/// Price is a double here, whereas the other store tables in this set hold Price as int.
	/// </summary>
	public double Price { get; set; }

	public string Icon { get; set; }

	public bool SurpriseFlag { get; set; }

	public bool OnlyoneFlag { get; set; }

	public bool Enable { get; set; }

	/// <summary>
	/// Because the id is converted before the lookup, keys such as 3, 3L and "3" all resolve to
	/// cache slot 3.
	/// </summary>
	public static DBC_Store_List GetById(object id)
	{
		DBC_Store_List dBC_Store_List = null;
		int key = Convert.ToInt32(id);
		if (DBCTable.TryGetValue(key, out dBC_Store_List))
		{
			return dBC_Store_List;
		}
		dBC_Store_List = DesignTable.Loader.DesignTableLoader.instance.GetById<DBC_Store_List>(id);
		DBCTable.Add(key, dBC_Store_List);
		return dBC_Store_List;
	}

	public static DBC_Store_List First(Expression<Func<DBC_Store_List, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.First(predicate);
	}

	public static List<DBC_Store_List> Select()
	{
		return DesignTable.Loader.DesignTableLoader.instance.Select<DBC_Store_List>();
	}

	public static List<DBC_Store_List> Select(Expression<Func<DBC_Store_List, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.Select(predicate);
	}

	public static long RawCount()
	{
		return DesignTable.Loader.DesignTableLoader.instance.Count<DBC_Store_List>();
	}

	public static long RawCount(Expression<Func<DBC_Store_List, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.Count(predicate);
	}
}
