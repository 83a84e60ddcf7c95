/*
 * Maps rows of the NPC_Spawn_Eri table, whose columns are mostly Int32 values plus a bool, a
 * double and a string, onto objects. GetById caches each loaded row in a static dictionary keyed
 * by int, so only the first request for an id reaches DesignTableLoader. First, Select and
 * RawCount query the loader anew on each call.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using SQLite;

using System.Linq.Expressions;

[Table("NPC_Spawn_Eri")]
public class DBC_NPC_Spawn_Eri
{
	public DBC_NPC_Spawn_Eri(){
		
	}
	static Dictionary<int, DBC_NPC_Spawn_Eri> DBCTable = new Dictionary<int, DBC_NPC_Spawn_Eri>();
[PrimaryKey]
	public Int32 ID{get;set;}	
	public Int32 WorldID{get;set;}	
	public Int32 StageID{get;set;}	
	public Int32 Spawn_Time{get;set;}	
	public Int32 ApproachID{get;set;}	
	public bool SpawnPause{get;set;}	
	public string NameKOR{get;set;}	
	public Int32 NPCAbility_ID{get;set;}	
	public Int32 NPCAI_ID{get;set;}	
	public Int32 BossID{get;set;}	
	public Int32 Attack_Add_Value{get;set;}	
	/// <summary>
	/// The only double column in this class; every other numeric column here is Int32.
	/// </summary>
	public double Speed_Add_Value{get;set;}	
	public Int32 HP_Add_Value{get;set;}	
	public Int32 DropCountID{get;set;}	
	public Int32 DropMarkID{get;set;}	
	public Int32 HalloweenChild{get;set;}	
	public Int32 Door_Num{get;set;}	
	public Int32 Stand_Ani{get;set;}	
	public Int32 Approach_Time{get;set;}	
	public Int32 Knock_Time{get;set;}	
	public Int32 Tutorial_Type{get;set;}
	public static DBC_NPC_Spawn_Eri GetById(object id)
	{		
		DBC_NPC_Spawn_Eri arrReturn = null;
		
		int index = Convert.ToInt32(id);
		if(DBCTable.TryGetValue(index, out arrReturn))
		{
			return arrReturn;
		}
		
		arrReturn = DesignTable.Loader.DesignTableLoader.instance.GetById<DBC_NPC_Spawn_Eri>(id);
		// Whatever the loader returned is stored without a check, so every later call with the
		// same key gets that same value without calling the loader again.
		DBCTable.Add(index, arrReturn);
		return arrReturn;		
	}
	public static DBC_NPC_Spawn_Eri First(Expression<Func<DBC_NPC_Spawn_Eri, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.First<DBC_NPC_Spawn_Eri>(predicate);
	}	
	/// <summary>
	/// Rows returned here are not added to DBCTable.
	/// </summary>
	public static List<DBC_NPC_Spawn_Eri> Select()
	{
		return DesignTable.Loader.DesignTableLoader.instance.Select<DBC_NPC_Spawn_Eri>();
	}	
	public static List<DBC_NPC_Spawn_Eri> Select(Expression<Func<DBC_NPC_Spawn_Eri, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.Select<DBC_NPC_Spawn_Eri>(predicate);
	}	
	public static long RawCount()
	{
		return DesignTable.Loader.DesignTableLoader.instance.Count<DBC_NPC_Spawn_Eri>();
	}
	public static long RawCount(Expression<Func<DBC_NPC_Spawn_Eri, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.Count<DBC_NPC_Spawn_Eri>(predicate);
	}
}
