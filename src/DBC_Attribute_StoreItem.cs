/*
 * Maps the Attribute_StoreItem SQLite table. Each row pairs display text in two language columns
 * and two script variants with item, count, price and timing integers. Static helpers query
 * through DesignTableLoader.instance, and GetById alone remembers its answers in a private
 * int-keyed dictionary, so each id reaches the loader once.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using SQLite;

[Table("Attribute_StoreItem")]
public class DBC_Attribute_StoreItem
{
	/// <summary>
	/// Shared cache for GetById; results from First, Select and RawCount never enter it.
	/// </summary>
	private static Dictionary<int, DBC_Attribute_StoreItem> DBCTable = new Dictionary<int, DBC_Attribute_StoreItem>();

	[PrimaryKey]
	public int ID { get; set; }

	public string Name { get; set; }

	public string Name_Eng { get; set; }

	public int UseType { get; set; }

	public int SkillID { get; set; }

	public int Cooltime { get; set; }

	public int Contime { get; set; }

	public string Icon { get; set; }

	public string Script { get; set; }

	public string Script_Eng { get; set; }

	public string IOS_Script { get; set; }

	public string IOS_Script_Eng { get; set; }

	public int ItemID { get; set; }

	public int Count { get; set; }

	public int Price_Type { get; set; }

	public int Price { get; set; }

	public string UseSound { get; set; }

	/// <summary>
	/// The converted int is the cache key and the untouched id goes to the loader. A non-numeric
	/// string such as "abc" makes Convert.ToInt32 throw FormatException before either is consulted.
	/// </summary>
	public static DBC_Attribute_StoreItem GetById(object id)
	{
		DBC_Attribute_StoreItem dBC_Attribute_StoreItem = null;
		int key = Convert.ToInt32(id);
		if (DBCTable.TryGetValue(key, out dBC_Attribute_StoreItem))
		{
			return dBC_Attribute_StoreItem;
		}
		dBC_Attribute_StoreItem = DesignTable.Loader.DesignTableLoader.instance.GetById<DBC_Attribute_StoreItem>(id);
		DBCTable.Add(key, dBC_Attribute_StoreItem);
		return dBC_Attribute_StoreItem;
	}

	public static DBC_Attribute_StoreItem First(Expression<Func<DBC_Attribute_StoreItem, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.First(predicate);
	}

	public static List<DBC_Attribute_StoreItem> Select()
	{
		return DesignTable.Loader.DesignTableLoader.instance.Select<DBC_Attribute_StoreItem>();
	}

	public static List<DBC_Attribute_StoreItem> Select(Expression<Func<DBC_Attribute_StoreItem, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.Select(predicate);
	}

	public static long RawCount()
	{
		return DesignTable.Loader.DesignTableLoader.instance.Count<DBC_Attribute_StoreItem>();
	}

	public static long RawCount(Expression<Func<DBC_Attribute_StoreItem, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.Count(predicate);
	}
}
