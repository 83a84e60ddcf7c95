/*
 * Maps rows of the Type_Pet SQLite table, keyed by a byte ID with a name, a reference name and an
 * order number, and provides static access through DesignTableLoader.instance. GetById caches
 * loaded rows in a private dictionary. The remaining methods go to the loader every time.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using SQLite;

[Table("Type_Pet")]
public class DBC_Type_Pet
{
	/// <summary>
	/// Keyed by int although ID is a byte, so GetById(300) makes key 300, a value no row's ID can
	/// hold.
	/// </summary>
	private static Dictionary<int, DBC_Type_Pet> DBCTable = new Dictionary<int, DBC_Type_Pet>();

	[PrimaryKey]
	public byte ID { get; set; }

	public string Name { get; set; }

	public string Name_Ref { get; set; }

	public int OrderNum { get; set; }

	/// <summary>
	/// Byte and int ids convert to the same key, so GetById((byte)4) and GetById(4) share one
	/// cached object.
	/// </summary>
	public static DBC_Type_Pet GetById(object id)
	{
		DBC_Type_Pet dBC_Type_Pet = null;
		int key = Convert.ToInt32(id);
		if (DBCTable.TryGetValue(key, out dBC_Type_Pet))
		{
			return dBC_Type_Pet;
		}
		dBC_Type_Pet = DesignTable.Loader.DesignTableLoader.instance.GetById<DBC_Type_Pet>(id);
		DBCTable.Add(key, dBC_Type_Pet);
		return dBC_Type_Pet;
	}

	public static DBC_Type_Pet First(Expression<Func<DBC_Type_Pet, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.First(predicate);
	}

	public static List<DBC_Type_Pet> Select()
	{
		return DesignTable.Loader.DesignTableLoader.instance.Select<DBC_Type_Pet>();
	}

	public static List<DBC_Type_Pet> Select(Expression<Func<DBC_Type_Pet, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.Select(predicate);
	}

	public static long RawCount()
	{
		return DesignTable.Loader.DesignTableLoader.instance.Count<DBC_Type_Pet>();
	}

	public static long RawCount(Expression<Func<DBC_Type_Pet, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.Count(predicate);
	}
}
