using System;
using SQLite;
using System.Linq;
using System.Collections.Generic;
using System.Linq.Expressions;

[Table("Type_Artifact_SkillFactor")]
public class DBC_Type_Artifact_SkillFactor
{
	public DBC_Type_Artifact_SkillFactor()
	{
	}
	#region Members

	private static Dictionary<int, DBC_Type_Artifact_SkillFactor> DBCTable = new Dictionary<int, DBC_Type_Artifact_SkillFactor>();


	[PrimaryKey]
	public byte		ID {set;get;}
	public string		Name {set;get;}
	public string		Name_Eng {set;get;}
	public string		Name_Ref {set;get;}
	#endregion




	public static DBC_Type_Artifact_SkillFactor GetById(object id)
	{
		DBC_Type_Artifact_SkillFactor tdd = null;
		int key = Convert.ToInt32(id);
		if( DBCTable.TryGetValue( key, out tdd ))
			return tdd;
		
		tdd = DesignTable.Loader.DesignTableLoader.instance.GetById<DBC_Type_Artifact_SkillFactor>(id);
		// After a miss the result is added even if the loader returned null. From then on that key
		// yields the stored null without a reload.
		DBCTable.Add(key, tdd);
		return tdd;
	}
	public static DBC_Type_Artifact_SkillFactor First(Expression<Func<DBC_Type_Artifact_SkillFactor, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.First<DBC_Type_Artifact_SkillFactor>(predicate);
	}
	public static List<DBC_Type_Artifact_SkillFactor> Select()
	{
		return DesignTable.Loader.DesignTableLoader.instance.Select<DBC_Type_Artifact_SkillFactor>();
	}
	public static List<DBC_Type_Artifact_SkillFactor> Select(Expression<Func<DBC_Type_Artifact_SkillFactor, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.Select<DBC_Type_Artifact_SkillFactor>(predicate);
	}
	public static long RawCount()
	{
		return DesignTable.Loader.DesignTableLoader.instance.Count<DBC_Type_Artifact_SkillFactor>();
	}
	public static long RawCount(Expression<Func<DBC_Type_Artifact_SkillFactor, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.Count<DBC_Type_Artifact_SkillFactor>(predicate);
	}
	
}
