/*
 * Maps rows of the Type_PetAttackType SQLite table, each a byte ID with a name and a reference
 * name, and wraps DesignTableLoader.instance in static helpers. The first GetById for an id loads
 * the row and stores it in a private dictionary; later calls read it from there. First, Select and
 * RawCount are not cached.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using SQLite;

[Table("Type_PetAttackType")]
public class DBC_Type_PetAttackType
{
	private static Dictionary<int, DBC_Type_PetAttackType> DBCTable = new Dictionary<int, DBC_Type_PetAttackType>();

	/// <summary>
	/// As a byte, ID ranges from 0 to 255, while the cache key type is int.
	/// </summary>
	[PrimaryKey]
	public byte ID { get; set; }

	public string Name { get; set; }

	public string Name_Ref { get; set; }

	/// <summary>
	/// On a miss, the row is loaded through the loader, added under the converted key, and the same
	/// reference is returned.
	/// </summary>
	public static DBC_Type_PetAttackType GetById(object id)
	{
		DBC_Type_PetAttackType dBC_Type_PetAttackType = null;
		int key = Convert.ToInt32(id);
		if (DBCTable.TryGetValue(key, out dBC_Type_PetAttackType))
		{
			return dBC_Type_PetAttackType;
		}
		dBC_Type_PetAttackType = DesignTable.Loader.DesignTableLoader.instance.GetById<DBC_Type_PetAttackType>(id);
		DBCTable.Add(key, dBC_Type_PetAttackType);
		return dBC_Type_PetAttackType;
	}

	public static DBC_Type_PetAttackType First(Expression<Func<DBC_Type_PetAttackType, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.First(predicate);
	}

	public static List<DBC_Type_PetAttackType> Select()
	{
		return DesignTable.Loader.DesignTableLoader.instance.Select<DBC_Type_PetAttackType>();
	}

	/// <summary>
	/// Filters through the loader with the given expression; the results are not added to the
	/// GetById cache.
	/// </summary>
	public static List<DBC_Type_PetAttackType> Select(Expression<Func<DBC_Type_PetAttackType, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.Select(predicate);
	}

	public static long RawCount()
	{
		return DesignTable.Loader.DesignTableLoader.instance.Count<DBC_Type_PetAttackType>();
	}

	public static long RawCount(Expression<Func<DBC_Type_PetAttackType, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.Count(predicate);
	}
}
