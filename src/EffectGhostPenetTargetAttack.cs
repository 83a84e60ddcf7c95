/// <summary>
/// Fires a piercing projectile at a point 0.5 units above the given target and lets it pass through
/// the player. DoInit aims once from the spawn point and derives Speed from Travel_Time only when
/// Speed is zero. FixedUpdate moves the projectile along that fixed direction and despawns it once
/// its world z drops below -20. On touching the player it applies the attacker's damage and turns
/// its collider off, but it keeps flying until it reaches the z limit.
/// </summary>
public class EffectGhostPenetTargetAttack : EffectBase
{
    private UnityEngine.Vector3 m_v3AttackVec;
    public EffectGhostPenetTargetAttack()
    {
    }
    void Start()
    {

    }

    private void FixedUpdate()
    {
        if (false == bTarget)
            return;
        UnityEngine.Vector3 new_pos = m_v3AttackVec * Speed * UnityEngine.Time.deltaTime;
        transform.position += new_pos;
        //experience discard distance
        if (transform.position.z < -20)
        {
            OnDespawn();
            return;
        }
    }
    public override void DoInit(UnityEngine.GameObject target, UnityEngine.Vector3 pick_pos)
    {
        // The aim uses the target argument; TargetCharacter is read only for damage.
        UnityEngine.Vector3 target_pos = target.transform.position;
        target_pos.y += 0.5f;
        m_vDestination = target_pos;

        if (Speed == 0f)
            Speed = (m_vDestination - base.transform.position).magnitude / Travel_Time;

        // The direction is fixed here, so the projectile does not home in and continues past the
        // destination.
        m_v3AttackVec = (m_vDestination - base.transform.position).normalized;

        if (null != base.collider)
            base.collider.enabled = true;
        bTarget = true;
    }
    public override void OnTriggerEnter(UnityEngine.Collider other)
    {
        PlayerActor player = other.gameObject.GetComponent<PlayerActor>();
        if (null == player)
            return;
        // Regular actors deal ShotDamage plus any CCInfo.BonusDamage; a boss deals its Dmg times
        // the skill's Dmg and casts a non-zero Debuff_Skill.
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
        if (null != base.collider)
            base.collider.enabled = false;

    }
    public override void OnDespawn()
    {
        // The guard makes a second despawn call do nothing.
        if (false == bTarget)
            return;
        bTarget = false;
        if (null != base.collider)
            base.collider.enabled = false;
        GameParticleManager.Instance.Despawn(base.gameObject);
    }
    public override void Init(UnityEngine.GameObject target, UnityEngine.Vector3 pick_pos)
    {
        DoInit(target, pick_pos);
    }
    public override void Despawn()
    {
        OnDespawn();
    }
}
