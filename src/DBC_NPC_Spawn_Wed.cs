/*
 * Maps rows of the NPC_Spawn_Wed table onto objects and exposes static queries; its columns match
 * those of NPC_Spawn_Eri plus the string columns Name_Eng and HalloweenChild_Eng. GetById reads
 * through a static int-keyed dictionary and loads from DesignTableLoader only on a miss, while the
 * other helpers go to the loader every time.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using SQLite;

using System.Linq.Expressions;

[Table("NPC_Spawn_Wed")]
public class DBC_NPC_Spawn_Wed
{
	public DBC_NPC_Spawn_Wed(){
		
	}
	static Dictionary<int, DBC_NPC_Spawn_Wed> DBCTable = new Dictionary<int, DBC_NPC_Spawn_Wed>();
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
	public static DBC_NPC_Spawn_Wed GetById(object id)
	{		
		DBC_NPC_Spawn_Wed arrReturn = null;
		
		// Convert.ToInt32 rounds a floating id to the nearest integer, sending halves to the even
		// neighbour: 2.5 becomes key 2 and 3.5 becomes key 4, while the loader still receives 2.5
		// or 3.5.
		int index = Convert.ToInt32(id);
		if(DBCTable.TryGetValue(index, out arrReturn))
		{
			return arrReturn;
		}
		
		arrReturn = DesignTable.Loader.DesignTableLoader.instance.GetById<DBC_NPC_Spawn_Wed>(id);
		DBCTable.Add(index, arrReturn);
		return arrReturn;		
	}
	public static DBC_NPC_Spawn_Wed First(Expression<Func<DBC_NPC_Spawn_Wed, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.First<DBC_NPC_Spawn_Wed>(predicate);
	}	
	public static List<DBC_NPC_Spawn_Wed> Select()
	{
		return DesignTable.Loader.DesignTableLoader.instance.Select<DBC_NPC_Spawn_Wed>();
	}	
	/// <summary>
	/// The predicate arrives as an expression tree and is handed to the loader unchanged; matching
	/// rows are not cached.
	/// </summary>
	public static List<DBC_NPC_Spawn_Wed> Select(Expression<Func<DBC_NPC_Spawn_Wed, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.Select<DBC_NPC_Spawn_Wed>(predicate);
	}	
	public static long RawCount()
	{
		return DesignTable.Loader.DesignTableLoader.instance.Count<DBC_NPC_Spawn_Wed>();
	}
	public static long RawCount(Expression<Func<DBC_NPC_Spawn_Wed, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.Count<DBC_NPC_Spawn_Wed>(predicate);
	}
}
