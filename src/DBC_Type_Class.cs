/*
 * Maps rows of the Type_Class table onto objects and offers static lookups. GetById memoises rows
 * in a static dictionary and defers to DesignTableLoader only for ids not yet cached, while First,
 * Select and RawCount always go to the loader.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using SQLite;

using System.Linq.Expressions;

[Table("Type_Class")]
public class DBC_Type_Class
{
	public DBC_Type_Class(){
		
	}
	/// <summary>
	/// Keys are int even though ID is a Byte column, so GetById((byte)3) and GetById(3) both use
	/// key 3.
	/// </summary>
	static Dictionary<int, DBC_Type_Class> DBCTable = new Dictionary<int, DBC_Type_Class>();
[PrimaryKey]
	public Byte ID{get;set;}	
	public string Name{get;set;}	
	public string Name_Eng{get;set;}	
	public string Name_Ref{get;set;}	
	public int OrderNum{get;set;}	
	public string WeaponType{get;set;}	
	public string WeaponType_ENG{get;set;}	
	/// <summary>
	/// The colour is stored as three separate int columns rather than as one value.
	/// </summary>
	public int BarColor_Red{get;set;}	
	public int BarColor_Green{get;set;}	
	public int BarColor_Blue{get;set;}
	public static DBC_Type_Class GetById(object id)
	{		
		DBC_Type_Class arrReturn = null;
		
		int index = Convert.ToInt32(id);
		if(DBCTable.TryGetValue(index, out arrReturn))
		{
			return arrReturn;
		}
		
		// Reached only on a cache miss; the object returned here is the one that later calls hand
		// back.
		arrReturn = DesignTable.Loader.DesignTableLoader.instance.GetById<DBC_Type_Class>(id);
		DBCTable.Add(index, arrReturn);
		return arrReturn;		
	}
	public static DBC_Type_Class First(Expression<Func<DBC_Type_Class, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.First<DBC_Type_Class>(predicate);
	}	
	public static List<DBC_Type_Class> Select()
	{
		return DesignTable.Loader.DesignTableLoader.instance.Select<DBC_Type_Class>();
	}	
	public static List<DBC_Type_Class> Select(Expression<Func<DBC_Type_Class, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.Select<DBC_Type_Class>(predicate);
	}	
	public static long RawCount()
	{
		return DesignTable.Loader.DesignTableLoader.instance.Count<DBC_Type_Class>();
	}
	public static long RawCount(Expression<Func<DBC_Type_Class, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.Count<DBC_Type_Class>(predicate);
	}
}
