/// <summary>
/// Keeps a damage area attached to the attacking character and hurts the player on contact, with a
/// short lockout between hits. DoInit disables its own collider and every ChildCollider child,
/// points them at this effect, and parents the object to the character's "Shot_Dummy" child or else
/// to the character. It then schedules OnColliderEnble after 0.2 s. Each player hit applies damage,
/// turns off only this object's own collider, and schedules the same re-enable after
/// m_fColliderEnableTime. OnDespawn cancels any pending re-enable before it turns the colliders off
/// and returns the object to the pool.
/// </summary>
public class EffectGhostAttachFront : EffectBase
{
    /// <summary>
    /// Seconds between a hit and the collider coming back on, so a player standing inside is hurt
    /// at most once per interval.
    /// </summary>
    public float m_fColliderEnableTime = 0.3f;

    public EffectGhostAttachFront()
    {
    }
    void Start()
    {

    }

    private void Update()
    {

    }
    public override void DoInit(UnityEngine.GameObject target, UnityEngine.Vector3 pick_pos)
    {
        collider.enabled = false;
        ChildCollider[] childcolliders = GetComponentsInChildren<ChildCollider>();
        foreach (ChildCollider child in childcolliders)
        {
            child.Effect = this;
            // collider.enabled was just set false, so each child starts disabled too.
            child.EnableCollider(collider.enabled);
        }
        UnityEngine.GameObject dummy = Global.FindChild(TargetCharacter, "Shot_Dummy");
        if (null != dummy)
            transform.parent = dummy.transform;
        else
            transform.parent = TargetCharacter.transform;
        Invoke("OnColliderEnble", 0.2f);
    }
    public override void OnTriggerEnter(UnityEngine.Collider other)
    {
        PlayerActor player = other.gameObject.GetComponent<PlayerActor>();
        if (null == player)
            return;
        // The GameActor and BossActor checks are independent: a character with both components
        // deals both amounts.
        GameActor actor = TargetCharacter.GetComponent<GameActor>();
        if (null != actor)
        {
            float dmbase = actor.GetNPCData().ShotDamage;
            if (null != actor.CCInfo)
                dmbase += actor.CCInfo.BonusDamage;
            player.OnDamage(dmbase);
        }
        BossActor boss = TargetCharacter.GetComponent<BossActor>();
        if (null != boss)
        {
            DBC_Attribute_BossSkill skill = DBC_Attribute_BossSkill.GetById(iSkillID);
            if (null != skill)
            {
                float dmg_value = boss.Attribute_Boss.Dmg * skill.Dmg;
                player.OnDamage(dmg_value);
                if (skill.Debuff_Skill != 0)
                    player.GetSkill().OnSkill( skill.Debuff_Skill, UnityEngine.Vector3.zero, null);
            }
        }
        collider.enabled = false;
        Invoke("OnColliderEnble", m_fColliderEnableTime);

    }
    private void EnableColliders()
    {
        collider.enabled = true;
        ChildCollider[] childcolliders = GetComponentsInChildren<ChildCollider>();
        foreach (ChildCollider child in childcolliders)
            child.EnableCollider(collider.enabled);
    }
    public override void OnDespawn()
    {
        // Cancelling first stops a pending call from re-enabling colliders on an object already
        // handed back to the pool.
        if (IsInvoking("OnColliderEnble"))
        {
            CancelInvoke("OnColliderEnble");
        }
        collider.enabled = false;
        ChildCollider[] childcolliders = GetComponentsInChildren<ChildCollider>();
        foreach (ChildCollider child in childcolliders)
            child.EnableCollider(collider.enabled);
        GameParticleManager.Instance.Despawn(base.gameObject);
    }

    public override void Init(UnityEngine.GameObject target, UnityEngine.Vector3 pick_pos)
    {
        DoInit(target, pick_pos);
    }
    private void OnColliderEnble()
    {
        EnableColliders();
    }
    public override void Despawn()
    {
        OnDespawn();
    }
}
