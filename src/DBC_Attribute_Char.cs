/*
 * Describes one row of the Attribute_Char SQLite table, with text, sound and effect name columns
 * beside numeric combat, price and upgrade columns. Static members reach the rows through
 * DesignTableLoader.instance. Only GetById keeps results, in a dictionary private to this class;
 * First, Select and both RawCount overloads query the loader afresh each time. Rows fetched
 * through Select do not seed the GetById cache.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using SQLite;

[Table("Attribute_Char")]
public class DBC_Attribute_Char
{
	/// <summary>
	/// Keyed by int even though callers pass object ids. Each key is written once, on the first
	/// GetById miss for it.
	/// </summary>
	private static Dictionary<int, DBC_Attribute_Char> DBCTable = new Dictionary<int, DBC_Attribute_Char>();

	/// <summary>
	/// Primary key for the sqlite-net mapping; GetById looks rows up by this value.
	/// </summary>
	[PrimaryKey]
	public int ID { get; set; }

	public short Class { get; set; }

	public string Name { get; set; }

	public string Name_Eng { get; set; }

	public int WeaponType { get; set; }

	public string Gethit_Effect { get; set; }

	public string Fire_Sound { get; set; }

	public string Gethit_Sound { get; set; }

	public string Reload_Sound { get; set; }

	public int Level { get; set; }

	public int Damage { get; set; }

	public int Skill_Damage { get; set; }

	/// <summary>
	/// Stored as float, unlike the double columns further down, so values read here carry single
	/// precision.
	/// </summary>
	public float HeadShot_Bouns { get; set; }

	public int Client_BasicWeapon { get; set; }

	public int BasicWeapon { get; set; }

	public int FullLevel_Artifact { get; set; }

	public int MaxHP { get; set; }

	public int Matching_PetID { get; set; }

	public int Matching_SkillID { get; set; }

	public int PriceType { get; set; }

	public int Price { get; set; }

	public int Buy_Char { get; set; }

	public int Upgrade_Rune01 { get; set; }

	public int Upgrade_Rune02 { get; set; }

	public int Upgrade_Point { get; set; }

	public string Acq_Condition { get; set; }

	public string Acq_Condition_Eng { get; set; }

	public string Buy_Benefit { get; set; }

	public string Buy_Benefit_Eng { get; set; }

	public string Char_Script { get; set; }

	public string Char_Script_Eng { get; set; }

	public string Weapon_Name { get; set; }

	public string Weapon_Name_Eng { get; set; }

	public string Weapon_Script { get; set; }

	public string Weapon_Script_Eng { get; set; }

	public string Prefab_Name { get; set; }

	public string Icon { get; set; }

	public int Upgrade_ID { get; set; }

	public int Special_Skill { get; set; }

	public int MainTarget_StunChance { get; set; }

	public int MainTarget_StunTime { get; set; }

	public int MainTarget_AutoHit_Time { get; set; }

	public double MainTarget_Synch_Bonus { get; set; }

	public short SubTarget_MaxCount { get; set; }

	public double SubTarget_Damage { get; set; }

	public int SubTarget_StunChance { get; set; }

	public int SubTarget_StunTime { get; set; }

	public double SubAttack_Length { get; set; }

	public string PowerBullet_Start_Effect { get; set; }

	public string PowerBullet_Effect { get; set; }

	public string PowerBullet_PrepareSound { get; set; }

	public string PowerBullet_ShotSound { get; set; }

	public int Charm_ContinueTime { get; set; }

	public int MainTarget_Slowtime { get; set; }

	public int BulletCount { get; set; }

	public int Geote_StunCount { get; set; }

	public string Message_Script { get; set; }

	public string Message_Script_Eng { get; set; }

	public string Icon_Name2 { get; set; }

	public string Icon_Name { get; set; }

	public int Victoria_ForceMax { get; set; }

	public int Victoria_ForceHitUse { get; set; }

	public int Victoria_ForceTimeUse { get; set; }

	public int Victoria_Recharge { get; set; }

	public string StartCommentText { get; set; }

	/// <summary>
	/// Convert.ToInt32 rounds fractional ids to even, so GetById(2.5) caches under key 2 and
	/// GetById(3.5) under key 4, while the loader still receives 2.5 or 3.5 itself. An id with no
	/// int form throws before either the cache or the loader is touched.
	/// </summary>
	public static DBC_Attribute_Char GetById(object id)
	{
		DBC_Attribute_Char dBC_Attribute_Char = null;
		int key = Convert.ToInt32(id);
		// A hit returns whatever was stored for the key, null included, so the loader is asked
		// about each key at most once.
		if (DBCTable.TryGetValue(key, out dBC_Attribute_Char))
		{
			return dBC_Attribute_Char;
		}
		dBC_Attribute_Char = DesignTable.Loader.DesignTableLoader.instance.GetById<DBC_Attribute_Char>(id);
		// Add is reached only through the miss branch above, so the key was absent when checked.
		DBCTable.Add(key, dBC_Attribute_Char);
		return dBC_Attribute_Char;
	}

	public static DBC_Attribute_Char First(Expression<Func<DBC_Attribute_Char, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.First(predicate);
	}

	public static List<DBC_Attribute_Char> Select()
	{
		return DesignTable.Loader.DesignTableLoader.instance.Select<DBC_Attribute_Char>();
	}

	public static List<DBC_Attribute_Char> Select(Expression<Func<DBC_Attribute_Char, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.Select(predicate);
	}

	/// <summary>
	/// Counts the table's rows through the loader, however many of them GetById has cached.
	/// </summary>
	public static long RawCount()
	{
		return DesignTable.Loader.DesignTableLoader.instance.Count<DBC_Attribute_Char>();
	}

	public static long RawCount(Expression<Func<DBC_Attribute_Char, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.Count(predicate);
	}
}
