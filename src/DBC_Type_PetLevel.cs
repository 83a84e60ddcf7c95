/*
 * Maps rows of the Type_PetLevel SQLite table, a byte ID plus a name and a reference name, and
 * offers static lookups through DesignTableLoader.instance. GetById consults a private dictionary
 * before the loader and stores what the loader returns. First, Select and RawCount always query
 * the loader.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using SQLite;

[Table("Type_PetLevel")]
public class DBC_Type_PetLevel
{
	/// <summary>
	/// One cache for the whole process, separate from the other tables' caches, since each class
	/// declares its own.
	/// </summary>
	private static Dictionary<int, DBC_Type_PetLevel> DBCTable = new Dictionary<int, DBC_Type_PetLevel>();

	[PrimaryKey]
	public byte ID { get; set; }

	public string Name { get; set; }

	public string Name_Ref { get; set; }

	/// <summary>
	/// A second call with an equal int key returns the stored object without another loader query.
	/// </summary>
	public static DBC_Type_PetLevel GetById(object id)
	{
		DBC_Type_PetLevel dBC_Type_PetLevel = null;
		int key = Convert.ToInt32(id);
		if (DBCTable.TryGetValue(key, out dBC_Type_PetLevel))
		{
			return dBC_Type_PetLevel;
		}
		dBC_Type_PetLevel = DesignTable.Loader.DesignTableLoader.instance.GetById<DBC_Type_PetLevel>(id);
		DBCTable.Add(key, dBC_Type_PetLevel);
		return dBC_Type_PetLevel;
	}

	public static DBC_Type_PetLevel First(Expression<Func<DBC_Type_PetLevel, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.First(predicate);
	}

	public static List<DBC_Type_PetLevel> Select()
	{
		return DesignTable.Loader.DesignTableLoader.instance.Select<DBC_Type_PetLevel>();
	}

	public static List<DBC_Type_PetLevel> Select(Expression<Func<DBC_Type_PetLevel, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.Select(predicate);
	}

	public static long RawCount()
	{
		return DesignTable.Loader.DesignTableLoader.instance.Count<DBC_Type_PetLevel>();
	}

	public static long RawCount(Expression<Func<DBC_Type_PetLevel, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.Count(predicate);
	}
}
