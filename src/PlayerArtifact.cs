/*
 * Caches the attribute records of the current player's equipped artifacts and sums their bonuses
 * for a requested skill factor. Init must run first: it rebuilds the static list from the player's
 * slot list, skipping IDs with no record, and GetValue reads only that cache. IsArtifactScore
 * rereads the slots itself, so it does not depend on Init.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerArtifact 
{
	public PlayerArtifact () {;}

    /// <summary>
    /// Shared by all callers and refilled by each Init, so it reflects the slots as they were at
    /// the last Init.
    /// </summary>
    private static List<DBC_Attribute_Artifact> Equip_Artifact = new List<DBC_Attribute_Artifact>();
    
     public static void  Init ()
	{
        Equip_Artifact.Clear();

        foreach (Protocol.ArtifactSlotData data in Global.CurrentPlayerInfo.artifact.SlotList)
        {
            DBC_Attribute_Artifact artifact = DBC_Attribute_Artifact.GetById(data.ArtifactID);
            if(artifact == null) continue;
            
            Equip_Artifact.Add(artifact);
        }
	}

    /// <summary>
    /// Sums contributions from cached artifacts holding factor e in either slot whose class and
    /// monster filters match, where None on a filter matches anything. Returns 0 when nothing
    /// matches, e.g. one artifact with Percent 10 on base 200 gives 20.
    /// </summary>
    public static float GetValue(Type_Entity entity, Type_Artifact_SkillFactor e, float base_value)
    {
        int factor = (int)e;
        List<DBC_Attribute_Artifact> result = Equip_Artifact.FindAll(d => (d.Artifact_SkillFactor01 == factor || d.Artifact_SkillFactor02 == factor));
        if (result.Count == 0) return 0;

        float value = 0.0f;
        foreach (var item in result)
        {
            Type_Class user = (Type_Class)item.ApplyChar;
            if(user != Type_Class.None && user != (Type_Class)Global.CurrentPlayerAttribute.Char.Class) continue;
            Type_Entity monster = (Type_Entity)item.ApplyMonster;
            if(monster != Type_Entity.None && monster != entity) continue;

            // If both slots hold the same factor, each adds its own contribution.
            if (item.Artifact_SkillFactor01 == (int)e)
                value += ComputeValue(e, (Type_Operator)item.Oper01, base_value, item.Skill_Value01);

            if (item.Artifact_SkillFactor02 == (int)e)
                value += ComputeValue(e, (Type_Operator)item.Oper02, base_value, item.Skill_Value02);
        }

        return value;
    }

    /// <summary>
    /// True as soon as any slot's artifact has a score-related factor in either position; slots
    /// without a record are skipped.
    /// </summary>
    public static bool IsArtifactScore()
    {
        foreach (Protocol.ArtifactSlotData data in Global.CurrentPlayerInfo.artifact.SlotList)
        {
            DBC_Attribute_Artifact artifact = DBC_Attribute_Artifact.GetById(data.ArtifactID);
            if(artifact == null) continue;

            Type_Artifact_SkillFactor factor01 = (Type_Artifact_SkillFactor)artifact.Artifact_SkillFactor01;
            Type_Artifact_SkillFactor factor02 = (Type_Artifact_SkillFactor)artifact.Artifact_SkillFactor02;

            if (factor01 == Type_Artifact_SkillFactor.AddScore ||
                factor01 == Type_Artifact_SkillFactor.AddHeadshotScore ||
                factor01 == Type_Artifact_SkillFactor.Child_ScorePlus ||
                factor02 == Type_Artifact_SkillFactor.AddScore ||
                factor02 == Type_Artifact_SkillFactor.AddHeadshotScore ||
                factor02 == Type_Artifact_SkillFactor.Child_ScorePlus)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Plus and Minus ignore the base; Percent and PerPlus both give base * value / 100, e.g. base
    /// 200, value 15 gives 30, and PerMinus negates that. Any other operator returns base_value
    /// itself.
    /// </summary>
    private static float ComputeValue(Type_Artifact_SkillFactor f, Type_Operator o, float base_value, float value)
    {
        float v = base_value;
        switch (o)
        {
            case Type_Operator.Plus: v = value; break;
            case Type_Operator.Minus: v = -value; break;
            case Type_Operator.Multiple: v = base_value * value; break;
            case Type_Operator.Percent: v = base_value * (value / 100); break;
            case Type_Operator.PerPlus: v = base_value * (value / 100); break;
            case Type_Operator.PerMinus: v = -(base_value * (value / 100)); break;
        }

        return v;
    }
}
