/// <summary>
/// Flies a projectile straight along the direction the effect faced at DoInit and ends it on its
/// first trigger contact. FixedUpdate moves it at Speed per second and despawns it once it is more
/// than 3 units behind the player in z. OnTriggerEnter damages a player or a fence, then despawns
/// for any collider. m_bEffectEnd stops a second contact before the despawn from hitting again, and
/// the bTarget check in OnDespawn turns repeated despawn calls into no-ops.
/// </summary>
public class EffectGhostDirAttack : EffectBase
{
    private UnityEngine.Vector3 m_v3AttackDir;
    public EffectGhostDirAttack()
    {
    }
    void Start()
    {

    }

    private void FixedUpdate()
    {
        if (false == bTarget)
            return;
        UnityEngine.Vector3 new_pos = m_v3AttackDir * Speed * UnityEngine.Time.deltaTime;
        transform.position += new_pos;
        //experience discard distance
        PlayerActor mainplayer = Global.GetPlayerActor();
        if (null != mainplayer )
        {
            // For a player at z 10, the projectile is discarded once its z drops below 7.
            if (transform.position.z < mainplayer.transform.position.z - 3)
            {
                OnDespawn();
                return;
            }
        }
    }
    public override void DoInit(UnityEngine.GameObject target, UnityEngine.Vector3 pick_pos)
    {
        bTarget = true;
        base.collider.enabled = true;
        // The direction is captured once, so later rotation of the object does not steer it.
        m_v3AttackDir = transform.forward;
        m_bEffectEnd = false;
    }
    public override void OnTriggerEnter(UnityEngine.Collider other)
    {
        if (m_bEffectEnd)
            return;
        PlayerActor player = other.gameObject.GetComponent<PlayerActor>();
        FenceActor fence = other.GetComponent<FenceActor>();
        if (null != player)
        {
            // Regular actors deal ShotDamage plus any CCInfo.BonusDamage; a boss deals its Dmg
            // times the skill's Dmg and casts a non-zero Debuff_Skill on the player.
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
        }
        else if (null != fence)
        {
            fence.Damage(gameObject);
            m_bEffectEnd = true;
        }
        // Reached for every contact, so colliders that are neither player nor fence also end the
        // projectile.
        OnDespawn();
    }
    public override void OnDespawn()
    {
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
