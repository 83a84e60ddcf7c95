/*
 * Runs a player gun skill effect. Setup keeps a sound playing, spawns a particle at the right-gun
 * bone of the target character, and turns trigger contacts with actor parts into skill hits.
 * DoInit runs the base setup first and then starts the sound named in the skill's record.
 * OnDespawn stops that sound and returns it. After every hit the collider is switched off and
 * switched back on by a delayed Invoke, so contacts are handled at most once per mCoolTime
 * seconds.
 */
using UnityEngine;

public class EffectBusterGaugeAttack : EffectBase
{
    /// <summary>
    /// Seconds the collider stays disabled after a hit; with 0.1 a second hit cannot register
    /// sooner than a tenth of a second later.
    /// </summary>
    public float mCoolTime = 0.1f;
    protected GameObject mLocusStart;
    protected GameObject mParticleObj;
    private GameObject mShotSE;

    private void Start()
    {
    }

    private void Update()
    {
    }

    public override void Despawn()
    {
        this.OnDespawn();
    }

    public override void OnDespawn()
    {
        base.OnDespawn();
        if (null != mShotSE)
        {
            mShotSE.audio.Stop();
            GameSoundManager.Instance.Despawn(mShotSE.transform);
            // Cleared so a repeated OnDespawn does not stop or return the same sound object twice.
            mShotSE = null;
        }
    }

    private void DoEnableCollider()
    {
        base.collider.enabled = true;
    }

    private void DoHit(GameObject victim, Vector3 pos)
    {
        // The damage itself is left to the player's skill system, which gets this effect's skill
        // id, the contact point and the owning actor.
        Global.GetPlayerActor().GetSkill().OnSkill(base.iSkillID, pos, victim);
    }

    public override void Init(GameObject target, Vector3 pick_pos)
    {
        this.DoInit(target, pick_pos);
    }

    public override void DoInit(GameObject target, Vector3 pick_pos)
    {
        base.DoInit(target, pick_pos);
        DBC_Attribute_Skill byId = DBC_Attribute_Skill.GetById(base.iSkillID);
        // The returned sound object is kept so OnDespawn can stop it and hand it back to the sound
        // manager.
        mShotSE = GameSoundManager.Instance.PlaySFX(byId.Shot_Sound, true);
    }

    public override void DoStartEffect(string effect)
    {
        // If the bone is missing, no particle is created and mParticleObj keeps whatever it held
        // before.
        this.mLocusStart = Global.FindChildObject(base.TargetCharacter, "Bone_Gun_R_Shot");
        if (null != this.mLocusStart)
        {
            this.mParticleObj = GameClassParticleManager.Instance.CreateEffect(effect, this.mLocusStart.transform.position, new Vector3(0f, 0f, 0f));
        }
    }

    public override void OnStartEffect(string effect)
    {
        this.DoStartEffect(effect);
    }

    public override void OnTriggerEnter(Collider col)
    {
        GameObject victim = null;
        ActorPart component = col.gameObject.GetComponent<ActorPart>();
        if (null != component)
        {
            // The victim is the part's parent object, so the skill sees the whole actor rather
            // than the collider it touched.
            victim = component.parentObject;
        }
        else
        {
            return;
        }
        this.DoHit(victim, col.transform.position);
        base.collider.enabled = false;
        // Invoke finds the method by its name string, so renaming EnableCollider would leave the
        // collider off for good.
        base.Invoke("EnableCollider", this.mCoolTime);
    }

    private void EnableCollider()
    {
        this.DoEnableCollider();
    }

    private void OnSkill(GameObject victim, Vector3 pos)
    {
        this.DoHit(victim, pos);
    }
}
