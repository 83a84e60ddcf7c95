/*
 * Maps rows of the Attribute_Rune SQLite table, a small set of name, prefab, sound, effect and
 * point columns, and exposes static queries through DesignTableLoader.instance. GetById memoises
 * each row in a private dictionary keyed by the int form of the id. The other queries go to the
 * loader on every call.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using SQLite;

[Table("Attribute_Rune")]
public class DBC_Attribute_Rune
{
	private static Dictionary<int, DBC_Attribute_Rune> DBCTable = new Dictionary<int, DBC_Attribute_Rune>();

	[PrimaryKey]
	public int ID { get; set; }

	public string Name { get; set; }

	public string Prefab { get; set; }

	/// <summary>
	/// Get_Value is kept as a string column, so any numeric use needs a conversion by the caller.
	/// </summary>
	public string Get_Value { get; set; }

	public string Get_Sound { get; set; }

	public string Get_Effect { get; set; }

	public int Rune_Point { get; set; }

	/// <summary>
	/// The first call for a key loads and caches the row. Later calls with any id that converts to
	/// the same int return that cached object.
	/// </summary>
	public static DBC_Attribute_Rune GetById(object id)
	{
		DBC_Attribute_Rune dBC_Attribute_Rune = null;
		int key = Convert.ToInt32(id);
		if (DBCTable.TryGetValue(key, out dBC_Attribute_Rune))
		{
			return dBC_Attribute_Rune;
		}
		dBC_Attribute_Rune = DesignTable.Loader.DesignTableLoader.instance.GetById<DBC_Attribute_Rune>(id);
		DBCTable.Add(key, dBC_Attribute_Rune);
		return dBC_Attribute_Rune;
	}

	public static DBC_Attribute_Rune First(Expression<Func<DBC_Attribute_Rune, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.First(predicate);
	}

	public static List<DBC_Attribute_Rune> Select()
	{
		return DesignTable.Loader.DesignTableLoader.instance.Select<DBC_Attribute_Rune>();
	}

	public static List<DBC_Attribute_Rune> Select(Expression<Func<DBC_Attribute_Rune, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.Select(predicate);
	}

	public static long RawCount()
	{
		return DesignTable.Loader.DesignTableLoader.instance.Count<DBC_Attribute_Rune>();
	}

	public static long RawCount(Expression<Func<DBC_Attribute_Rune, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.Count(predicate);
	}
}
