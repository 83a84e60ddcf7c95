/// <summary>
/// Lingers as a poison cloud at a fixed spot and hurts the player who stands within DisParm_Range
/// of it in x or crosses its x, with a cooldown between hits. DoInit starts the lifetime clock,
/// arms the cloud at once and records the player's x as the reference side. FixedUpdate despawns
/// the cloud after ExistTime and stops testing after DamageTime. Before that, it either tests for a
/// hit or, while disarmed, counts DisParm_Delay and then re-arms with a fresh reference.
/// ApplyDamage disarms and resets that count.
/// </summary>
public class EffectGhostPoisonSmoke : EffectBase
{
    /// <summary>
    /// Seconds since DoInit, compared with ExistTime and DamageTime.
    /// </summary>
    private float m_fDelayTime;

    public float ExistTime = 3f;

    /// <summary>
    /// With the defaults, damage can land only in the first 2.5 s of a 3 s cloud.
    /// </summary>
    public float DamageTime = 2.5f;

    public float DisParm_Delay = 0.5f;

    public float DisParm_Range = 1f;

    private bool m_bDisParm = false;

    private float m_fDisParmTime;

    /// <summary>
    /// Player x recorded when the cloud was last armed. It is not refreshed while armed, so a
    /// crossing is measured against this side.
    /// </summary>
    private float m_lAttackPosX;

    public EffectGhostPoisonSmoke()
    {
    }
    void Start()
    {

    }

    private void FixedUpdate()
    {
        if (false == bTarget)
            return;
        m_fDelayTime += UnityEngine.Time.deltaTime;
        if (m_fDelayTime >= ExistTime)
        {
            OnDespawn();
        }
        else
        {
            if (m_fDelayTime >= DamageTime)
                return;


            PlayerActor player = Global.GetPlayerActor();

            if (null == player)
                return;

            if (m_bDisParm)
            {
                float distance = UnityEngine.Mathf.Abs(transform.position.x - player.transform.position.x);
                // With DisParm_Range 1, a cloud at x 3 hits a player at x 3.5 (distance 0.5).
                if (distance <= DisParm_Range)
                {
                    //attack
                    ApplyDamage();
                }
                else
                {
                    float cur = player.transform.position.x;
                    // A player more than 2 units ahead in z is skipped for the crossing test,
                    // though the range test above does not check z.
                    if (player.transform.position.z - transform.position.z > 2f)
                        return;
                    // If the recorded x equals the cloud's x, neither branch applies, and only the
                    // range test can hit.
                    if (m_lAttackPosX > transform.position.x)
                    {
                        if (cur < transform.position.x)
                        {
                            ApplyDamage();
                        }
                    }
                    else if (m_lAttackPosX < transform.position.x)
                    {
                        if (cur > transform.position.x)
                        {
                            ApplyDamage();
                        }
                    }
                }
            }
            else
            {
                // The cooldown counts smoothDeltaTime, so hits are spaced by about DisParm_Delay
                // (0.5 s by default).
                m_fDisParmTime += UnityEngine.Time.smoothDeltaTime;
                if (m_fDisParmTime >= DisParm_Delay)
                {
                    m_bDisParm = true;
                    m_lAttackPosX = player.transform.position.x;
                }
            }
        }
    }
    public override void DoInit(UnityEngine.GameObject target, UnityEngine.Vector3 pick_pos)
    {
        bTarget = true;
        m_fDelayTime = 0f;
        // Armed from the start, so the first hit needs no delay, unlike the hits after a cooldown.
        m_bDisParm = true;
        PlayerActor player = Global.GetPlayerActor();
        // Without a player, the reference x and the sound are skipped, but the cloud still lives
        // out its time.
        if (null == player)
            return;
        m_lAttackPosX = player.transform.position.x;
        GameSoundManager.Instance.PlaySFX("GhostAttack_Zombie", false);
    }
    private void ApplyDamage()
    {
        PlayerActor player = Global.GetPlayerActor();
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
        m_bDisParm = false;
        m_fDisParmTime = 0;
    }
    public override void OnDespawn()
    {
        bTarget = false;
        GameParticleManager.Instance.Despawn(base.gameObject);
    }
    public override void Init(UnityEngine.GameObject target, UnityEngine.Vector3 pick_pos)
    {
        DoInit(target, pick_pos);
    }
    private void OnDamage()
    {
        ApplyDamage();
    }
    public override void Despawn()
    {
        OnDespawn();
    }
}
