/*
 * Tracks the player's active buffs, each with a factor, a value, an end time and an optional aura
 * effect. AddBuff either extends the entries already held for a skill ID or creates a new one,
 * spawning its aura on the head dummy or the actor along with a start effect. Update, called each
 * frame, drops entries whose nonzero EndTime has passed and despawns their auras.
 * CategoryBuffResult sums the Values for a factor and GetMaxBuffValue picks the largest.
 */
using UnityEngine;
using System.Collections.Generic;



public class PlayerBuff {

    /// <summary>
    /// BuffInfo is a struct, so an entry read from the list is a copy; a change only persists if it
    /// is written back, as AddBuff does by removing and re-adding.
    /// </summary>
    public struct BuffInfo 
    {
        public int ID;
        public Type_SkillFactor Factor;
        public float Value;
        public float EndTime;
        public GameObject Aura;

        public void Init()
        {
            ID = 0;
            Factor = Type_SkillFactor.None;
            Value = 0f;
            EndTime = 0f;
            Aura = null;
        }
    };

    List<BuffInfo> m_VecBuff = new List<BuffInfo>();


    public void Init()
    {
        m_VecBuff.Clear();
    }

    public void Update()
    {
        // Walking from the end lets RemoveAt drop an entry without skipping the one after it.
        for (int i = m_VecBuff.Count - 1; i >= 0; --i) {
            BuffInfo info = m_VecBuff[i];

            // An EndTime of 0 marks a buff with no duration, which never expires here and stays
            // until RemoveBuff or RemoveAll.
            if (info.EndTime != 0.0f && info.EndTime <= Time.time) {
                if (null != info.Aura) {
                    GameClassParticleManager.Instance.Despawner(info.Aura);
                    info.Init();
                }

                m_VecBuff.RemoveAt(i);
            }
        }
    }

    public void RemoveBuff(Type_SkillFactor f)
    {
        // Removes every entry of the factor, whatever its skill ID.
        m_VecBuff.RemoveAll(d => d.Factor == f);
    }

    public void RemoveAll()
    {
        for (int i = m_VecBuff.Count - 1; i >= 0; --i) {
            BuffInfo info = m_VecBuff[i];

            if (null != info.Aura) {
                GameClassParticleManager.Instance.Despawner(info.Aura);
                info.Init();
            }

            m_VecBuff.RemoveAt(i);
        }
        m_VecBuff.Clear();
    }

    public void AddBuff(DBC_Attribute_Skill skill, float value)
    {
        // The value argument is overwritten, so the stored Value always comes from the skill's
        // SkillEffect_Value.
        value = (float)skill.SkillEffect_Value;

        var foundBuff = m_VecBuff.FindAll(d => d.ID == skill.ID);
        // Re-applying a skill already present extends it instead of stacking. Each matching entry
        // is re-added with its EndTime pushed back by the duration, so 3000 ms adds 3 s, and no
        // new aura or start effect is spawned.
        if (foundBuff.Count > 0) {
            m_VecBuff.RemoveAll(d => d.ID == skill.ID);

            foreach (BuffInfo info in foundBuff) {
                var _info = info;
                _info.EndTime += (float)(skill.Skill_ContinueTime) / 1000.0f;
                m_VecBuff.Add(_info);
            }
        } else {
            BuffInfo info = new BuffInfo();
            info.Init();

            info.ID = skill.ID;
            info.Factor = (Type_SkillFactor)skill.Skill_Factor;
            info.Value = value;
            info.EndTime = 0.0f;

            var head = Global.FindChildObject(Global.GetPlayerActor().gameObject, "HeadDummy");
            var pos = Global.GetPlayerActor().transform.position;
            if (null != head)
                pos = head.transform.position;

            if (skill.Skill_Aura_Effect.Length > 0) {
                info.Aura = GameClassParticleManager.Instance.CreateEffect(skill.Skill_Aura_Effect, pos);
                if (null != info.Aura) {
                    if (null != head)
                        info.Aura.transform.parent = head.transform;
                    else
                        info.Aura.transform.parent = Global.GetPlayerActor().transform;
                }
            }

            if (skill.Skill_Start_Effect.Length > 0) {
                GameClassParticleManager.Instance.CreateEffect(skill.Skill_Start_Effect, pos);
            }

            // Skill_ContinueTime is in milliseconds; 0 leaves EndTime at 0, so the buff lasts
            // until it is removed.
            if (skill.Skill_ContinueTime != 0) {
                info.EndTime = Time.time + (float)(skill.Skill_ContinueTime) / 1000.0f;
            }

            m_VecBuff.Add(info);
        }
    }

    public float CategoryBuffResult(Type_SkillFactor f)
    {
        // For example, two buffs of the factor with Value 5 and 10 give 15; no match gives 0.
        var foundBufs = m_VecBuff.FindAll(d => d.Factor == f);
        if (foundBufs.Count > 0) {
            float result = 0.0f;
            foreach (BuffInfo d in foundBufs) {
                result += d.Value;
            }

            return result;
        }
        return 0.0f;
    }

    /// <summary>
    /// The largest Value among the buffs of the factor; 0 when none match.
    /// </summary>
    public float GetMaxBuffValue(Type_SkillFactor f)
    {
        float result = 0.0f;
        foreach (BuffInfo d in m_VecBuff) {
            if (d.Factor == f && d.Value > result)
                result = d.Value;
        }
        return result;
    }
}
