/*
 * Runs timed debuffs on the player. AddDebuff replaces any entry of the same skill ID with a fresh
 * one holding a value, an end time, a tick interval and an aura. Update, called each frame,
 * advances each entry's timer, removes expired entries, and applies the factor's effect once per
 * elapsed interval; only Hp, which damages the actor, is handled. Init on an entry despawns its
 * aura, so every removal path calls it before dropping the entry.
 */
using UnityEngine;
using System.Collections.Generic;



public class PlayerDebuff {

    /// <summary>
    /// Debuff_Info is a class rather than a struct, so changes to an entry fetched from the list,
    /// such as TimeCount in Update, persist.
    /// </summary>
    public class Debuff_Info 
    {
        public int ID;
        public Type_SkillFactor Factor;
        public float Value;
        public float EndTime;
        public float DelayTime;
        public float TimeCount;
        public GameObject Aura;

        public Debuff_Info()
        {

        }

        public void Init()
        {
            ID = 0;
            Factor = Type_SkillFactor.None;
            Value = 0f;
            EndTime = 0f;
            DelayTime = 0.0f;
            TimeCount = 0.0f;
            if (null != Aura) {
                GameParticleManager.Instance.Despawn(Aura);
            }
            Aura = null;
        }

        public void Clear()
        {
            Init();
        }

        public void Release()
        {
            Init();
        }
    };

    List<Debuff_Info> m_VecBuff = new List<Debuff_Info>();


    public void Init()
    {
        m_VecBuff.Clear();
    }

    public void Update()
    {
        for (int i = m_VecBuff.Count - 1; i >= 0; --i) {
            Debuff_Info info = m_VecBuff[i];

            // TimeCount is in seconds, while DelayTime holds Cool_Time in milliseconds, hence the
            // division by 1000: a Cool_Time of 500 ticks every 0.5 s.
            info.TimeCount += Time.deltaTime;

            if (info.EndTime != 0.0f && info.EndTime <= Time.time) {
                info.Init();

                m_VecBuff.RemoveAt(i);
            } else if (info.TimeCount >= info.DelayTime / 1000) {
                var actor = Global.GetPlayerActor();
                switch (info.Factor) {
                case Type_SkillFactor.Hp:
                    actor.OnNoHitEffectDamage(info.Value);
                    break;
                }

                // Resetting to 0 rather than subtracting the interval discards any time past it.
                info.TimeCount = 0;
            }
        }
    }

    public void RemoveAll()
    {
        for (int i = m_VecBuff.Count - 1; i >= 0; --i) {
            Debuff_Info info = m_VecBuff[i];

            info.Init();

            m_VecBuff.RemoveAt(i);
        }
    }

    public void AddDebuff(DBC_Attribute_Skill skill, float result)
    {
        Debuff_Info info;
        info = new Debuff_Info();
        info.Init();

        // Only one entry per skill ID is kept; Init despawns the old entry's aura before it is
        // removed.
        var index = m_VecBuff.FindIndex(d => d.ID == skill.ID);
        if (index != -1) {
            m_VecBuff[index].Init();
            m_VecBuff.RemoveAt(index);
        }

        info.ID = skill.ID;
        info.Factor = (Type_SkillFactor)skill.Skill_Factor;
        info.Value = result;
        // Unlike buffs, EndTime is always set from the duration, so every debuff ends once that
        // time has passed.
        info.EndTime = Time.time + (float)(skill.Skill_ContinueTime) / 1000.0f;
        info.DelayTime = (float)skill.Cool_Time;
        info.TimeCount = 0;

        var head = Global.FindChildObject(Global.GetPlayerActor().gameObject, "HeadDummy");
        var pos = Global.GetPlayerActor().transform.position;
        if (null != head)
            pos = head.transform.position;

        if (skill.Skill_Aura_Effect.Length > 0) {
            info.Aura = GameParticleManager.Instance.Spawn(skill.Skill_Aura_Effect, pos);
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

        m_VecBuff.Add(info);
    }
}
