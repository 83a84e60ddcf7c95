/*
 * Maps rows of the Type_Mission table, a Byte key plus Name and Name_Ref, onto objects. Repeated
 * GetById calls for one id reach DesignTableLoader once and then read a static dictionary, while
 * First, Select and RawCount query the loader every time.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using SQLite;

using System.Linq.Expressions;

[Table("Type_Mission")]
public class DBC_Type_Mission
{
	public DBC_Type_Mission(){
		
	}
	static Dictionary<int, DBC_Type_Mission> DBCTable = new Dictionary<int, DBC_Type_Mission>();
[PrimaryKey]
	public Byte ID{get;set;}	
	public string Name{get;set;}	
	public string Name_Ref{get;set;}
	public static DBC_Type_Mission GetById(object id)
	{		
		DBC_Type_Mission arrReturn = null;
		
		// GetById(null) is treated as key 0 for the cache, while the loader still receives null on
		// a miss.
		int index = Convert.ToInt32(id);
		if(DBCTable.TryGetValue(index, out arrReturn))
		{
			return arrReturn;
		}
		
		arrReturn = DesignTable.Loader.DesignTableLoader.instance.GetById<DBC_Type_Mission>(id);
		DBCTable.Add(index, arrReturn);
		return arrReturn;		
	}
	public static DBC_Type_Mission First(Expression<Func<DBC_Type_Mission, bool>> predicate)
	{
		// Not cached: each call goes to the loader, even for a row that GetById already holds.
		return DesignTable.Loader.DesignTableLoader.instance.First<DBC_Type_Mission>(predicate);
	}	
	public static List<DBC_Type_Mission> Select()
	{
		return DesignTable.Loader.DesignTableLoader.instance.Select<DBC_Type_Mission>();
	}	
	public static List<DBC_Type_Mission> Select(Expression<Func<DBC_Type_Mission, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.Select<DBC_Type_Mission>(predicate);
	}	
	public static long RawCount()
	{
		return DesignTable.Loader.DesignTableLoader.instance.Count<DBC_Type_Mission>();
	}
	public static long RawCount(Expression<Func<DBC_Type_Mission, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.Count<DBC_Type_Mission>(predicate);
	}
}
