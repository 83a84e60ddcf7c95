/*
 * Maps rows of the Type_ClearItem table, a Byte key with Name and Name_Ref strings, onto objects.
 * GetById checks a static int-keyed dictionary first and fills it from DesignTableLoader on a
 * miss, while First, Select and RawCount forward to the loader on each call.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using SQLite;

using System.Linq.Expressions;

[Table("Type_ClearItem")]
public class DBC_Type_ClearItem
{
	public DBC_Type_ClearItem(){
		
	}
	/// <summary>
	/// Shared by every caller; no member here clears or replaces entries, so a row loaded once is
	/// returned for all later requests of that id.
	/// </summary>
	static Dictionary<int, DBC_Type_ClearItem> DBCTable = new Dictionary<int, DBC_Type_ClearItem>();
[PrimaryKey]
	public Byte ID{get;set;}	
	public string Name{get;set;}	
	public string Name_Ref{get;set;}
	public static DBC_Type_ClearItem GetById(object id)
	{		
		DBC_Type_ClearItem arrReturn = null;
		
		int index = Convert.ToInt32(id);
		if(DBCTable.TryGetValue(index, out arrReturn))
		{
			return arrReturn;
		}
		
		arrReturn = DesignTable.Loader.DesignTableLoader.instance.GetById<DBC_Type_ClearItem>(id);
		DBCTable.Add(index, arrReturn);
		return arrReturn;		
	}
	public static DBC_Type_ClearItem First(Expression<Func<DBC_Type_ClearItem, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.First<DBC_Type_ClearItem>(predicate);
	}	
	public static List<DBC_Type_ClearItem> Select()
	{
		return DesignTable.Loader.DesignTableLoader.instance.Select<DBC_Type_ClearItem>();
	}	
	public static List<DBC_Type_ClearItem> Select(Expression<Func<DBC_Type_ClearItem, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.Select<DBC_Type_ClearItem>(predicate);
	}	
	public static long RawCount()
	{
		return DesignTable.Loader.DesignTableLoader.instance.Count<DBC_Type_ClearItem>();
	}
	public static long RawCount(Expression<Func<DBC_Type_ClearItem, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.Count<DBC_Type_ClearItem>(predicate);
	}
}
