/*
 * Represents rows of the Type_PetCondition SQLite table: a byte ID, a name, a reference name and a
 * script string. Static methods query through DesignTableLoader.instance. Only GetById keeps
 * results, in a private int-keyed dictionary, so each id is fetched from the loader once.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using SQLite;

[Table("Type_PetCondition")]
public class DBC_Type_PetCondition
{
	/// <summary>
	/// Filled lazily by GetById and never cleared in this class.
	/// </summary>
	private static Dictionary<int, DBC_Type_PetCondition> DBCTable = new Dictionary<int, DBC_Type_PetCondition>();

	[PrimaryKey]
	public byte ID { get; set; }

	public string Name { get; set; }

	public string Name_Ref { get; set; }

	public string Script { get; set; }

	/// <summary>
	/// A null id converts to key 0 under Convert.ToInt32, while the loader still receives null
	/// itself.
	/// </summary>
	public static DBC_Type_PetCondition GetById(object id)
	{
		DBC_Type_PetCondition dBC_Type_PetCondition = null;
		int key = Convert.ToInt32(id);
		if (DBCTable.TryGetValue(key, out dBC_Type_PetCondition))
		{
			return dBC_Type_PetCondition;
		}
		dBC_Type_PetCondition = DesignTable.Loader.DesignTableLoader.instance.GetById<DBC_Type_PetCondition>(id);
		DBCTable.Add(key, dBC_Type_PetCondition);
		return dBC_Type_PetCondition;
	}

	public static DBC_Type_PetCondition First(Expression<Func<DBC_Type_PetCondition, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.First(predicate);
	}

	public static List<DBC_Type_PetCondition> Select()
	{
		return DesignTable.Loader.DesignTableLoader.instance.Select<DBC_Type_PetCondition>();
	}

	public static List<DBC_Type_PetCondition> Select(Expression<Func<DBC_Type_PetCondition, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.Select(predicate);
	}

	public static long RawCount()
	{
		return DesignTable.Loader.DesignTableLoader.instance.Count<DBC_Type_PetCondition>();
	}

	public static long RawCount(Expression<Func<DBC_Type_PetCondition, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.Count(predicate);
	}
}
