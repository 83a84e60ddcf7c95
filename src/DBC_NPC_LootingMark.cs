/*
 * Maps rows of the NPC_LootingMark table onto objects with static query helpers. Lookups by id are
 * memoised in a static dictionary that fills on first request, while predicate queries, full
 * selects and counts go to the shared DesignTableLoader instance each time.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using SQLite;

using System.Linq.Expressions;

[Table("NPC_LootingMark")]
public class DBC_NPC_LootingMark
{
	public DBC_NPC_LootingMark(){
		
	}
	static Dictionary<int, DBC_NPC_LootingMark> DBCTable = new Dictionary<int, DBC_NPC_LootingMark>();
[PrimaryKey]
	public Int32 ID{get;set;}	
	public Int32 World{get;set;}	
	public string Concept{get;set;}	
	public string MarkStar_Effect{get;set;}	
	public Int32 MarkStar_DropID{get;set;}	
	public string MarkGold_Effect{get;set;}	
	public Int32 MarkGold_DropID{get;set;}	
	public string MarkRune_Effect{get;set;}	
	public Int32 MarkRune_DropID{get;set;}	
	public Int32 ChangeSpeed{get;set;}
	public static DBC_NPC_LootingMark GetById(object id)
	{		
		DBC_NPC_LootingMark arrReturn = null;
		
		// Convert.ToInt32 accepts boxed numbers and numeric strings, so 42 and "42" share cache
		// key 42; a null id converts to 0, and a non-numeric string throws FormatException before
		// the cache is read.
		int index = Convert.ToInt32(id);
		if(DBCTable.TryGetValue(index, out arrReturn))
		{
			return arrReturn;
		}
		
		// The loader receives the caller's original id object, not the converted int.
		arrReturn = DesignTable.Loader.DesignTableLoader.instance.GetById<DBC_NPC_LootingMark>(id);
		DBCTable.Add(index, arrReturn);
		return arrReturn;		
	}
	public static DBC_NPC_LootingMark First(Expression<Func<DBC_NPC_LootingMark, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.First<DBC_NPC_LootingMark>(predicate);
	}	
	public static List<DBC_NPC_LootingMark> Select()
	{
		return DesignTable.Loader.DesignTableLoader.instance.Select<DBC_NPC_LootingMark>();
	}	
	public static List<DBC_NPC_LootingMark> Select(Expression<Func<DBC_NPC_LootingMark, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.Select<DBC_NPC_LootingMark>(predicate);
	}	
	public static long RawCount()
	{
		return DesignTable.Loader.DesignTableLoader.instance.Count<DBC_NPC_LootingMark>();
	}
	public static long RawCount(Expression<Func<DBC_NPC_LootingMark, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.Count<DBC_NPC_LootingMark>(predicate);
	}
}
