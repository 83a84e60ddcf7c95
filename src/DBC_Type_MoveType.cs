/*
 * Maps rows of the Type_MoveType table onto objects and provides static lookups. GetById checks a
 * static dictionary, loads from DesignTableLoader on a miss and stores the result, so later calls
 * with the same id return that stored object, while First, Select and RawCount always query the
 * loader.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using SQLite;

using System.Linq.Expressions;

[Table("Type_MoveType")]
public class DBC_Type_MoveType
{
	public DBC_Type_MoveType(){
		
	}
	static Dictionary<int, DBC_Type_MoveType> DBCTable = new Dictionary<int, DBC_Type_MoveType>();
[PrimaryKey]
	public Byte ID{get;set;}	
	public string Name{get;set;}	
	public string Name_Ref{get;set;}
	public static DBC_Type_MoveType GetById(object id)
	{		
		DBC_Type_MoveType arrReturn = null;
		
		// A string id such as "12" parses to 12 and shares the entry of the integer 12; text that
		// is not a number throws FormatException.
		int index = Convert.ToInt32(id);
		if(DBCTable.TryGetValue(index, out arrReturn))
		{
			return arrReturn;
		}
		
		arrReturn = DesignTable.Loader.DesignTableLoader.instance.GetById<DBC_Type_MoveType>(id);
		DBCTable.Add(index, arrReturn);
		return arrReturn;		
	}
	public static DBC_Type_MoveType First(Expression<Func<DBC_Type_MoveType, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.First<DBC_Type_MoveType>(predicate);
	}	
	public static List<DBC_Type_MoveType> Select()
	{
		return DesignTable.Loader.DesignTableLoader.instance.Select<DBC_Type_MoveType>();
	}	
	public static List<DBC_Type_MoveType> Select(Expression<Func<DBC_Type_MoveType, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.Select<DBC_Type_MoveType>(predicate);
	}	
	public static long RawCount()
	{
		return DesignTable.Loader.DesignTableLoader.instance.Count<DBC_Type_MoveType>();
	}
	public static long RawCount(Expression<Func<DBC_Type_MoveType, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.Count<DBC_Type_MoveType>(predicate);
	}
}
