/*
 * Maps four SQLite tables to row classes and gives each class static lookup helpers that forward
 * to DesignTable.Loader.DesignTableLoader.instance. Every class repeats one pattern: the Table
 * attribute names the table, the public properties are its columns, and ID is the primary key.
 * GetById is the only helper that keeps results. It stores each loaded row in a per-class static
 * dictionary, so later lookups of the same ID skip the loader. First, Select and RawCount query
 * the loader on every call and neither read nor fill that dictionary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SQLite;
using System.Xml.Serialization;
using System.Linq.Expressions;

/// <summary>
/// The Table attribute binds this class to the Message_Event table, and each public property is
/// read as a column of the same name.
/// </summary>
[Table("Message_Event")]
public class DBC_Message_Event
{
	public DBC_Message_Event(){}

	/// <summary>
	/// Holds rows fetched through GetById for the life of the process, keyed by integer ID. Nothing
	/// in this class removes entries, so later calls for a cached ID never reach the loader.
	/// </summary>
	static Dictionary<int, DBC_Message_Event> DBCTable = new Dictionary<int, DBC_Message_Event>();

	/// <summary>
	/// ID is the primary key column and also the key GetById uses for its cache.
	/// </summary>
	[PrimaryKey]
	public int ID{ get; set; }
	public int EventType{ get; set; }
	public string LobbyTitleScript{ get; set; }
	public string LobbyTitleScript_Eng{ get; set; }
	public string LobbySubScript{ get; set; }
	public string LobbySubScript_Eng{ get; set; }
	public string ResultScriptNormal{ get; set; }
	public string ResultScriptNormal_Eng{ get; set; }
	public string ResultScriptComplete{ get; set; }
	public string ResultScriptComplete_Eng{ get; set; }
	public string GameStartScript{ get; set; }
	public string GameStartScript_Eng{ get; set; }
	public string IconName{ get; set; }
	public string RewardPopupScript{ get; set; }
	public string RewardPopupScript_Eng{ get; set; }
	public string PopIconName{ get; set; }
	public string WeaponListScript{ get; set; }
	public string WeaponListScript_Eng{ get; set; }
	public string ArtifactListScript{ get; set; }
	public string ArtifactListScript_Eng{ get; set; }
	public string SummonKeyPageScript{ get; set; }
	public string SummonKeyPageScript_Eng{ get; set; }
	public string CrystalShopScript{ get; set; }
	public string CrystalShopScript_Eng{ get; set; }
	public string ContinuePageScript{ get; set; }
	public string ContinuePageScript_Eng{ get; set; }

	/// <summary>
	/// Returns the row for id, loading it on the first request and serving the cached instance
	/// after that. Every caller gets the same object, so changing its properties changes what later
	/// GetById callers see.
	/// </summary>
	public static DBC_Message_Event GetById( object id )
	{
		DBC_Message_Event ret_dbc = null;
		// Accepts any value Convert.ToInt32 can turn into an int, so "7", 7 and 7L all map to
		// cache key 7. A value that cannot be converted throws here, before the cache or the
		// loader is touched.
		int intID = Convert.ToInt32(id);
		if( DBCTable.TryGetValue(intID, out ret_dbc) == true )
		{
			return ret_dbc;
		}

		// The loader receives the original id object rather than intID, while the cache is keyed
		// by the converted int.
		ret_dbc = DesignTable.Loader.DesignTableLoader.instance.GetById<DBC_Message_Event>(id);
		// This runs only after TryGetValue missed, so the key is not yet present for a single
		// caller. If the loader throws, nothing is cached and the next call tries again.
		DBCTable.Add(intID, ret_dbc);
		return ret_dbc;

	}

	/// <summary>
	/// Forwards the predicate to the loader on every call, and the row it returns is not put in the
	/// GetById cache.
	/// </summary>
	public static DBC_Message_Event First( Expression<Func<DBC_Message_Event, bool>> predicate )
	{
		return DesignTable.Loader.DesignTableLoader.instance.First<DBC_Message_Event>(predicate);
	}


	/// <summary>
	/// Returns every row the loader yields, without touching the cache.
	/// </summary>
	public static List<DBC_Message_Event> Select( )
	{
		return DesignTable.Loader.DesignTableLoader.instance.Select<DBC_Message_Event>();
	}


	public static List<DBC_Message_Event> Select( Expression<Func<DBC_Message_Event, bool>> predicate )
	{
		return DesignTable.Loader.DesignTableLoader.instance.Select<DBC_Message_Event>(predicate);
	}

	/// <summary>
	/// Counts rows through the loader. The overload below narrows the count with a predicate.
	/// </summary>
	public static long RawCount( )
	{
		return DesignTable.Loader.DesignTableLoader.instance.Count<DBC_Message_Event>();
	}

	public static long RawCount( Expression<Func<DBC_Message_Event, bool>> predicate )
	{
		return DesignTable.Loader.DesignTableLoader.instance.Count<DBC_Message_Event>(predicate);
	}
}


/// <summary>
/// Maps the GuestLogin_Setup table and follows the same cache-on-GetById pattern as
/// DBC_Message_Event.
/// </summary>
[Table("GuestLogin_Setup")]
public class DBC_GuestLogin_Setup
{
	public DBC_GuestLogin_Setup(){}

	/// <summary>
	/// This dictionary is separate from the other classes' caches, so an ID cached here has no
	/// effect on lookups in another table.
	/// </summary>
	static Dictionary<int, DBC_GuestLogin_Setup> DBCTable = new Dictionary<int, DBC_GuestLogin_Setup>();

	[PrimaryKey]
	public int ID{ get; set; }
	public int Open_Char01{ get; set; }
	public int Open_Weapon01{ get; set; }
	public int Open_Char02{ get; set; }
	public int Open_Weapon02{ get; set; }
	public int Open_Char03{ get; set; }
	public int Open_Weapon03{ get; set; }
	public int Stage_Max{ get; set; }
	public int GoldCount{ get; set; }
	public int CrystalCount{ get; set; }
	public int Heart{ get; set; }

	public static DBC_GuestLogin_Setup GetById( object id )
	{
		DBC_GuestLogin_Setup ret_dbc = null;
		int intID = Convert.ToInt32(id);
		if( DBCTable.TryGetValue(intID, out ret_dbc) == true )
		{
			return ret_dbc;
		}

		ret_dbc = DesignTable.Loader.DesignTableLoader.instance.GetById<DBC_GuestLogin_Setup>(id);
		DBCTable.Add(intID, ret_dbc);
		return ret_dbc;

	}

	public static DBC_GuestLogin_Setup First( Expression<Func<DBC_GuestLogin_Setup, bool>> predicate )
	{
		return DesignTable.Loader.DesignTableLoader.instance.First<DBC_GuestLogin_Setup>(predicate);
	}


	public static List<DBC_GuestLogin_Setup> Select( )
	{
		return DesignTable.Loader.DesignTableLoader.instance.Select<DBC_GuestLogin_Setup>();
	}


	public static List<DBC_GuestLogin_Setup> Select( Expression<Func<DBC_GuestLogin_Setup, bool>> predicate )
	{
		return DesignTable.Loader.DesignTableLoader.instance.Select<DBC_GuestLogin_Setup>(predicate);
	}

	public static long RawCount( )
	{
		return DesignTable.Loader.DesignTableLoader.instance.Count<DBC_GuestLogin_Setup>();
	}

	public static long RawCount( Expression<Func<DBC_GuestLogin_Setup, bool>> predicate )
	{
		return DesignTable.Loader.DesignTableLoader.instance.Count<DBC_GuestLogin_Setup>(predicate);
	}
}


/// <summary>
/// Maps the Daily_Present table with the same per-class cache and loader forwarding.
/// </summary>
[Table("Daily_Present")]
public class DBC_Daily_Present
{
	public DBC_Daily_Present(){}

	static Dictionary<int, DBC_Daily_Present> DBCTable = new Dictionary<int, DBC_Daily_Present>();

	[PrimaryKey]
	public int ID{ get; set; }
	public int CardType{ get; set; }
	public int Daily_Count{ get; set; }
	public int ItemID01{ get; set; }
	public int Count01{ get; set; }
	public int ItemID02{ get; set; }
	public int Count02{ get; set; }
	public int ItemID03{ get; set; }
	public int Count03{ get; set; }
	public string Script{ get; set; }
	public string Script_Eng{ get; set; }

	public static DBC_Daily_Present GetById( object id )
	{
		DBC_Daily_Present ret_dbc = null;
		int intID = Convert.ToInt32(id);
		if( DBCTable.TryGetValue(intID, out ret_dbc) == true )
		{
			return ret_dbc;
		}

		ret_dbc = DesignTable.Loader.DesignTableLoader.instance.GetById<DBC_Daily_Present>(id);
		DBCTable.Add(intID, ret_dbc);
		return ret_dbc;

	}

	public static DBC_Daily_Present First( Expression<Func<DBC_Daily_Present, bool>> predicate )
	{
		return DesignTable.Loader.DesignTableLoader.instance.First<DBC_Daily_Present>(predicate);
	}


	public static List<DBC_Daily_Present> Select( )
	{
		return DesignTable.Loader.DesignTableLoader.instance.Select<DBC_Daily_Present>();
	}


	public static List<DBC_Daily_Present> Select( Expression<Func<DBC_Daily_Present, bool>> predicate )
	{
		return DesignTable.Loader.DesignTableLoader.instance.Select<DBC_Daily_Present>(predicate);
	}

	public static long RawCount( )
	{
		return DesignTable.Loader.DesignTableLoader.instance.Count<DBC_Daily_Present>();
	}

	public static long RawCount( Expression<Func<DBC_Daily_Present, bool>> predicate )
	{
		return DesignTable.Loader.DesignTableLoader.instance.Count<DBC_Daily_Present>(predicate);
	}
}


/// <summary>
/// Maps the Attribute_NPCAI table with the same per-class cache and loader forwarding.
/// </summary>
[Table("Attribute_NPCAI")]
public class DBC_Attribute_NPCAI
{
	public DBC_Attribute_NPCAI(){}

	static Dictionary<int, DBC_Attribute_NPCAI> DBCTable = new Dictionary<int, DBC_Attribute_NPCAI>();

	[PrimaryKey]
	public int ID{ get; set; }
	public string Name{ get; set; }
	public int Move_Type{ get; set; }
	public int Move_Time_Min{ get; set; }
	public int Move_Time_Max{ get; set; }
	public int Attack_Prob{ get; set; }
	public int Attack_Cooltime{ get; set; }
	public float Move_Speed_Min{ get; set; }
	public float Move_Speed_Max{ get; set; }
	public int Front_Prob{ get; set; }
	public int Back_Prob{ get; set; }
	public int Left_Prob{ get; set; }
	public int Right_Prob{ get; set; }

	public static DBC_Attribute_NPCAI GetById( object id )
	{
		DBC_Attribute_NPCAI ret_dbc = null;
		int intID = Convert.ToInt32(id);
		if( DBCTable.TryGetValue(intID, out ret_dbc) == true )
		{
			return ret_dbc;
		}

		ret_dbc = DesignTable.Loader.DesignTableLoader.instance.GetById<DBC_Attribute_NPCAI>(id);
		DBCTable.Add(intID, ret_dbc);
		return ret_dbc;

	}

	public static DBC_Attribute_NPCAI First( Expression<Func<DBC_Attribute_NPCAI, bool>> predicate )
	{
		return DesignTable.Loader.DesignTableLoader.instance.First<DBC_Attribute_NPCAI>(predicate);
	}


	public static List<DBC_Attribute_NPCAI> Select( )
	{
		return DesignTable.Loader.DesignTableLoader.instance.Select<DBC_Attribute_NPCAI>();
	}


	public static List<DBC_Attribute_NPCAI> Select( Expression<Func<DBC_Attribute_NPCAI, bool>> predicate )
	{
		return DesignTable.Loader.DesignTableLoader.instance.Select<DBC_Attribute_NPCAI>(predicate);
	}

	public static long RawCount( )
	{
		return DesignTable.Loader.DesignTableLoader.instance.Count<DBC_Attribute_NPCAI>();
	}

	public static long RawCount( Expression<Func<DBC_Attribute_NPCAI, bool>> predicate )
	{
		return DesignTable.Loader.DesignTableLoader.instance.Count<DBC_Attribute_NPCAI>(predicate);
	}
}
