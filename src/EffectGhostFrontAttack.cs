/// <summary>
/// Fires a projectile from its spawn point toward the attacker's x at the player's depth and
/// height; it hits the player once and then flies on until well past them. DoInit fixes the
/// destination, derives Speed from Travel_Time only when Speed is zero, and stores the unit
/// direction. FixedUpdate moves along that direction and despawns the projectile once it is more
/// than 5 units behind the player in z. A player hit applies damage and disables the collider
/// without despawning, and a fence contact damages the fence without ending the flight.
/// </summary>
public class EffectGhostFrontAttack : EffectBase
{
    private UnityEngine.Vector3 m_v3AttackVec;

    public EffectGhostFrontAttack()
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
        if (transform.position.z < Global.GetPlayerActor().transform.position.z - 5)
        {
            OnDespawn();
        }
    }
    public override void DoInit(UnityEngine.GameObject target, UnityEngine.Vector3 pick_pos)
    {
        // Only x comes from the attacker; y is the player's height plus 0.5 and z is the player's
        // z.
        UnityEngine.Vector3 target_pos = this.TargetCharacter.transform.position;
        target_pos.y = Global.GetPlayerActor().transform.position.y + 0.5f;
        target_pos.z = Global.GetPlayerActor().transform.position.z;
        m_vDestination = target_pos;

        if (Speed == 0f)
            Speed = (m_vDestination - base.transform.position).magnitude / Travel_Time;

        // The direction is normalized, so the travel rate depends only on Speed; e.g. a distance
        // of 8 with Travel_Time 2 gives Speed 4.
        m_v3AttackVec = (m_vDestination - base.transform.position).normalized;
        if (null != base.collider)
            base.collider.enabled = true;
        m_bEffectEnd = false;
        bTarget = true;
    }
    public override void OnTriggerEnter(UnityEngine.Collider other)
    {
        // m_bEffectEnd, together with the disabled collider, keeps one projectile from damaging
        // the player twice.
        if (m_bEffectEnd)
            return;
        PlayerActor player = other.gameObject.GetComponent<PlayerActor>();
        FenceActor fence = other.GetComponent<FenceActor>();
        if (null != player)
        {
            // Regular actors deal ShotDamage plus any CCInfo.BonusDamage; a boss deals its Dmg
            // times the skill's Dmg and casts a non-zero Debuff_Skill.
            GameActor actor = TargetCharacter.GetComponent<GameActor>();
            if (null != actor)
            {
                float dmbase = actor.GetNPCData().ShotDamage;
                if (null != actor.CCInfo)
                    dmbase += actor.CCInfo.BonusDamage;
                player.OnDamage(dmbase);
                m_bEffectEnd = true;
            }
            BossActor boss = TargetCharacter.GetComponent<BossActor>();
            if (null != boss)
            {
                DBC_Attribute_BossSkill skill = DBC_Attribute_BossSkill.GetById(iSkillID);
                if (null != skill)
                {
                    float dmg_value = boss.Attribute_Boss.Dmg * skill.Dmg;
                    player.OnDamage(dmg_value);
                    m_bEffectEnd = true;
                    if (skill.Debuff_Skill != 0)
                        player.GetSkill().OnSkill( skill.Debuff_Skill, UnityEngine.Vector3.zero, null);
                }
            }
            if (null != base.collider)
                base.collider.enabled = false;
        }
        else if (null != fence)
        {
            fence.Damage(gameObject);
            m_bEffectEnd = false;
        }
    }
    public override void OnDespawn()
    {
        // The guard makes a second despawn call do nothing.
        if (false == bTarget)
            return;
        bTarget = false;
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
    // Set once the attack has hit; the effect then only waits to be despawned.
    private bool m_bEffectEnd = false;
}
