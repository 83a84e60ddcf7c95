/*
 * Keeps charge counters for skills, looked up by factor. AddCondition registers a skill with at
 * least one charge, and UpdateCondition spends one charge of the first condition matching a factor
 * and reports whether one was available.
 */
using UnityEngine;
using System.Collections.Generic;



public class PlayerConditionSkill {

    public struct Condition_Info 
    {
        public int SkillID;
        public Type_SkillFactor Factor;
        public float Count;
    };

    List<Condition_Info> m_VecCondition = new List<Condition_Info>();

    public void Init()
    {
        m_VecCondition.Clear();
    }

    public void AddCondition(DBC_Attribute_Skill skill)
    {
        Type_SkillFactor factor = (Type_SkillFactor)skill.Skill_Factor;
        Condition_Info info;
        info = new Condition_Info();

        info.SkillID = skill.ID;
        info.Factor = factor;
        // A SkillEffect_Value below 1 still yields one charge.
        info.Count = Mathf.Max((float)skill.SkillEffect_Value, 1f);

        m_VecCondition.Add(info);
    }

    public bool UpdateCondition(Type_SkillFactor f)
    {
        var foundConditions = m_VecCondition.FindAll(d => d.Factor == f);
        if (foundConditions.Count > 0) {
            var cond = foundConditions[0];
            cond.Count--;

            // The entry is removed and appended again only if charges remain, so conditions
            // sharing a factor take turns. Count 2 gives true twice; after that a third call
            // returns false.
            m_VecCondition.Remove(foundConditions[0]);

            if (cond.Count > 0) {
                m_VecCondition.Add(cond);
            }
            return true;

        }
        return false;
    }
}
