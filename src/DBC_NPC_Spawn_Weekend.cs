/*
 * Maps rows of the NPC_Spawn_Weekend table, which has the same columns as NPC_Spawn_Wed, onto
 * objects with static helpers. Each class keeps its own static dictionary, so this cache is
 * separate from the Wed and Eri caches even for equal ids. The first call for an id loads through
 * DesignTableLoader, and later calls return the stored value.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using SQLite;

using System.Linq.Expressions;

[Table("NPC_Spawn_Weekend")]
public class DBC_NPC_Spawn_Weekend
{
	public DBC_NPC_Spawn_Weekend(){
		
	}
	static Dictionary<int, DBC_NPC_Spawn_Weekend> DBCTable = new Dictionary<int, DBC_NPC_Spawn_Weekend>();
[PrimaryKey]
	public Int32 ID{get;set;}	
	public Int32 WorldID{get;set;}	
	public Int32 StageID{get;set;}	
	public Int32 Spawn_Time{get;set;}	
	public Int32 ApproachID{get;set;}	
	public bool SpawnPause{get;set;}	
	public string NameKOR{get;set;}	
	public string Name_Eng{get;set;}	
	public Int32 NPCAbility_ID{get;set;}	
	public Int32 NPCAI_ID{get;set;}	
	public Int32 BossID{get;set;}	
	public Int32 Attack_Add_Value{get;set;}	
	public double Speed_Add_Value{get;set;}	
	public Int32 HP_Add_Value{get;set;}	
	public Int32 DropCountID{get;set;}	
	public Int32 DropMarkID{get;set;}	
	public Int32 HalloweenChild{get;set;}	
	public string HalloweenChild_Eng{get;set;}	
	public Int32 Door_Num{get;set;}	
	public Int32 Stand_Ani{get;set;}	
	public Int32 Approach_Time{get;set;}	
	public Int32 Knock_Time{get;set;}	
	public Int32 Tutorial_Type{get;set;}
	public static DBC_NPC_Spawn_Weekend GetById(object id)
	{		
		DBC_NPC_Spawn_Weekend arrReturn = null;
		
		// An id outside the Int32 range, such as 3000000000L, makes Convert.ToInt32 throw
		// OverflowException, so neither the cache nor the loader is consulted.
		int index = Convert.ToInt32(id);
		if(DBCTable.TryGetValue(index, out arrReturn))
		{
			return arrReturn;
		}
		
		arrReturn = DesignTable.Loader.DesignTableLoader.instance.GetById<DBC_NPC_Spawn_Weekend>(id);
		DBCTable.Add(index, arrReturn);
		return arrReturn;		
	}
	public static DBC_NPC_Spawn_Weekend First(Expression<Func<DBC_NPC_Spawn_Weekend, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.First<DBC_NPC_Spawn_Weekend>(predicate);
	}	
	public static List<DBC_NPC_Spawn_Weekend> Select()
	{
		return DesignTable.Loader.DesignTableLoader.instance.Select<DBC_NPC_Spawn_Weekend>();
	}	
	public static List<DBC_NPC_Spawn_Weekend> Select(Expression<Func<DBC_NPC_Spawn_Weekend, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.Select<DBC_NPC_Spawn_Weekend>(predicate);
	}	
	/// <summary>
	/// Counts come from the loader on each call and can differ from the number of entries in
	/// DBCTable, which grows only through GetById.
	/// </summary>
	public static long RawCount()
	{
		return DesignTable.Loader.DesignTableLoader.instance.Count<DBC_NPC_Spawn_Weekend>();
	}
	public static long RawCount(Expression<Func<DBC_NPC_Spawn_Weekend, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.Count<DBC_NPC_Spawn_Weekend>(predicate);
	}
}
