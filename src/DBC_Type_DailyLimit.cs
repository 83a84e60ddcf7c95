/*
 * Maps rows of the Type_DailyLimit table onto objects with static query helpers. Only GetById
 * caches: it converts the id to int, returns a stored row when one is present, and otherwise loads
 * through DesignTableLoader and records the result before returning it.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using SQLite;

using System.Linq.Expressions;

[Table("Type_DailyLimit")]
public class DBC_Type_DailyLimit
{
	public DBC_Type_DailyLimit(){
		
	}
	static Dictionary<int, DBC_Type_DailyLimit> DBCTable = new Dictionary<int, DBC_Type_DailyLimit>();
[PrimaryKey]
	public Byte ID{get;set;}	
	public string Name{get;set;}	
	public string Name_Ref{get;set;}
	public static DBC_Type_DailyLimit GetById(object id)
	{		
		DBC_Type_DailyLimit arrReturn = null;
		
		int index = Convert.ToInt32(id);
		if(DBCTable.TryGetValue(index, out arrReturn))
		{
			return arrReturn;
		}
		
		// The loader gets the caller's id object, and the converted int serves only as the cache
		// key, so 7L and "7" share one entry.
		arrReturn = DesignTable.Loader.DesignTableLoader.instance.GetById<DBC_Type_DailyLimit>(id);
		DBCTable.Add(index, arrReturn);
		return arrReturn;		
	}
	public static DBC_Type_DailyLimit First(Expression<Func<DBC_Type_DailyLimit, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.First<DBC_Type_DailyLimit>(predicate);
	}	
	public static List<DBC_Type_DailyLimit> Select()
	{
		return DesignTable.Loader.DesignTableLoader.instance.Select<DBC_Type_DailyLimit>();
	}	
	public static List<DBC_Type_DailyLimit> Select(Expression<Func<DBC_Type_DailyLimit, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.Select<DBC_Type_DailyLimit>(predicate);
	}	
	/// <summary>
	/// Counts all rows through the loader, whatever GetById has cached.
	/// </summary>
	public static long RawCount()
	{
		return DesignTable.Loader.DesignTableLoader.instance.Count<DBC_Type_DailyLimit>();
	}
	public static long RawCount(Expression<Func<DBC_Type_DailyLimit, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.Count<DBC_Type_DailyLimit>(predicate);
	}
}
