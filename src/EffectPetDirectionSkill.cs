/*
 * A pet skill projectile that flies straight along the direction it faced at launch and damages
 * every enemy part or boss part it touches. It removes itself after travelling more than 30 units
 * from where it started. Each contact turns the collider off and schedules a delayed "ColliderOn"
 * call. While the skill is active, Update also turns the collider back on whenever it finds it
 * off. Damage values and the hit effect come from the pet skill record for iSkillID.
 */
using UnityEngine;

public class EffectPetDirectionSkill : EffectBase
{
    private Vector3 _MoveDirection;
    /// <summary>
    /// World position captured at DoInit; travel range is measured from here.
    /// </summary>
    private Vector3 _SourcePos;

    public override void Despawn()
    {
        this.OnDespawn();
    }

    private void Start()
    {
    }

    private void Update()
    {
        if (this.bTarget)
        {
            // While flying, the collider is forced back on each frame, so a contact switch-off
            // lasts until the next Update.
            if (!base.collider.enabled)
            {
                base.collider.enabled = true;
            }
            // Uses the smoothed frame time, so speed stays steady across frame-time spikes.
            Vector3 vector = (this._MoveDirection * this.Speed) * Time.smoothDeltaTime;
            base.transform.position += vector;
            float num = Vector3.Distance(this._SourcePos, base.transform.position);
            // At Speed 15 the projectile lasts about two seconds before this limit removes it.
            if (num > 30f)
            {
                this.OnDespawn();
            }
        }
    }

    public override void Init(GameObject target, Vector3 pick_pos)
    {
        this.DoInit(target, pick_pos);
    }

    public override void OnTriggerEnter(Collider col)
    {
        DBC_Attribute_PetSkill byId = DBC_Attribute_PetSkill.GetById(base.iSkillID);
        if (byId != null)
        {
            ActorPart component = col.gameObject.GetComponent<ActorPart>();
            if (null != component)
            {
                // Enemy parts pass damage to their parent GameActor, with the part's head flag
                // selecting head-hit handling.
                GameActor actor2 = component.parentObject.GetComponent<GameActor>();
                if (null != actor2)
                {
                    actor2.OnDamage(byId.Dmg, base.transform.position, component.bHead);
                    GameParticleManager.Instance.Spawn(byId.Skill_Hit_Effect, base.transform.position);
                }
            }
            // Checked separately, so a collider carrying both part components takes damage through
            // both paths.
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
        // Runs even when the skill record is missing.
        base.collider.enabled = false;
        base.Invoke("ColliderOn", 0.3f);
    }

    public override void OnDespawn()
    {
        if (this.bTarget)
        {
            this.bTarget = false;
            base.collider.enabled = false;
            GameParticleManager.Instance.Despawn(base.gameObject);
        }
    }

    public override void DoInit(GameObject target, Vector3 pick_pos)
    {
        this.bTarget = true;

        base.collider.enabled = true;

        this._SourcePos = base.transform.position;
        // The launch direction is whatever the object faces when DoInit runs, so position and
        // rotation must be set before Init.
        this._MoveDirection = base.transform.forward;
    }
}
