using System;
using SQLite;
using System.Linq;
using System.Collections.Generic;
using System.Linq.Expressions;

[Table("Attribute_Skill")]
public class DBC_Attribute_Skill
{
	public DBC_Attribute_Skill()
	{
	}
	#region Members

	/// <summary>
	/// Holds each row GetById has loaded, keyed by the int form of its id. It is shared by every
	/// caller, and this class offers no way to clear it.
	/// </summary>
	private static Dictionary<int, DBC_Attribute_Skill> DBCTable = new Dictionary<int, DBC_Attribute_Skill>();


	/// <summary>
	/// SQLite-net treats ID as this table's primary key.
	/// </summary>
	[PrimaryKey]
	public int		ID {set;get;}
	public string		Name {set;get;}
	public string		Name_Eng {set;get;}
	public int		Skill_Type {set;get;}
	public double		Skill_ContinueTime {set;get;}
	public int		Skill_Factor {set;get;}
	public int		SkillEffect_Oper {set;get;}
	public double		SkillEffect_Value {set;get;}
	public double		Cool_Time {set;get;}
	public string		EffectName {set;get;}
	public int		MainTarget_Oper {set;get;}
	public double		MainTarget_Dmg {set;get;}
	public int		SubTarget_Oper {set;get;}
	public double		SubTarget_Dmg {set;get;}
	public string		Summons_Prefab {set;get;}
	public string		Skill_Aura_Effect {set;get;}
	public string		Skill_Start_Effect {set;get;}
	public string		Skill_Main_Effect {set;get;}
	public string		Skill_Hit_Effect {set;get;}
	public string		Shot_Sound {set;get;}
	public int		SummonAbility_ID {set;get;}
	public int		SummonAI_ID {set;get;}
	#endregion




	public static DBC_Attribute_Skill GetById(object id)
	{
		DBC_Attribute_Skill tdd = null;
		// For example, an id passed as the long 12 or the string "12" becomes key 12 here, so both
		// reach the same cache entry.
		int key = Convert.ToInt32(id);
		if( DBCTable.TryGetValue( key, out tdd ))
			return tdd;
		
		tdd = DesignTable.Loader.DesignTableLoader.instance.GetById<DBC_Attribute_Skill>(id);
		DBCTable.Add(key, tdd);
		return tdd;
	}
	public static DBC_Attribute_Skill First(Expression<Func<DBC_Attribute_Skill, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.First<DBC_Attribute_Skill>(predicate);
	}
	public static List<DBC_Attribute_Skill> Select()
	{
		return DesignTable.Loader.DesignTableLoader.instance.Select<DBC_Attribute_Skill>();
	}
	public static List<DBC_Attribute_Skill> Select(Expression<Func<DBC_Attribute_Skill, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.Select<DBC_Attribute_Skill>(predicate);
	}
	/// <summary>
	/// This count comes from the loader, not the cache. The cache only holds rows fetched by
	/// GetById, so its size can be smaller than this value.
	/// </summary>
	public static long RawCount()
	{
		return DesignTable.Loader.DesignTableLoader.instance.Count<DBC_Attribute_Skill>();
	}
	public static long RawCount(Expression<Func<DBC_Attribute_Skill, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.Count<DBC_Attribute_Skill>(predicate);
	}
	
}
