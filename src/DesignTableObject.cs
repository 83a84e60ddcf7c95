/*
 * Maps rows of several design-data SQLite tables to plain classes, one class per table, and gives
 * each class the same set of static lookups. Every class names its table with the sqlite-net Table
 * attribute and marks its ID property as the primary key, so the loader can fill instances from
 * rows by column name. Single-row reads go through GetById, which first checks a static dictionary
 * in that class and asks DesignTableLoader.instance only on a miss, then stores the result. First,
 * Select and RawCount pass straight to the same loader on each call and neither read nor fill that
 * dictionary. DesignTableLoader.instance must be ready before any lookup that reaches the loader.
 */
using System;
using System.Collections.Generic;
using SQLite;

/// <summary>
/// Row type for the Type_Weapon table; the loader reads and writes its public properties, each
/// matching a column of the same name unless sqlite-net is told otherwise.
/// </summary>
[Table("Type_Weapon")]
public class DBC_Type_Weapon {
	/// <summary>
	/// Cache of rows already fetched by GetById, keyed by the ID widened to int. It lives for the
	/// whole process and nothing here removes entries, so a row read once keeps being served from
	/// memory even if the table changes later. Each class declares its own such field, so caches of
	/// different tables never share keys.
	/// </summary>
	private static Dictionary<int, DBC_Type_Weapon> DBCTable = new Dictionary<int, DBC_Type_Weapon>();

	/// <summary>
	/// Primary key column; as a byte it holds 0 to 255, and GetById widens it to an int key, so ID
	/// 7 is cached under key 7.
	/// </summary>
	[PrimaryKey]
	public byte ID
	{
		get; set;
	}

	public string Name
	{
		get; set;
	}
	
	public string NameENG
	{
		get; set;
	}
	
	public string Name_Ref
	{
		get; set;
	}
	
	/// <summary>
	/// Returns the row whose primary key equals id, asking the loader at most once per key as long
	/// as that read succeeds. Later calls with the same key return the same instance, so changing
	/// its properties changes what every other caller sees.
	/// </summary>
	public static DBC_Type_Weapon GetById(object id)
	{
		DBC_Type_Weapon data = null;
		// Convert.ToInt32 accepts any numeric type or numeric string, so (byte)3, 3L and "3" all
		// give key 3; null gives 0, and a non-numeric string or a value outside int range throws
		// before the cache is touched.
		int key = Convert.ToInt32(id);

		// A hit returns the cached object without calling the loader.
		if (DBCTable.TryGetValue(key, out data) == true) {
			return data;
		}
		else {
			// On a miss the original id object, not the converted key, is handed to the loader, so
			// the loader decides how to match it against the column.
			data = DesignTable.Loader.DesignTableLoader.instance.GetById<DBC_Type_Weapon>(id);
			// Add is reached only after TryGetValue missed for this key, so within one call the
			// key is new; whatever the loader returned, null included, is stored and handed back
			// by later calls.
			DBCTable.Add(key, data);
			return data;
		}
	}

	/// <summary>
	/// Returns the first row matching predicate as the loader evaluates it; this asks the loader on
	/// every call, and its result is not added to the GetById cache.
	/// </summary>
	public static DBC_Type_Weapon First(System.Linq.Expressions.Expression<System.Func<DBC_Type_Weapon, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.First<DBC_Type_Weapon>(predicate);
	}

	/// <summary>
	/// Returns every row of the table as a list from the loader on each call; the GetById cache is
	/// neither read nor filled.
	/// </summary>
	public static List<DBC_Type_Weapon> Select()
	{
		return DesignTable.Loader.DesignTableLoader.instance.Select<DBC_Type_Weapon>();
	}

	/// <summary>
	/// Filtered form of Select; the predicate is an expression tree rather than a compiled
	/// delegate, so the loader receives its structure and not just a function to run.
	/// </summary>
	public static List<DBC_Type_Weapon> Select(System.Linq.Expressions.Expression<System.Func<DBC_Type_Weapon, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.Select<DBC_Type_Weapon>(predicate);
	}

	/// <summary>
	/// Row count of the whole table from the loader, returned as long.
	/// </summary>
	public static long RawCount()
	{
		return DesignTable.Loader.DesignTableLoader.instance.Count<DBC_Type_Weapon>();
	}

	/// <summary>
	/// Counts rows matching predicate; like the other queries it goes past the GetById cache.
	/// </summary>
	public static long RawCount(System.Linq.Expressions.Expression<System.Func<DBC_Type_Weapon, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.Count<DBC_Type_Weapon>(predicate);
	}
}

/// <summary>
/// Row type for Type_MessageTipText, whose ID is a short, so keys run from -32768 to 32767 and
/// widen to int unchanged. Paired columns such as Title and Title_Eng are each a separate string
/// property.
/// </summary>
[Table("Type_MessageTipText")]
public class DBC_Type_MessageTipText {
	/// <summary>
	/// Cache for this table only; entries added here are never seen by the other classes' lookups.
	/// </summary>
	private static Dictionary<int, DBC_Type_MessageTipText> DBCTable = new Dictionary<int, DBC_Type_MessageTipText>();

	[PrimaryKey]
	public short ID
	{
		get; set;
	}

	public string Name
	{
		get; set;
	}
	
	public string Name_Ref
	{
		get; set;
	}
	
	public string Title
	{
		get; set;
	}
	
	public string Title_Eng
	{
		get; set;
	}
	
	public string Text
	{
		get; set;
	}
	
	public string Text_Eng
	{
		get; set;
	}
	
	public string Description
	{
		get; set;
	}
	
	/// <summary>
	/// Same cache-then-loader lookup as the weapon type: an id converting to an existing key
	/// returns the stored instance, otherwise the loader is asked and its answer is kept.
	/// </summary>
	public static DBC_Type_MessageTipText GetById(object id)
	{
		DBC_Type_MessageTipText data = null;
		// A negative short ID such as -5 converts to key -5 and is cached like any other.
		int key = Convert.ToInt32(id);

		if (DBCTable.TryGetValue(key, out data) == true) {
			return data;
		}
		else {
			data = DesignTable.Loader.DesignTableLoader.instance.GetById<DBC_Type_MessageTipText>(id);
			DBCTable.Add(key, data);
			return data;
		}
	}

	public static DBC_Type_MessageTipText First(System.Linq.Expressions.Expression<System.Func<DBC_Type_MessageTipText, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.First<DBC_Type_MessageTipText>(predicate);
	}

	public static List<DBC_Type_MessageTipText> Select()
	{
		return DesignTable.Loader.DesignTableLoader.instance.Select<DBC_Type_MessageTipText>();
	}

	public static List<DBC_Type_MessageTipText> Select(System.Linq.Expressions.Expression<System.Func<DBC_Type_MessageTipText, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.Select<DBC_Type_MessageTipText>(predicate);
	}

	/// <summary>
	/// Count with no filter; each call asks the loader again, so it reflects the table and not how
	/// many rows sit in the cache.
	/// </summary>
	public static long RawCount()
	{
		return DesignTable.Loader.DesignTableLoader.instance.Count<DBC_Type_MessageTipText>();
	}

	public static long RawCount(System.Linq.Expressions.Expression<System.Func<DBC_Type_MessageTipText, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.Count<DBC_Type_MessageTipText>(predicate);
	}
}

/// <summary>
/// Row type for Type_MessageCreatorText, a short-keyed table whose name, text and description
/// columns map to one string property each.
/// </summary>
[Table("Type_MessageCreatorText")]
public class DBC_Type_MessageCreatorText {
	private static Dictionary<int, DBC_Type_MessageCreatorText> DBCTable = new Dictionary<int, DBC_Type_MessageCreatorText>();

	[PrimaryKey]
	public short ID
	{
		get; set;
	}

	public string Name
	{
		get; set;
	}
	
	public string Name_Ref
	{
		get; set;
	}
	
	public string Text
	{
		get; set;
	}
	
	public string Text_Eng
	{
		get; set;
	}
	
	public string Description
	{
		get; set;
	}
	
	/// <summary>
	/// If the loader throws, Add is never reached, so nothing is stored and the next call for that
	/// key asks the loader again.
	/// </summary>
	public static DBC_Type_MessageCreatorText GetById(object id)
	{
		DBC_Type_MessageCreatorText data = null;
		int key = Convert.ToInt32(id);

		if (DBCTable.TryGetValue(key, out data) == true) {
			return data;
		}
		else {
			data = DesignTable.Loader.DesignTableLoader.instance.GetById<DBC_Type_MessageCreatorText>(id);
			DBCTable.Add(key, data);
			return data;
		}
	}

	public static DBC_Type_MessageCreatorText First(System.Linq.Expressions.Expression<System.Func<DBC_Type_MessageCreatorText, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.First<DBC_Type_MessageCreatorText>(predicate);
	}

	public static List<DBC_Type_MessageCreatorText> Select()
	{
		return DesignTable.Loader.DesignTableLoader.instance.Select<DBC_Type_MessageCreatorText>();
	}

	public static List<DBC_Type_MessageCreatorText> Select(System.Linq.Expressions.Expression<System.Func<DBC_Type_MessageCreatorText, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.Select<DBC_Type_MessageCreatorText>(predicate);
	}

	public static long RawCount()
	{
		return DesignTable.Loader.DesignTableLoader.instance.Count<DBC_Type_MessageCreatorText>();
	}

	public static long RawCount(System.Linq.Expressions.Expression<System.Func<DBC_Type_MessageCreatorText, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.Count<DBC_Type_MessageCreatorText>(predicate);
	}
}

/// <summary>
/// Row type for Type_Message, keyed by a short ID with three string columns.
/// </summary>
[Table("Type_Message")]
public class DBC_Type_Message {
	private static Dictionary<int, DBC_Type_Message> DBCTable = new Dictionary<int, DBC_Type_Message>();

	[PrimaryKey]
	public short ID
	{
		get; set;
	}

	public string Name
	{
		get; set;
	}
	
	public string Name_Eng
	{
		get; set;
	}
	
	public string Name_Ref
	{
		get; set;
	}
	
	/// <summary>
	/// Ids of different numeric types that convert to the same int share one cache entry, so
	/// GetById(2) and GetById((short)2) return the same object.
	/// </summary>
	public static DBC_Type_Message GetById(object id)
	{
		DBC_Type_Message data = null;
		int key = Convert.ToInt32(id);

		if (DBCTable.TryGetValue(key, out data) == true) {
			return data;
		}
		else {
			data = DesignTable.Loader.DesignTableLoader.instance.GetById<DBC_Type_Message>(id);
			DBCTable.Add(key, data);
			return data;
		}
	}

	public static DBC_Type_Message First(System.Linq.Expressions.Expression<System.Func<DBC_Type_Message, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.First<DBC_Type_Message>(predicate);
	}

	public static List<DBC_Type_Message> Select()
	{
		return DesignTable.Loader.DesignTableLoader.instance.Select<DBC_Type_Message>();
	}

	public static List<DBC_Type_Message> Select(System.Linq.Expressions.Expression<System.Func<DBC_Type_Message, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.Select<DBC_Type_Message>(predicate);
	}

	public static long RawCount()
	{
		return DesignTable.Loader.DesignTableLoader.instance.Count<DBC_Type_Message>();
	}

	public static long RawCount(System.Linq.Expressions.Expression<System.Func<DBC_Type_Message, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.Count<DBC_Type_Message>(predicate);
	}
}

/// <summary>
/// Row type for Type_Lottery; the byte key allows 256 distinct IDs, 0 through 255.
/// </summary>
[Table("Type_Lottery")]
public class DBC_Type_Lottery {
	private static Dictionary<int, DBC_Type_Lottery> DBCTable = new Dictionary<int, DBC_Type_Lottery>();

	[PrimaryKey]
	public byte ID
	{
		get; set;
	}

	public string Name
	{
		get; set;
	}
	
	public string Name_Ref
	{
		get; set;
	}
	
	public static DBC_Type_Lottery GetById(object id)
	{
		DBC_Type_Lottery data = null;
		int key = Convert.ToInt32(id);

		if (DBCTable.TryGetValue(key, out data) == true) {
			return data;
		}
		else {
			data = DesignTable.Loader.DesignTableLoader.instance.GetById<DBC_Type_Lottery>(id);
			DBCTable.Add(key, data);
			return data;
		}
	}

	public static DBC_Type_Lottery First(System.Linq.Expressions.Expression<System.Func<DBC_Type_Lottery, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.First<DBC_Type_Lottery>(predicate);
	}

	public static List<DBC_Type_Lottery> Select()
	{
		return DesignTable.Loader.DesignTableLoader.instance.Select<DBC_Type_Lottery>();
	}

	public static List<DBC_Type_Lottery> Select(System.Linq.Expressions.Expression<System.Func<DBC_Type_Lottery, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.Select<DBC_Type_Lottery>(predicate);
	}

	public static long RawCount()
	{
		return DesignTable.Loader.DesignTableLoader.instance.Count<DBC_Type_Lottery>();
	}

	public static long RawCount(System.Linq.Expressions.Expression<System.Func<DBC_Type_Lottery, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.Count<DBC_Type_Lottery>(predicate);
	}
}

/// <summary>
/// Row type for Type_CharLevel, keyed by a byte ID, with plain string columns.
/// </summary>
[Table("Type_CharLevel")]
public class DBC_Type_CharLevel {
	private static Dictionary<int, DBC_Type_CharLevel> DBCTable = new Dictionary<int, DBC_Type_CharLevel>();

	[PrimaryKey]
	public byte ID
	{
		get; set;
	}

	public string Name
	{
		get; set;
	}
	
	public string Name_Eng
	{
		get; set;
	}
	
	public string Name_Ref
	{
		get; set;
	}
	
	/// <summary>
	/// A byte ID like 200 is cached under key 200; an id above 255 still converts to an int key,
	/// and it is the loader that decides what row, if any, matches it.
	/// </summary>
	public static DBC_Type_CharLevel GetById(object id)
	{
		DBC_Type_CharLevel data = null;
		int key = Convert.ToInt32(id);

		if (DBCTable.TryGetValue(key, out data) == true) {
			return data;
		}
		else {
			data = DesignTable.Loader.DesignTableLoader.instance.GetById<DBC_Type_CharLevel>(id);
			DBCTable.Add(key, data);
			return data;
		}
	}

	public static DBC_Type_CharLevel First(System.Linq.Expressions.Expression<System.Func<DBC_Type_CharLevel, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.First<DBC_Type_CharLevel>(predicate);
	}

	public static List<DBC_Type_CharLevel> Select()
	{
		return DesignTable.Loader.DesignTableLoader.instance.Select<DBC_Type_CharLevel>();
	}

	public static List<DBC_Type_CharLevel> Select(System.Linq.Expressions.Expression<System.Func<DBC_Type_CharLevel, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.Select<DBC_Type_CharLevel>(predicate);
	}

	public static long RawCount()
	{
		return DesignTable.Loader.DesignTableLoader.instance.Count<DBC_Type_CharLevel>();
	}

	public static long RawCount(System.Linq.Expressions.Expression<System.Func<DBC_Type_CharLevel, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.Count<DBC_Type_CharLevel>(predicate);
	}
}

/// <summary>
/// Row type for Type_Cash; byte-keyed, with the same lookup helpers as the other tables.
/// </summary>
[Table("Type_Cash")]
public class DBC_Type_Cash {
	private static Dictionary<int, DBC_Type_Cash> DBCTable = new Dictionary<int, DBC_Type_Cash>();

	[PrimaryKey]
	public byte ID
	{
		get; set;
	}

	public string Name
	{
		get; set;
	}
	
	public string Name_Ref
	{
		get; set;
	}
	
	public static DBC_Type_Cash GetById(object id)
	{
		DBC_Type_Cash data = null;
		int key = Convert.ToInt32(id);

		if (DBCTable.TryGetValue(key, out data) == true) {
			return data;
		}
		else {
			data = DesignTable.Loader.DesignTableLoader.instance.GetById<DBC_Type_Cash>(id);
			DBCTable.Add(key, data);
			return data;
		}
	}

	public static DBC_Type_Cash First(System.Linq.Expressions.Expression<System.Func<DBC_Type_Cash, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.First<DBC_Type_Cash>(predicate);
	}

	public static List<DBC_Type_Cash> Select()
	{
		return DesignTable.Loader.DesignTableLoader.instance.Select<DBC_Type_Cash>();
	}

	public static List<DBC_Type_Cash> Select(System.Linq.Expressions.Expression<System.Func<DBC_Type_Cash, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.Select<DBC_Type_Cash>(predicate);
	}

	public static long RawCount()
	{
		return DesignTable.Loader.DesignTableLoader.instance.Count<DBC_Type_Cash>();
	}

	public static long RawCount(System.Linq.Expressions.Expression<System.Func<DBC_Type_Cash, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.Count<DBC_Type_Cash>(predicate);
	}
}

/// <summary>
/// Row type for Type_Card, with the same byte key and helpers.
/// </summary>
[Table("Type_Card")]
public class DBC_Type_Card {
	private static Dictionary<int, DBC_Type_Card> DBCTable = new Dictionary<int, DBC_Type_Card>();

	[PrimaryKey]
	public byte ID
	{
		get; set;
	}

	public string Name
	{
		get; set;
	}
	
	public string Name_Ref
	{
		get; set;
	}
	
	public static DBC_Type_Card GetById(object id)
	{
		DBC_Type_Card data = null;
		int key = Convert.ToInt32(id);

		if (DBCTable.TryGetValue(key, out data) == true) {
			return data;
		}
		else {
			data = DesignTable.Loader.DesignTableLoader.instance.GetById<DBC_Type_Card>(id);
			DBCTable.Add(key, data);
			return data;
		}
	}

	public static DBC_Type_Card First(System.Linq.Expressions.Expression<System.Func<DBC_Type_Card, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.First<DBC_Type_Card>(predicate);
	}

	public static List<DBC_Type_Card> Select()
	{
		return DesignTable.Loader.DesignTableLoader.instance.Select<DBC_Type_Card>();
	}

	public static List<DBC_Type_Card> Select(System.Linq.Expressions.Expression<System.Func<DBC_Type_Card, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.Select<DBC_Type_Card>(predicate);
	}

	public static long RawCount()
	{
		return DesignTable.Loader.DesignTableLoader.instance.Count<DBC_Type_Card>();
	}

	public static long RawCount(System.Linq.Expressions.Expression<System.Func<DBC_Type_Card, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.Count<DBC_Type_Card>(predicate);
	}
}

/// <summary>
/// Row type for Type_BossSkillFactor; only the ID, Name and Name_Ref columns are mapped by this
/// class.
/// </summary>
[Table("Type_BossSkillFactor")]
public class DBC_Type_BossSkillFactor {
	private static Dictionary<int, DBC_Type_BossSkillFactor> DBCTable = new Dictionary<int, DBC_Type_BossSkillFactor>();

	[PrimaryKey]
	public byte ID
	{
		get; set;
	}

	public string Name
	{
		get; set;
	}
	
	public string Name_Ref
	{
		get; set;
	}
	
	public static DBC_Type_BossSkillFactor GetById(object id)
	{
		DBC_Type_BossSkillFactor data = null;
		int key = Convert.ToInt32(id);

		if (DBCTable.TryGetValue(key, out data) == true) {
			return data;
		}
		else {
			data = DesignTable.Loader.DesignTableLoader.instance.GetById<DBC_Type_BossSkillFactor>(id);
			DBCTable.Add(key, data);
			return data;
		}
	}

	public static DBC_Type_BossSkillFactor First(System.Linq.Expressions.Expression<System.Func<DBC_Type_BossSkillFactor, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.First<DBC_Type_BossSkillFactor>(predicate);
	}

	public static List<DBC_Type_BossSkillFactor> Select()
	{
		return DesignTable.Loader.DesignTableLoader.instance.Select<DBC_Type_BossSkillFactor>();
	}

	public static List<DBC_Type_BossSkillFactor> Select(System.Linq.Expressions.Expression<System.Func<DBC_Type_BossSkillFactor, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.Select<DBC_Type_BossSkillFactor>(predicate);
	}

	public static long RawCount()
	{
		return DesignTable.Loader.DesignTableLoader.instance.Count<DBC_Type_BossSkillFactor>();
	}

	public static long RawCount(System.Linq.Expressions.Expression<System.Func<DBC_Type_BossSkillFactor, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.Count<DBC_Type_BossSkillFactor>(predicate);
	}
}

/// <summary>
/// Row type for NPC_Spawn_Victoria, the first int-keyed table in this set; its columns are mostly
/// ints, plus one bool, one double and one string.
/// </summary>
[Table("NPC_Spawn_Victoria")]
public class DBC_NPC_Spawn_Victoria {
	private static Dictionary<int, DBC_NPC_Spawn_Victoria> DBCTable = new Dictionary<int, DBC_NPC_Spawn_Victoria>();

	/// <summary>
	/// With an int ID every stored key fits the cache key exactly, while a long id beyond int range
	/// makes Convert.ToInt32 throw OverflowException before the loader is called.
	/// </summary>
	[PrimaryKey]
	public int ID
	{
		get; set;
	}

	public int WorldID
	{
		get; set;
	}
	
	public int StageID
	{
		get; set;
	}
	
	public int Spawn_Time
	{
		get; set;
	}
	
	public int ApproachID
	{
		get; set;
	}
	
	/// <summary>
	/// SQLite has no boolean type, so this column holds an integer that sqlite-net maps to the
	/// bool.
	/// </summary>
	public bool SpawnPause
	{
		get; set;
	}
	
	public string NameKOR
	{
		get; set;
	}
	
	public int NPCAbility_ID
	{
		get; set;
	}
	
	public int NPCAI_ID
	{
		get; set;
	}
	
	public int BossID
	{
		get; set;
	}
	
	public int Attack_Add_Value
	{
		get; set;
	}
	
	/// <summary>
	/// The only floating-point column in the row; the other add-value columns are ints.
	/// </summary>
	public double Speed_Add_Value
	{
		get; set;
	}
	
	public int HP_Add_Value
	{
		get; set;
	}
	
	public int DropCountID
	{
		get; set;
	}
	
	public int DropMarkID
	{
		get; set;
	}
	
	public int HalloweenChild
	{
		get; set;
	}
	
	public int Door_Num
	{
		get; set;
	}
	
	public int Stand_Ani
	{
		get; set;
	}
	
	public int Approach_Time
	{
		get; set;
	}
	
	public int Knock_Time
	{
		get; set;
	}
	
	public int Tutorial_Type
	{
		get; set;
	}
	
	/// <summary>
	/// Cached lookup by spawn row ID; editing the returned object's fields changes the cached row
	/// for every later GetById call with that ID.
	/// </summary>
	public static DBC_NPC_Spawn_Victoria GetById(object id)
	{
		DBC_NPC_Spawn_Victoria data = null;
		int key = Convert.ToInt32(id);

		if (DBCTable.TryGetValue(key, out data) == true) {
			return data;
		}
		else {
			data = DesignTable.Loader.DesignTableLoader.instance.GetById<DBC_NPC_Spawn_Victoria>(id);
			DBCTable.Add(key, data);
			return data;
		}
	}

	public static DBC_NPC_Spawn_Victoria First(System.Linq.Expressions.Expression<System.Func<DBC_NPC_Spawn_Victoria, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.First<DBC_NPC_Spawn_Victoria>(predicate);
	}

	public static List<DBC_NPC_Spawn_Victoria> Select()
	{
		return DesignTable.Loader.DesignTableLoader.instance.Select<DBC_NPC_Spawn_Victoria>();
	}

	/// <summary>
	/// Filtered query over spawn rows, for instance by WorldID and StageID, evaluated by the loader
	/// on every call.
	/// </summary>
	public static List<DBC_NPC_Spawn_Victoria> Select(System.Linq.Expressions.Expression<System.Func<DBC_NPC_Spawn_Victoria, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.Select<DBC_NPC_Spawn_Victoria>(predicate);
	}

	public static long RawCount()
	{
		return DesignTable.Loader.DesignTableLoader.instance.Count<DBC_NPC_Spawn_Victoria>();
	}

	public static long RawCount(System.Linq.Expressions.Expression<System.Func<DBC_NPC_Spawn_Victoria, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.Count<DBC_NPC_Spawn_Victoria>(predicate);
	}
}

/// <summary>
/// Row type for NPC_Spawn_Vanhelsing; its properties match DBC_NPC_Spawn_Victoria one for one, but
/// the two are separate classes bound to separate tables, so an instance of one cannot be passed
/// where the other is expected.
/// </summary>
[Table("NPC_Spawn_Vanhelsing")]
public class DBC_NPC_Spawn_Vanhelsing {
	private static Dictionary<int, DBC_NPC_Spawn_Vanhelsing> DBCTable = new Dictionary<int, DBC_NPC_Spawn_Vanhelsing>();

	[PrimaryKey]
	public int ID
	{
		get; set;
	}

	public int WorldID
	{
		get; set;
	}
	
	public int StageID
	{
		get; set;
	}
	
	public int Spawn_Time
	{
		get; set;
	}
	
	public int ApproachID
	{
		get; set;
	}
	
	public bool SpawnPause
	{
		get; set;
	}
	
	public string NameKOR
	{
		get; set;
	}
	
	public int NPCAbility_ID
	{
		get; set;
	}
	
	public int NPCAI_ID
	{
		get; set;
	}
	
	public int BossID
	{
		get; set;
	}
	
	public int Attack_Add_Value
	{
		get; set;
	}
	
	public double Speed_Add_Value
	{
		get; set;
	}
	
	public int HP_Add_Value
	{
		get; set;
	}
	
	public int DropCountID
	{
		get; set;
	}
	
	public int DropMarkID
	{
		get; set;
	}
	
	public int HalloweenChild
	{
		get; set;
	}
	
	public int Door_Num
	{
		get; set;
	}
	
	public int Stand_Ani
	{
		get; set;
	}
	
	public int Approach_Time
	{
		get; set;
	}
	
	public int Knock_Time
	{
		get; set;
	}
	
	public int Tutorial_Type
	{
		get; set;
	}
	
	/// <summary>
	/// This class's cache is kept apart from the Victoria spawn cache, so the same ID looked up in
	/// both tables yields two distinct objects.
	/// </summary>
	public static DBC_NPC_Spawn_Vanhelsing GetById(object id)
	{
		DBC_NPC_Spawn_Vanhelsing data = null;
		int key = Convert.ToInt32(id);

		if (DBCTable.TryGetValue(key, out data) == true) {
			return data;
		}
		else {
			data = DesignTable.Loader.DesignTableLoader.instance.GetById<DBC_NPC_Spawn_Vanhelsing>(id);
			DBCTable.Add(key, data);
			return data;
		}
	}

	public static DBC_NPC_Spawn_Vanhelsing First(System.Linq.Expressions.Expression<System.Func<DBC_NPC_Spawn_Vanhelsing, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.First<DBC_NPC_Spawn_Vanhelsing>(predicate);
	}

	public static List<DBC_NPC_Spawn_Vanhelsing> Select()
	{
		return DesignTable.Loader.DesignTableLoader.instance.Select<DBC_NPC_Spawn_Vanhelsing>();
	}

	public static List<DBC_NPC_Spawn_Vanhelsing> Select(System.Linq.Expressions.Expression<System.Func<DBC_NPC_Spawn_Vanhelsing, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.Select<DBC_NPC_Spawn_Vanhelsing>(predicate);
	}

	public static long RawCount()
	{
		return DesignTable.Loader.DesignTableLoader.instance.Count<DBC_NPC_Spawn_Vanhelsing>();
	}

	public static long RawCount(System.Linq.Expressions.Expression<System.Func<DBC_NPC_Spawn_Vanhelsing, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.Count<DBC_NPC_Spawn_Vanhelsing>(predicate);
	}
}

/// <summary>
/// Row type for Message_UI, int-keyed, holding a UIType number and several text columns, some with
/// an _Eng counterpart and some without.
/// </summary>
[Table("Message_UI")]
public class DBC_Message_UI {
	private static Dictionary<int, DBC_Message_UI> DBCTable = new Dictionary<int, DBC_Message_UI>();

	[PrimaryKey]
	public int ID
	{
		get; set;
	}

	public int UIType
	{
		get; set;
	}
	
	public string Context_Eng
	{
		get; set;
	}
	
	public string Context
	{
		get; set;
	}
	
	public string Select01
	{
		get; set;
	}
	
	public string Select01_Eng
	{
		get; set;
	}
	
	public string Select02
	{
		get; set;
	}
	
	public string Select02_Eng
	{
		get; set;
	}
	
	public string Select03
	{
		get; set;
	}
	
	public string Description
	{
		get; set;
	}
	
	public string Description_Eng
	{
		get; set;
	}
	
	public string Title
	{
		get; set;
	}
	
	/// <summary>
	/// Cached lookup by message ID; a message read once is served from memory for the rest of the
	/// process.
	/// </summary>
	public static DBC_Message_UI GetById(object id)
	{
		DBC_Message_UI data = null;
		int key = Convert.ToInt32(id);

		if (DBCTable.TryGetValue(key, out data) == true) {
			return data;
		}
		else {
			data = DesignTable.Loader.DesignTableLoader.instance.GetById<DBC_Message_UI>(id);
			DBCTable.Add(key, data);
			return data;
		}
	}

	public static DBC_Message_UI First(System.Linq.Expressions.Expression<System.Func<DBC_Message_UI, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.First<DBC_Message_UI>(predicate);
	}

	public static List<DBC_Message_UI> Select()
	{
		return DesignTable.Loader.DesignTableLoader.instance.Select<DBC_Message_UI>();
	}

	public static List<DBC_Message_UI> Select(System.Linq.Expressions.Expression<System.Func<DBC_Message_UI, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.Select<DBC_Message_UI>(predicate);
	}

	public static long RawCount()
	{
		return DesignTable.Loader.DesignTableLoader.instance.Count<DBC_Message_UI>();
	}

	public static long RawCount(System.Linq.Expressions.Expression<System.Func<DBC_Message_UI, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.Count<DBC_Message_UI>(predicate);
	}
}

/// <summary>
/// Row type for Message_Tutorial, int-keyed, with two more int columns and three string columns.
/// </summary>
[Table("Message_Tutorial")]
public class DBC_Message_Tutorial {
	private static Dictionary<int, DBC_Message_Tutorial> DBCTable = new Dictionary<int, DBC_Message_Tutorial>();

	[PrimaryKey]
	public int ID
	{
		get; set;
	}

	public int TutorialType
	{
		get; set;
	}
	
	public int MentOder
	{
		get; set;
	}
	
	public string Image
	{
		get; set;
	}
	
	public string Ment
	{
		get; set;
	}
	
	public string Ment_ENG
	{
		get; set;
	}
	
	/// <summary>
	/// Cached lookup of a single row; rows sharing one TutorialType each need their own GetById
	/// call, or can be fetched together through Select with a predicate.
	/// </summary>
	public static DBC_Message_Tutorial GetById(object id)
	{
		DBC_Message_Tutorial data = null;
		int key = Convert.ToInt32(id);

		if (DBCTable.TryGetValue(key, out data) == true) {
			return data;
		}
		else {
			data = DesignTable.Loader.DesignTableLoader.instance.GetById<DBC_Message_Tutorial>(id);
			DBCTable.Add(key, data);
			return data;
		}
	}

	public static DBC_Message_Tutorial First(System.Linq.Expressions.Expression<System.Func<DBC_Message_Tutorial, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.First<DBC_Message_Tutorial>(predicate);
	}

	public static List<DBC_Message_Tutorial> Select()
	{
		return DesignTable.Loader.DesignTableLoader.instance.Select<DBC_Message_Tutorial>();
	}

	/// <summary>
	/// Returns all matching rows in one loader call, which avoids one GetById per ID when many rows
	/// are needed.
	/// </summary>
	public static List<DBC_Message_Tutorial> Select(System.Linq.Expressions.Expression<System.Func<DBC_Message_Tutorial, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.Select<DBC_Message_Tutorial>(predicate);
	}

	public static long RawCount()
	{
		return DesignTable.Loader.DesignTableLoader.instance.Count<DBC_Message_Tutorial>();
	}

	/// <summary>
	/// Counts matching rows through the loader; the count does not depend on which rows GetById has
	/// cached.
	/// </summary>
	public static long RawCount(System.Linq.Expressions.Expression<System.Func<DBC_Message_Tutorial, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.Count<DBC_Message_Tutorial>(predicate);
	}
}
