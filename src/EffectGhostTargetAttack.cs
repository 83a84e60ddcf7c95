/*
 * An enemy projectile that flies in a straight line toward a point near its target and hurts the
 * player or a fence on contact. DoInit picks a destination 0.5 above the target with x randomised
 * by up to 2 either way. It derives Speed from Travel_Time when Speed is zero, arms the collider
 * and sets bTarget. FixedUpdate advances the projectile and removes it once it falls 3 units
 * behind the player on z. Any trigger contact applies damage based on whether the owner is a
 * regular actor or a boss, then despawns. OnDespawn only acts while bTarget is set, so the pool
 * release happens once per launch.
 */
using System;
using UnityEngine;

public class EffectGhostTargetAttack : EffectBase
{
    private Vector3 _MoveDirection;

    private void Start()
    {
    }

    private void FixedUpdate()
    {
        if (this.bTarget)
        {
            // Inside FixedUpdate, Time.deltaTime gives the fixed physics step, so each step moves
            // Speed times that step along the fixed direction.
            Vector3 vector = (this._MoveDirection * this.Speed) * Time.deltaTime;
            base.transform.position += vector;
            PlayerActor player = Global.GetPlayerActor();
            if (null != player)
            {
                // With the player at z = 10, the projectile is removed as soon as its z drops
                // below 7.
                if (base.transform.position.z < (player.transform.position.z - 3f))
                {
                    this.OnDespawn();
                }
            }
        }
    }

    public override void DoInit(GameObject target, Vector3 pick_pos)
    {
        Vector3 position = target.transform.position;
        position.y += 0.5f;
        // Target x = 1 gives a destination x anywhere from -1 to 3.
        position.x = UnityEngine.Random.Range(position.x - 2f, position.x + 2f);
        this.m_vDestination = position;
        if (this.Speed == 0f)
        {
            // A Speed of zero means it is derived: a point 12 units away with Travel_Time 3 gives
            // 4 units per second.
            this.Speed = (this.m_vDestination - base.transform.position).magnitude / this.Travel_Time;
        }
        // The direction is fixed at launch; the projectile does not follow the target afterwards.
        this._MoveDirection = (this.m_vDestination - base.transform.position).normalized;
        if (null != base.collider)
        {
            base.collider.enabled = true;
        }
        this.bTarget = true;
        this.bHit = false;
    }

    public override void OnTriggerEnter(Collider col)
    {
        // bHit is set only after a fence hit, yet every accepted contact still ends in OnDespawn.
        if (!this.bHit)
        {
            PlayerActor component = col.gameObject.GetComponent<PlayerActor>();
            FenceActor actor2 = col.GetComponent<FenceActor>();
            if (null != component)
            {
                GameActor actor3 = base.TargetCharacter.GetComponent<GameActor>();
                if (null != actor3)
                {
                    // Regular-enemy damage is the NPC's ShotDamage plus the attack-range bonus
                    // when present, for example 10 + 5 = 15.
                    float dmg = actor3.GetNPCData().ShotDamage;
                    if (actor3.attack_range_data != null)
                    {
                        dmg += actor3.attack_range_data.atk;
                    }
                    component.OnDamage(dmg);
                }
                // Checked independently of the GameActor branch, so an owner carrying both
                // components deals both amounts.
                BossActor actor4 = base.TargetCharacter.GetComponent<BossActor>();
                if (null != actor4)
                {
                    DBC_Attribute_BossSkill byId = DBC_Attribute_BossSkill.GetById(base.iSkillID);
                    if (byId != null)
                    {
                        // Boss damage is the boss's Dmg scaled by the skill's Dmg, for example 20
                        // × 1.5 = 30; a Debuff_Skill of 0 means no debuff.
                        float num2 = actor4.Attribute_Boss.Dmg * byId.Dmg;
                        component.OnDamage(num2);
                        if (byId.Debuff_Skill != 0)
                        {
                            component.GetSkill().OnSkill(byId.Debuff_Skill, Vector3.zero, null);
                        }
                    }
                }
            }
            else if (null != actor2)
            {
                actor2.Damage(base.gameObject);
                this.bHit = true;
            }
            // Reached for every contact, including colliders that are neither the player nor a
            // fence.
            this.OnDespawn();
        }
    }

    public override void OnDespawn()
    {
        if (this.bTarget)
        {
            // Cleared before the release so a second call in the same frame, from movement or from
            // a trigger, does nothing.
            this.bTarget = false;
            if (null != base.collider)
            {
                base.collider.enabled = false;
            }
            GameParticleManager.Instance.Despawn(base.gameObject);
        }
    }

    public override void Init(GameObject target, Vector3 pick_pos)
    {
        this.DoInit(target, pick_pos);
    }

    public override void Despawn()
    {
        this.OnDespawn();
    }
}
