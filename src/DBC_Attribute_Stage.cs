/*
 * Describes one row of the Attribute_Stage table, with one property per column and ID as primary
 * key, and offers static reads through DesignTableLoader.instance. GetById is the only cached
 * path: the first call for an ID queries the loader and stores the row in DBCTable, and later
 * calls return that same object. Select and First build a fresh query on each call and leave the
 * cache untouched.
 */
using SQLite;
using System;
using System.Linq;
using System.Collections.Generic;
using DesignTable.Loader;

[Table("Attribute_Stage")]
public class DBC_Attribute_Stage
{
    public DBC_Attribute_Stage()
    {
    }
    
    /// <summary>
    /// Shared by every caller of GetById; because the same instance is handed out on each hit,
    /// setting a property on it changes what later GetById calls see for that ID.
    /// </summary>
    private static Dictionary<int, DBC_Attribute_Stage> DBCTable = new Dictionary<int, DBC_Attribute_Stage>();
    
    [PrimaryKey]
	public int ID { get; set;}
	public int WorldID { get; set;}
	public string StageTitle { get; set;}
	public string StageTitle_Eng { get; set;}
	public int StageTableName { get; set;}
	public int StageGrade { get; set;}
	public int Map_Level { get; set;}
	public int Door_Count { get; set;}
	public bool Disable_Fence { get; set;}
	public bool Firewall { get; set;}
	public int Firewall_Count { get; set;}
	public int Firewall_Time { get; set;}
	public int Firewall_Damage { get; set;}
	public float Firewall_Radius { get; set;}
	public string Firewall_ReadyEffect { get; set;}
	public string Firewall_Effect { get; set;}
	public string Map_Resource { get; set;}
	public int WorldTicketID { get; set;}
	public float Limited_Time { get; set;}
	public int Fury_Time { get; set;}
	public float ItemSpeed { get; set;}
	public int Clear_Score { get; set;}
	public int Damage { get; set;}
	/// <summary>
	/// ClearCondition, ConditionValue, ConditionItem and ConditionMonster come as two numbered
	/// sets, 01 here and 02 below, with matching column types.
	/// </summary>
	public int ClearCondition01 { get; set;}
	public int ConditionValue01 { get; set;}
	public int ConditionItem01 { get; set;}
	public int ConditionMonster01 { get; set;}
	public int ClearCondition02 { get; set;}
	public int ConditionValue02 { get; set;}
	public int ConditionItem02 { get; set;}
	public int ConditionMonster02 { get; set;}
	public int BossID { get; set;}
	public int WithBossID { get; set;}
	public int BossID02 { get; set;}
	public int WithBossID02 { get; set;}
	public int GoldLimit { get; set;}
	public int OneTime_RewardItemID { get; set;}
	public int OneTime_RewardGold { get; set;}
	public int OneTime_RewardCrystal { get; set;}
	public int RewardClassID { get; set;}
	public int AlternativeReward { get; set;}
	public int RuneLimitCount { get; set;}
	public int GoldRuneLimitCount { get; set;}
	public int OneTime_RewardWeapon { get; set;}
	public int MinLootingCount { get; set;}
	public int MaxLootingCount { get; set;}
	public int Legend_Chance { get; set;}
	public int Unique_Chance { get; set;}
	public int Extra_Chance { get; set;}
	public int Normal_Chance { get; set;}
	public int SummonGold { get; set;}
	public string MissonScript { get; set;}
	public string MissonScript_Eng { get; set;}
	public string SyonpScript { get; set;}
	public string SyonpScript_Eng { get; set;}
	public string FailedScript { get; set;}
	public string FailedScript_Eng { get; set;}
	public int PerfectScore { get; set;}
	public int Bonus_Count { get; set;}
	public int Bonus_DropCountID { get; set;}
	public int Bonus_DropID { get; set;}
	public float Bonus_ItemSpeed { get; set;}
	public int GoldCastle_Chance { get; set;}
	/// <summary>
	/// The one short column in this table, so it holds only -32768 to 32767, unlike the int columns
	/// around it.
	/// </summary>
	public short GoldCastle_DropCount { get; set;}
	public int UI_Tutorial { get; set;}
	public int Check_Stage { get; set;}
    
    
    public static DBC_Attribute_Stage GetById(object id)
    {
        DBC_Attribute_Stage _entry = null;
        
        // Convert.ToInt32 throws for an id it cannot convert, such as "abc", and returns 0 for
        // null, both before the cache is checked.
        int _id = Convert.ToInt32(id);
        if (DBCTable.TryGetValue(_id, out _entry))
        {
            return _entry;
        }
        
        _entry = DesignTableLoader.instance.GetById<DBC_Attribute_Stage>(id);
        DBCTable.Add(_id, _entry);
        return _entry;
    }
    
    public static DBC_Attribute_Stage First(System.Linq.Expressions.Expression<Func<DBC_Attribute_Stage, bool>> predicate)
    {
        return DesignTableLoader.instance.First(predicate);
    }
    
    public static List<DBC_Attribute_Stage> Select()
    {
        return DesignTableLoader.instance.Select<DBC_Attribute_Stage>();
    }

    /// <summary>
    /// The predicate is taken as an expression tree and passed straight to the loader; the matching
    /// rows are not copied into DBCTable.
    /// </summary>
    public static List<DBC_Attribute_Stage> Select(System.Linq.Expressions.Expression<Func<DBC_Attribute_Stage, bool>> predicate)
    {
        return DesignTableLoader.instance.Select<DBC_Attribute_Stage>(predicate);
    }
    
    public static long RawCount(System.Linq.Expressions.Expression<Func<DBC_Attribute_Stage, bool>> predicate)
    {
        return DesignTableLoader.instance.Count(predicate);
    }

    /// <summary>
    /// Counts rows through the loader, so the number of cached entries has no bearing on the
    /// result.
    /// </summary>
    public static long RawCount()
    {
        return DesignTableLoader.instance.Count<DBC_Attribute_Stage>();
    }
}
