/*
 * Turns skill-table entries into in-game effects for the player. Init loads every skill row into a
 * dictionary keyed by ID and creates the buff, debuff and condition holders, so it must run before
 * OnSkill. OnSkill looks up a skill and computes its value from the skill's operator and the
 * player's current stat. It then either applies an immediate actor effect and spawns its particle
 * through OnTakeEffect, or hands the skill to the buff, debuff or condition holder. Update
 * advances the buff and debuff holders each frame.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using Random = System.Random;

public class PlayerSkill : MonoBehaviour {
    /// <summary>
    /// Kept across casts so that a second Slow reuses the clock particle already on screen instead
    /// of spawning another one.
    /// </summary>
    GameObject clockEffect = null;
    /// <summary>
    /// Filled by Init. Dictionary.Add throws on a repeated ID, so duplicate table rows or a second
    /// Init call would throw.
    /// </summary>
    Dictionary<int, DBC_Attribute_Skill> all_skill = new Dictionary<int, DBC_Attribute_Skill>();

    public PlayerBuff buff_info;
    public PlayerDebuff Debuff;
    public PlayerConditionSkill condition_info;
    Dictionary<int, float> skill_timestamp_list = new Dictionary<int, float>();

    void Start() {
    }

    void Update() {
        // Keys are collected first and removed afterwards, because a Dictionary cannot be modified
        // while it is being enumerated. The entries removed are those whose stored time is later
        // than Time.time.
        List<int> del_list = new List<int>();
        foreach (var s in skill_timestamp_list) {
            if (s.Value > Time.time) {
                del_list.Add(s.Key);
            }
        }
        foreach (var d in del_list) {
            skill_timestamp_list.Remove(d);
        }


        // Both holders stay null until Init creates them, so these checks let Update run safely
        // before Init.
        if (buff_info != null) {
            buff_info.Update();
        }
        if (Debuff != null) {
            Debuff.Update();
        }
    }

    void OnDrawGizmos() {
        if (buff_info == null) {
            return;
        }

        // The combined Magnet buff value is used as the radius of an editor-only wire sphere
        // around the player actor. A value of zero draws nothing.
        float range = buff_info.CategoryBuffResult(Type_SkillFactor.Magnet);
        if (range == 0) {
            return;
        }
        Gizmos.DrawWireSphere(Global.GetPlayerActor().transform.position, range);
    }


    public void Init() {
        var skill = DBC_Attribute_Skill.Select();
        foreach (var s in skill) {
            all_skill.Add(s.ID, s);
        }

        buff_info = new PlayerBuff();
        buff_info.Init();

        Debuff = new PlayerDebuff();
        Debuff.Init();


        condition_info = new PlayerConditionSkill();
        condition_info.Init();


        if (GamePoolManager.Instance.MainPool == null) {
            return;
        }
    }


    public void OnSkill(int id, Vector3 pos, GameObject victim = null) {
        if (all_skill.ContainsKey(id) == false) {
            Debug.Log("Skill Not in Table: " + id.ToString());
            return;
        }
        PlayerActor player = GetComponent<PlayerActor>();
        if (null == player) {
            return;
        }

        // The value is computed once for every skill type, before branching. For example, an Hp
        // skill with Plus 30 yields 30, which the Hp case then adds as health.
        float val = GetSkillFactorValue((Type_SkillFactor)all_skill[id].Skill_Factor, (Type_Operator)all_skill[id].SkillEffect_Oper, (float)all_skill[id].SkillEffect_Value);

        // actor: damage, change
        if (all_skill[id].Skill_Type == (int)Type_SkillType.Actor) {
            // Gold, Score and any factor not listed here do nothing immediate, but they still
            // reach OnTakeEffect below.
            switch ((Type_SkillFactor)all_skill[id].Skill_Factor) {
                case Type_SkillFactor.Gold:
                case Type_SkillFactor.Score:
                    break;
                case Type_SkillFactor.Hp:
                    Global.PlayerActor().AddHp((int)val);
                    break;
                case Type_SkillFactor.EveryAttack:
                    if (GameStageManager.Instance.Get_WaveManager != null && GameStageManager.Instance.Get_WaveManager.actorMng != null) {
                        // This passes the raw table value, not the operator-adjusted val.
                        GameStageManager.Instance.Get_WaveManager.actorMng.AttackEveryActor((float)all_skill[id].SkillEffect_Value, true);
                    }
                    break;
                case Type_SkillFactor.Stun:
                    if (GameStageManager.Instance.Get_WaveManager != null && GameStageManager.Instance.Get_WaveManager.actorMng != null) {
                        // The duration is truncated to whole units by the int cast, so 2.9 becomes
                        // 2. Slow below does the same.
                        GameStageManager.Instance.Get_WaveManager.actorMng.ActorStunEvent((int)all_skill[id].Skill_ContinueTime);
                    }
                    break;
                case Type_SkillFactor.Slow:
                    if (GameStageManager.Instance.Get_WaveManager != null && GameStageManager.Instance.Get_WaveManager.actorMng != null) {
                        GameStageManager.Instance.Get_WaveManager.actorMng.ActorSlow((int)all_skill[id].Skill_ContinueTime);
                    }
                    break;
                case Type_SkillFactor.AcrossBomb:
                    // The player's damage is scaled by MainTarget_Dmg and truncated. For example,
                    // 40 * 1.5 = 60 hits every actor, and the main camera shakes if it has a
                    // MoveCamera.
                    int attack = player.CalcDamage();
                    attack = (int)(attack * all_skill[id].MainTarget_Dmg);
                    if (GameStageManager.Instance.Get_WaveManager != null && GameStageManager.Instance.Get_WaveManager.actorMng != null) {
                        GameStageManager.Instance.Get_WaveManager.actorMng.AttackEveryActor(attack, true);

                        MoveCamera mc = Camera.main.GetComponent<MoveCamera>();
                        if (null != mc) {
                            mc.DoShake();
                        }
                    }
                    break;
                case Type_SkillFactor.DoorBomb:
                    if (GameStageManager.Instance.Get_WaveManager != null && GameStageManager.Instance.Get_WaveManager.actorMng != null) {
                        // The door number derived from pos selects the front actor at that exit.
                        // Only a living actor takes val as damage.
                        int exitNo = GameStageManager.Instance.GetRoomManager.GetDoorNo(pos);
                        GameActor ga = GameStageManager.Instance.Get_WaveManager.actorMng.GetFrontActor(exitNo);
                        if (ga != null && ga.IsAlive()) {
                            ga.OnDamage(val, ga.transform.position, false);
                        }
                    }

                    break;
                case Type_SkillFactor.AlloutAttack:
                    // This case needs a victim. Rescue actors cause an early return, which also
                    // skips the effect spawn at the end.
                    if (null != victim) {
                        RescueActor ra = victim.GetComponent<RescueActor>();
                        if (null != ra) {
                            return;
                        }
                        int damage = player.CalcDamage();
                        damage = (int)(damage * all_skill[id].MainTarget_Dmg);
                        GameActor actor1 = victim.GetComponent<GameActor>();
                        if (null != actor1) {
                            actor1.OnDamage(damage, pos, false);
                        }
                    }

                    break;
                case Type_SkillFactor.SpecialPointFull:
                    bool flag = true;
                    // A locked special gauge is not filled. A missing UIGameRoot or SpecialGauge
                    // object returns early and skips OnTakeEffect.
                    if (player.isSpecialGaugeLocked) {
                        flag = false;
                    }
                    if (flag) {
                        GameObject gobj = GameObject.Find("UIGameRoot");
                        if (null == gobj) {
                            return;
                        }
                        GameObject go_gauge = Global.FindChildObject(gobj, "SpecialGauge");
                        if (null == go_gauge) {
                            return;
                        }
                        USpecialGauge gauge = go_gauge.GetComponent<USpecialGauge>();
                        if (null != gauge) {
                            gauge.OnStartItem();
                        }
                    }

                    break;
            }

            // Only Actor skills spawn a particle here. Buff, debuff and condition skills do not.
            OnTakeEffect(all_skill[id], pos);
        }
        // buff
        else if (all_skill[id].Skill_Type == (int)Type_SkillType.Buff) {
            // Buffs and debuffs receive the computed val. Condition skills below get only the
            // table row.
            buff_info.AddBuff(all_skill[id], val);
        }
        // debuff
        else if (all_skill[id].Skill_Type == (int)Type_SkillType.Debuff) {
            Debuff.AddDebuff(all_skill[id], val);
        }
        // buff condition
        else if (all_skill[id].Skill_Type == (int)Type_SkillType.CondBuff) {
            condition_info.AddCondition(all_skill[id]);
        }
    }

    public void OnTakeEffect(DBC_Attribute_Skill skill, Vector3 pos) {
        // A null skill or an empty EffectName spawns nothing.
        if (skill == null || skill.EffectName.Length == 0) {
            return;
        }

        Quaternion rot = Quaternion.identity;

        switch ((Type_SkillFactor)skill.Skill_Factor) {
            case Type_SkillFactor.Slow:
                // The Slow clock is placed at the camera's Clock_Position anchor when it exists.
                // Otherwise the passed pos and identity rotation are used.
                GameObject go = Global.FindChildObject(Camera.main.gameObject, "Clock_Position");
                if (null != go) {
                    pos = go.transform.position;
                    rot = go.transform.rotation;
                }
                if (null == clockEffect) {
                    clockEffect = GameParticleManager.Instance.Spawn(skill.EffectName, pos, rot);
                }
                else {
                    // On reuse, the old timed destruct is removed and emission is turned back on
                    // for the root and every child system, so a fading clock shows again.
                    var tdes = clockEffect.GetComponent<ParticleAutoTimeDestruct>();
                    if (null != tdes) {
                        GameObject.Destroy(tdes);
                    }
                    if (null != clockEffect.particleSystem) {
                        clockEffect.particleSystem.enableEmission = true;
                    }
                    ParticleSystem[] childpar_systems = clockEffect.gameObject.GetComponentsInChildren<ParticleSystem>();
                    foreach (var cps in childpar_systems) {
                        cps.enableEmission = true;
                    }


                    clockEffect.gameObject.AddComponent<ParticleAutoDestruct>();
                }

                if (null != clockEffect) {
                    // go is null when the clock anchor is missing, and the effect then stays unparented.
                    if (null != go) {
                        clockEffect.transform.parent = go.transform;
                    }


                    // A timer is always present after this point and is reset to the new skill's
                    // duration. Repeated Slow casts therefore keep one clock alive for the latest
                    // duration.
                    ParticleAutoTimeDestruct des = clockEffect.GetComponent<ParticleAutoTimeDestruct>();
                    if (null == des) {
                        des = clockEffect.AddComponent<ParticleAutoTimeDestruct>();
                    }
                    des.SetTimeStop((int)skill.Skill_ContinueTime);
                }

                break;
            case Type_SkillFactor.Stun:
                GameObject clone = null;
                // The Stun effect appears only when the camera has an Effect_Position child, and
                // it is parented there so it follows the camera.
                GameObject obj_pos = Global.FindChildObject(Camera.main.gameObject, "Effect_Position");
                if (null != obj_pos) {
                    clone = GameParticleManager.Instance.Spawn(skill.EffectName, obj_pos.transform.position, rot);
                    if (null != clone) {
                        clone.transform.parent = obj_pos.transform;
                    }
                }
                break;
            case Type_SkillFactor.Gold:
                // The Gold effect is raised by 0.25 on Y above the given position.
                GameObject effObj = GameParticleManager.Instance.Spawn(skill.EffectName, new Vector3(pos.x, pos.y + 0.25f, pos.z), rot);
                break;
            default:
                // Every other effect is spawned at pos, turned -90 degrees about X.
                rot.eulerAngles = new Vector3(-90, 0, 0);
                GameParticleManager.Instance.Spawn(skill.EffectName, pos, rot);
                break;
        }

    }

    /// <summary>
    /// Plus and Minus ignore the current stat. Percent-style operators take value/100 of the stat,
    /// so 50 gives half of it. Multiple uses the raw value: stat 40 * 1.5 gives 60.
    /// </summary>
    public float GetSkillFactorValue(Type_SkillFactor f, Type_Operator o, float value) {
        int status_val = GetSkillFactor(f);
        // An operator not handled below leaves val at 0. Percent and PerPlus compute the same
        // value.
        float val = 0;
        switch (o) {
            case Type_Operator.Plus:
                val = value;
                break;
            case Type_Operator.Minus:
                val = -value;
                break;
            case Type_Operator.Multiple:
                val = status_val * value;
                break;
            case Type_Operator.Percent:
                val = status_val * (value / 100);
                break;
            case Type_Operator.PerPlus:
                val = status_val * (value / 100);
                break;
            case Type_Operator.PerMinus:
                val = -(status_val * (value / 100));
                break;
        }

        return val;
    }

    /// <summary>
    /// Attack-style factors read the player's current damage. Hp, Gold and Score read live values.
    /// Any other factor, or a missing PlayerActor, gives 0, so percent and multiply operators then
    /// produce 0.
    /// </summary>
    int GetSkillFactor(Type_SkillFactor f) {
        switch (f) {
            case Type_SkillFactor.Gold:
                return Global.CurrentGameResult.GetCurrentGold();
            case Type_SkillFactor.Attack:
            case Type_SkillFactor.EveryAttack:
            case Type_SkillFactor.AcrossBomb:
            case Type_SkillFactor.DoorBomb:
            case Type_SkillFactor.AlloutAttack:
            case Type_SkillFactor.RapidAttack:
            case Type_SkillFactor.RangeAttack:
                PlayerActor pa = GetComponent<PlayerActor>();
                if (null != pa) {
                    return pa.CalcDamage();
                }

                break;
            case Type_SkillFactor.Hp:
                return Global.PlayerActor().M_Hp;
            case Type_SkillFactor.Score:
                return Global.CurrentGameResult.GetCurrentScore();
        }

        return 0;
    }
    // The skill table keeps its values as double.
    public float GetSkillFactorValue(Type_SkillFactor f, Type_Operator o, double value) {
        // The double is narrowed to float before calling the float overload, so precision beyond
        // float is lost.
        return GetSkillFactorValue(f, o, (float)value);
    }
}
