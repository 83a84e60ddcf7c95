/*
 * Maps rows of the Type_Notice table, a Byte key with two string columns, onto objects. GetById
 * memoises loaded rows in a static dictionary, while First, Select and RawCount hand every call to
 * the shared DesignTableLoader instance.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using SQLite;

using System.Linq.Expressions;

[Table("Type_Notice")]
public class DBC_Type_Notice
{
	public DBC_Type_Notice(){
		
	}
	static Dictionary<int, DBC_Type_Notice> DBCTable = new Dictionary<int, DBC_Type_Notice>();
[PrimaryKey]
	public Byte ID{get;set;}	
	public string Name{get;set;}	
	public string Name_Ref{get;set;}
	public static DBC_Type_Notice GetById(object id)
	{		
		DBC_Type_Notice arrReturn = null;
		
		int index = Convert.ToInt32(id);
		if(DBCTable.TryGetValue(index, out arrReturn))
		{
			return arrReturn;
		}
		
		// Reached only on a miss; together with the Add below, this is the only place the class
		// fills DBCTable.
		arrReturn = DesignTable.Loader.DesignTableLoader.instance.GetById<DBC_Type_Notice>(id);
		DBCTable.Add(index, arrReturn);
		return arrReturn;		
	}
	public static DBC_Type_Notice First(Expression<Func<DBC_Type_Notice, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.First<DBC_Type_Notice>(predicate);
	}	
	public static List<DBC_Type_Notice> Select()
	{
		return DesignTable.Loader.DesignTableLoader.instance.Select<DBC_Type_Notice>();
	}	
	public static List<DBC_Type_Notice> Select(Expression<Func<DBC_Type_Notice, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.Select<DBC_Type_Notice>(predicate);
	}	
	public static long RawCount()
	{
		// Counts through the loader, so the figure does not depend on which rows GetById has
		// cached.
		return DesignTable.Loader.DesignTableLoader.instance.Count<DBC_Type_Notice>();
	}
	public static long RawCount(Expression<Func<DBC_Type_Notice, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.Count<DBC_Type_Notice>(predicate);
	}
}
