/*
 * A straight-flying enemy projectile aimed exactly 0.5 above its target, with no random spread,
 * and turned to face its heading about the vertical axis. DoInit fixes the direction and speed,
 * rotates the object, arms the collider and sets bTarget. FixedUpdate advances it and drops it
 * once it is more than 3 units behind the player on z. Any trigger contact damages the player,
 * with the amount depending on the owner's type, or damages a fence, and then ends the projectile.
 * OnDespawn is guarded by bTarget, so the pool release runs once per launch.
 */
using UnityEngine;

public class EffectGhostTargetRotAttack : EffectBase
{
    private Vector3 _MoveDirection;

    private void Start()
    {
    }

    private void FixedUpdate()
    {
        if (this.bTarget)
        {
            // In FixedUpdate, Time.deltaTime is the fixed step, so the move per step is Speed ×
            // step along the launch direction.
            Vector3 vector = (this._MoveDirection * this.Speed) * Time.deltaTime;
            base.transform.position += vector;
            PlayerActor player = Global.GetPlayerActor();
            if (null != player)
            {
                // For example, with the player at z = 5 the projectile is removed once its z goes
                // below 2.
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
        this.m_vDestination = position;
        if (this.Speed == 0f)
        {
            // Speed 0 is replaced by distance over Travel_Time, for example 9 units over 1.5 s
            // gives 6 units per second.
            this.Speed = (this.m_vDestination - base.transform.position).magnitude / this.Travel_Time;
        }
        this._MoveDirection = (this.m_vDestination - base.transform.position).normalized;
        // Only the yaw of the heading is used; pitch and roll are copied from the current
        // rotation, so the object keeps its authored tilt while turning to face its path.
        Vector3 euler = Quaternion.LookRotation(this._MoveDirection).eulerAngles;
        euler.x = base.transform.rotation.eulerAngles.x;
        euler.z = base.transform.rotation.eulerAngles.z;
        base.transform.rotation = Quaternion.Euler(euler);
        if (null != base.collider)
        {
            base.collider.enabled = true;
        }
        this.bTarget = true;
        this.bHit = false;
    }

    public override void OnTriggerEnter(Collider col)
    {
        // bHit only becomes true after a fence hit, but every accepted contact still despawns the
        // projectile.
        if (!this.bHit)
        {
            PlayerActor component = col.gameObject.GetComponent<PlayerActor>();
            FenceActor actor2 = col.GetComponent<FenceActor>();
            if (null != component)
            {
                GameActor actor3 = base.TargetCharacter.GetComponent<GameActor>();
                if (null != actor3)
                {
                    // For a regular enemy owner the damage is ShotDamage plus
                    // attack_range_data.atk when present, for example 8 + 4 = 12.
                    float dmg = actor3.GetNPCData().ShotDamage;
                    if (actor3.attack_range_data != null)
                    {
                        dmg += actor3.attack_range_data.atk;
                    }
                    component.OnDamage(dmg);
                }
                // Independent of the GameActor check, so an owner that has both components applies
                // both damages.
                BossActor actor4 = base.TargetCharacter.GetComponent<BossActor>();
                if (null != actor4)
                {
                    DBC_Attribute_BossSkill byId = DBC_Attribute_BossSkill.GetById(base.iSkillID);
                    if (byId != null)
                    {
                        // For a boss owner the damage is the boss's Dmg times the skill's Dmg
                        // multiplier, for example 50 × 0.4 = 20.
                        float num2 = actor4.Attribute_Boss.Dmg * byId.Dmg;
                        component.OnDamage(num2);
                        if (byId.Debuff_Skill != 0)
                        {
                            // A Debuff_Skill other than 0 is cast on the player through the
                            // player's own skill system.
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
            this.OnDespawn();
        }
    }

    public override void OnDespawn()
    {
        if (this.bTarget)
        {
            // Cleared first so that movement and trigger paths both calling OnDespawn release the
            // object only once.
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
