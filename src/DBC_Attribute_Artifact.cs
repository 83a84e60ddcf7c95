/*
 * Maps rows of the Attribute_Artifact SQLite table onto objects and serves static lookups over
 * them through the shared DesignTableLoader instance. GetById checks a per-class dictionary first
 * and asks the loader only on a miss, then stores the result under the integer form of the id.
 * First, Select and RawCount hand their work straight to the loader on every call, and they
 * neither read nor fill that dictionary.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using SQLite;

[Table("Attribute_Artifact")]
public class DBC_Attribute_Artifact
{
	/// <summary>
	/// Per-class cache that only GetById fills. Nothing in this class removes or replaces an entry,
	/// so entries stay for as long as the type is loaded.
	/// </summary>
	private static Dictionary<int, DBC_Attribute_Artifact> DBCTable = new Dictionary<int, DBC_Attribute_Artifact>();

	[PrimaryKey]
	public int ID { get; set; }

	public string Name { get; set; }

	public string Name_Eng { get; set; }

	public int Grade { get; set; }

	public int Artifact_SkillFactor01 { get; set; }

	public int Oper01 { get; set; }

	public int Skill_Value01 { get; set; }

	public int Artifact_SkillFactor02 { get; set; }

	public int Oper02 { get; set; }

	public int Skill_Value02 { get; set; }

	public int SkillID { get; set; }

	public int ApplyChar { get; set; }

	public int ApplyMonster { get; set; }

	public string Icon { get; set; }

	public string Summons_script { get; set; }

	public string Summons_script_Eng { get; set; }

	public string Icon_Base { get; set; }

	public string Balloon_script_Eng { get; set; }

	public string Balloon_script { get; set; }

	public double Powerup_PriceType02_Price { get; set; }

	public double Powerup_Result_ID { get; set; }

	public string Specialty_Script { get; set; }

	public string Icon_Name { get; set; }

	public string IsSummon { get; set; }

	public string Summons_Script1 { get; set; }

	public string Ballon_Script { get; set; }

	/// <summary>
	/// The cache key comes from Convert.ToInt32, while the loader gets the raw id. So GetById(12)
	/// and GetById("12") share one slot, and the second call returns the object the first one
	/// stored.
	/// </summary>
	public static DBC_Attribute_Artifact GetById(object id)
	{
		DBC_Attribute_Artifact dBC_Attribute_Artifact = null;
		int key = Convert.ToInt32(id);
		if (DBCTable.TryGetValue(key, out dBC_Attribute_Artifact))
		{
			return dBC_Attribute_Artifact;
		}
		dBC_Attribute_Artifact = DesignTable.Loader.DesignTableLoader.instance.GetById<DBC_Attribute_Artifact>(id);
		DBCTable.Add(key, dBC_Attribute_Artifact);
		return dBC_Attribute_Artifact;
	}

	public static DBC_Attribute_Artifact First(Expression<Func<DBC_Attribute_Artifact, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.First(predicate);
	}

	public static List<DBC_Attribute_Artifact> Select()
	{
		return DesignTable.Loader.DesignTableLoader.instance.Select<DBC_Attribute_Artifact>();
	}

	public static List<DBC_Attribute_Artifact> Select(Expression<Func<DBC_Attribute_Artifact, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.Select(predicate);
	}

	public static long RawCount()
	{
		return DesignTable.Loader.DesignTableLoader.instance.Count<DBC_Attribute_Artifact>();
	}

	public static long RawCount(Expression<Func<DBC_Attribute_Artifact, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.Count(predicate);
	}
}
