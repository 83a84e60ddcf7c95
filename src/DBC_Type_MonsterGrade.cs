/*
 * Maps rows of the Type_MonsterGrade table onto objects with static helpers. GetById serves repeat
 * requests from a static int-keyed dictionary and calls DesignTableLoader only on the first
 * request for an id, while the other helpers forward to the loader unchanged.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using SQLite;

using System.Linq.Expressions;

[Table("Type_MonsterGrade")]
public class DBC_Type_MonsterGrade
{
	public DBC_Type_MonsterGrade(){
		
	}
	/// <summary>
	/// Keys can exceed the Byte range of ID: an id of 300 becomes key 300 and is passed to the
	/// loader as given.
	/// </summary>
	static Dictionary<int, DBC_Type_MonsterGrade> DBCTable = new Dictionary<int, DBC_Type_MonsterGrade>();
[PrimaryKey]
	public Byte ID{get;set;}	
	public string Name{get;set;}	
	public string Name_Ref{get;set;}
	public static DBC_Type_MonsterGrade GetById(object id)
	{		
		DBC_Type_MonsterGrade arrReturn = null;
		
		int index = Convert.ToInt32(id);
		if(DBCTable.TryGetValue(index, out arrReturn))
		{
			return arrReturn;
		}
		
		arrReturn = DesignTable.Loader.DesignTableLoader.instance.GetById<DBC_Type_MonsterGrade>(id);
		DBCTable.Add(index, arrReturn);
		return arrReturn;		
	}
	public static DBC_Type_MonsterGrade First(Expression<Func<DBC_Type_MonsterGrade, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.First<DBC_Type_MonsterGrade>(predicate);
	}	
	public static List<DBC_Type_MonsterGrade> Select()
	{
		return DesignTable.Loader.DesignTableLoader.instance.Select<DBC_Type_MonsterGrade>();
	}	
	public static List<DBC_Type_MonsterGrade> Select(Expression<Func<DBC_Type_MonsterGrade, bool>> predicate)
	{
		// The expression is passed as a tree, not as a compiled delegate, so the loader decides
		// how it is evaluated.
		return DesignTable.Loader.DesignTableLoader.instance.Select<DBC_Type_MonsterGrade>(predicate);
	}	
	public static long RawCount()
	{
		return DesignTable.Loader.DesignTableLoader.instance.Count<DBC_Type_MonsterGrade>();
	}
	public static long RawCount(Expression<Func<DBC_Type_MonsterGrade, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.Count<DBC_Type_MonsterGrade>(predicate);
	}
}
