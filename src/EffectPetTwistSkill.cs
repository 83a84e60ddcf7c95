/*
 * A pet skill that travels toward its target and damages enemy parts or boss parts it passes
 * through on the way. On arrival it just despawns, with no final hit. Each contact turns the
 * collider off and schedules ColliderOn 0.3 seconds later through Invoke. While the skill is
 * flying, Update also switches the collider back on whenever it finds it off. Damage and hit
 * effect come from the pet skill record for iSkillID. OnDespawn only acts while bTarget is set.
 */
using UnityEngine;

public class EffectPetTwistSkill : EffectBase
{
    public override void Despawn()
    {
        this.OnDespawn();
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
            // Speed 0 is derived from distance over Travel_Time, for example 6 units over 0.5 s
            // gives 12 units per second.
            this.Speed = (this.m_vDestination - base.transform.position).magnitude / this.Travel_Time;
        }
        if (null != base.collider)
        {
            base.collider.enabled = true;
        }
        this.bTarget = true;
    }

    public override void OnTriggerEnter(Collider col)
    {
        DBC_Attribute_PetSkill byId = DBC_Attribute_PetSkill.GetById(base.iSkillID);
        if (byId != null)
        {
            ActorPart component = col.gameObject.GetComponent<ActorPart>();
            if (null != component)
            {
                GameActor actor2 = component.parentObject.GetComponent<GameActor>();
                if (null != actor2)
                {
                    actor2.OnDamage(byId.Dmg, base.transform.position, component.bHead);
                    GameParticleManager.Instance.Spawn(byId.Skill_Hit_Effect, base.transform.position);
                }
            }
            // Checked separately from the enemy branch, so a collider with both part components is
            // hit through both paths.
            BossPartInfo info2 = col.gameObject.GetComponent<BossPartInfo>();
            if (null != info2)
            {
                BossActor actor3 = info2.parentObject.GetComponent<BossActor>();
                if (null != actor3)
                {
                    // Boss hits pass the part's weak-point flag.
                    actor3.OnHit(byId.Dmg, base.transform.position, info2.bWeakPoint);
                    GameParticleManager.Instance.Spawn(byId.Skill_Hit_Effect, base.transform.position);
                }
            }
        }
        // Happens even when the skill record is missing.
        base.collider.enabled = false;
        // Invoke finds ColliderOn by its name string, so renaming it would stop the delayed
        // re-enable.
        base.Invoke("ColliderOn", 0.3f);
    }

    private void DoColliderOn()
    {
        base.collider.enabled = true;
    }

    private void ColliderOn()
    {
        this.DoColliderOn();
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

    private void Start()
    {
    }

    private void Update()
    {
        if (this.bTarget)
        {
            // Forces the collider on each frame while flying, so a contact switch-off lasts until
            // the next Update.
            if (!base.collider.enabled)
            {
                base.collider.enabled = true;
            }
            Vector3 vector = this.TargetCharacterToX.transform.position - base.transform.position;
            Vector3 vector2 = (vector.normalized * this.Speed) * Time.smoothDeltaTime;
            // Arrival includes landing exactly on the target; damage is dealt only by trigger
            // contacts along the way.
            if (vector2.magnitude >= vector.magnitude)
            {
                base.transform.position = this.TargetCharacterToX.transform.position;
                this.OnDespawn();
            }
            else
            {
                base.transform.position += vector2;
            }
        }
    }
}
