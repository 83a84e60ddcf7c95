/*
 * Maps rows of the Item table onto objects and offers static lookups over them. GetById answers
 * from a static per-class dictionary and calls the shared DesignTableLoader instance only on a
 * miss, keeping whatever it returns. First, Select and RawCount forward straight to the loader on
 * every call and never touch that dictionary.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using SQLite;

using System.Linq.Expressions;

[Table("Item")]
public class DBC_Item
{
	public DBC_Item(){
		
	}
	/// <summary>
	/// Per-class cache for GetById, keyed by the int form of the requested id; nothing in this
	/// class removes entries.
	/// </summary>
	static Dictionary<int, DBC_Item> DBCTable = new Dictionary<int, DBC_Item>();
[PrimaryKey]
	public Int32 ID{get;set;}	
	public Int32 Item_Type{get;set;}	
	public string Item_Name{get;set;}	
	public string Item_Type_Eng{get;set;}	
	public Int32 RefID{get;set;}	
	public string Icon2{get;set;}	
	public string Item_Name_Eng{get;set;}	
	public string Icon{get;set;}	
	public string Prefab_Name{get;set;}
	public static DBC_Item GetById(object id)
	{		
		DBC_Item arrReturn = null;
		
		int index = Convert.ToInt32(id);
		if(DBCTable.TryGetValue(index, out arrReturn))
		{
			return arrReturn;
		}
		
		arrReturn = DesignTable.Loader.DesignTableLoader.instance.GetById<DBC_Item>(id);
		DBCTable.Add(index, arrReturn);
		return arrReturn;		
	}
	public static DBC_Item First(Expression<Func<DBC_Item, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.First<DBC_Item>(predicate);
	}	
	public static List<DBC_Item> Select()
	{
		return DesignTable.Loader.DesignTableLoader.instance.Select<DBC_Item>();
	}	
	public static List<DBC_Item> Select(Expression<Func<DBC_Item, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.Select<DBC_Item>(predicate);
	}	
	public static long RawCount()
	{
		return DesignTable.Loader.DesignTableLoader.instance.Count<DBC_Item>();
	}
	public static long RawCount(Expression<Func<DBC_Item, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.Count<DBC_Item>(predicate);
	}
}
