/*
 * Maps rows of the Type_ClearCondition table, a Byte key with three string columns, onto objects.
 * Rows fetched by id are kept in a static dictionary so that repeat requests skip
 * DesignTableLoader, while the predicate and listing helpers forward every call to the loader.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using SQLite;

using System.Linq.Expressions;

[Table("Type_ClearCondition")]
public class DBC_Type_ClearCondition
{
	public DBC_Type_ClearCondition(){
		
	}
	static Dictionary<int, DBC_Type_ClearCondition> DBCTable = new Dictionary<int, DBC_Type_ClearCondition>();
[PrimaryKey]
	public Byte ID{get;set;}	
	public string Name{get;set;}	
	public string Name_Ref{get;set;}
	public string Script{get;set;}
	public static DBC_Type_ClearCondition GetById(object id)
	{		
		DBC_Type_ClearCondition arrReturn = null;
		
		// Conversion happens before the cache lookup, so an id that cannot become an int throws
		// here and nothing is stored.
		int index = Convert.ToInt32(id);
		if(DBCTable.TryGetValue(index, out arrReturn))
		{
			return arrReturn;
		}
		
		arrReturn = DesignTable.Loader.DesignTableLoader.instance.GetById<DBC_Type_ClearCondition>(id);
		DBCTable.Add(index, arrReturn);
		return arrReturn;		
	}
	public static DBC_Type_ClearCondition First(Expression<Func<DBC_Type_ClearCondition, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.First<DBC_Type_ClearCondition>(predicate);
	}	
	public static List<DBC_Type_ClearCondition> Select()
	{
		return DesignTable.Loader.DesignTableLoader.instance.Select<DBC_Type_ClearCondition>();
	}	
	/// <summary>
	/// Results are not merged into DBCTable, so GetById still loads each id once on its own.
	/// </summary>
	public static List<DBC_Type_ClearCondition> Select(Expression<Func<DBC_Type_ClearCondition, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.Select<DBC_Type_ClearCondition>(predicate);
	}	
	public static long RawCount()
	{
		return DesignTable.Loader.DesignTableLoader.instance.Count<DBC_Type_ClearCondition>();
	}
	public static long RawCount(Expression<Func<DBC_Type_ClearCondition, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.Count<DBC_Type_ClearCondition>(predicate);
	}
}
