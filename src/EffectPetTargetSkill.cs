/*
 * A homing pet skill projectile. DoInit makes the passed object TargetCharacterToX, derives a
 * speed, arms the collider and sets bTarget. Update chases the target's live position and, once
 * one step would reach it, snaps onto it and calls SendDamage. OnArrive leads into the same call.
 * SendDamage takes damage and hit effect from the pet skill record for iSkillID. The target itself
 * is treated as an enemy ActorPart or a BossPartInfo, and the TargetAttack factor adds a stun of
 * 3000. OnDespawn only acts while bTarget is set, so the projectile is released once.
 */
using UnityEngine;

public class EffectPetTargetSkill : EffectBase
{
    public override void Despawn()
    {
        this.OnDespawn();
    }

    protected override void SendDamage()
    {
        DBC_Attribute_PetSkill byId = DBC_Attribute_PetSkill.GetById(base.iSkillID);
        if (byId != null)
        {
            // The record stores the factor as a number, which is cast to the enum for comparison.
            Type_PetSkillFactor skill_Factor = (Type_PetSkillFactor) byId.Skill_Factor;
            // Read from the target object itself, so damage lands only if the object given to Init
            // is the part carrying this component.
            ActorPart component = this.TargetCharacterToX.GetComponent<ActorPart>();
            if (null != component)
            {
                GameActor actor2 = component.parentObject.GetComponent<GameActor>();
                if (null != actor2)
                {
                    actor2.OnDamage(byId.Dmg, base.transform.position, component.bHead);
                    GameParticleManager.Instance.Spawn(byId.Skill_Hit_Effect, base.transform.position);
                    if (skill_Factor == Type_PetSkillFactor.TargetAttack)
                    {
                        // Regular enemies get HandleStun(3000) and bosses get OnStun(3000), and
                        // only for the TargetAttack factor.
                        actor2.HandleStun(3000);
                    }
                }
            }
            // Checked independently of the enemy branch, so a target carrying both components
            // takes both hits.
            BossPartInfo info2 = this.TargetCharacterToX.GetComponent<BossPartInfo>();
            if (null != info2)
            {
                BossActor actor3 = info2.parentObject.GetComponent<BossActor>();
                if (null != actor3)
                {
                    actor3.OnHit(byId.Dmg, base.transform.position, info2.bWeakPoint);
                    GameParticleManager.Instance.Spawn(byId.Skill_Hit_Effect, base.transform.position);
                    if (skill_Factor == Type_PetSkillFactor.TargetAttack)
                    {
                        actor3.OnStun(3000);
                    }
                }
            }
        }
        // Runs even when the skill record is missing, so the projectile always ends after
        // arriving.
        this.OnDespawn();
    }

    public override void OnDespawn()
    {
        if (this.bTarget)
        {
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

    public override void DoInit(GameObject target, Vector3 pick_pos)
    {
        Vector3 position = target.transform.position;
        position.y += 0.5f;
        this.m_vDestination = position;
        this.TargetCharacterToX = target;
        if (this.Speed == 0f)
        {
            // Speed is derived from the point 0.5 above the target, while Update chases the target
            // itself; 8 units over Travel_Time 2 gives 4 units per second.
            this.Speed = (this.m_vDestination - base.transform.position).magnitude / this.Travel_Time;
        }
        if (null != base.collider)
        {
            base.collider.enabled = true;
        }
        this.bTarget = true;
    }

    protected override void OnArrive()
    {
        this.SendDamage();
    }

    private void Start()
    {
    }

    private void Update()
    {
        if (this.bTarget)
        {
            // Any disabled collider is switched back on while the projectile flies.
            if ((base.collider != null) && !base.collider.enabled)
            {
                base.collider.enabled = true;
            }
            Vector3 vector = this.TargetCharacterToX.transform.position - base.transform.position;
            Vector3 vector2 = (vector.normalized * this.Speed) * Time.smoothDeltaTime;
            // The comparison includes equality, so landing exactly on the target counts; at Speed
            // 10 with a smoothed frame of 0.02 s the step is 0.2, so a gap of 0.15 triggers
            // arrival.
            if (vector2.magnitude >= vector.magnitude)
            {
                base.transform.position = this.TargetCharacterToX.transform.position;
                this.SendDamage();
            }
            else
            {
                base.transform.position += vector2;
            }
        }
    }
}
