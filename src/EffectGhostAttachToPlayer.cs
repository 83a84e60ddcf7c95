/*
 * Keeps an attack anchored on the attacking character while its aim point slides along x toward
 * the player, and damages the player when they are near that point or cross it. DoInit parents the
 * effect to the character's "Shot_Dummy" or else to the character, and picks an aim point 1.5 to
 * 2.5 units to one side of the player at random. It also primes the arming timer. FixedUpdate
 * moves the aim point toward the player's x at Speed per second, turns the character to face it,
 * and once armed calls ApplyDamage. ApplyDamage disarms and restarts the timer, so hits are spaced
 * by DisParm_Delay.
 */
using System;
public class EffectGhostAttachToPlayer : EffectBase
{
    private UnityEngine.Vector3 m_v3TargetPos;

    private UnityEngine.Vector3 m_v3AttackPos;

    /// <summary>
    /// Player x from the previous physics step, used to detect a crossing of the aim point between
    /// steps.
    /// </summary>
    private float m_fPlayerLastPosX;

    /// <summary>
    /// True while hits can land; each ApplyDamage clears it.
    /// </summary>
    private bool m_bDisParm;

    private float m_fDisParmTime;

    public float DisParm_Delay = 0.5f;

    /// <summary>
    /// Half-width in x of the hit zone around the aim point: with 0.2, a player at x 1.0 and an aim
    /// point at 1.15 (distance 0.15) is hit.
    /// </summary>
    public float DisParm_Range = 0.2f;
    public EffectGhostAttachToPlayer()
    {
    }
    void Start()
    {

    }

    private void FixedUpdate()
    {
        if (false == bTarget)
            return;
        PlayerActor player = Global.GetPlayerActor();
        if (null == player)
            return;
        UnityEngine.Vector3 new_pos = m_v3TargetPos;
        if (player.transform.position.x > m_v3TargetPos.x)
        {
            // The aim point moves at most Speed·deltaTime per step and stays put when the x values
            // are equal.
            new_pos.x += UnityEngine.Time.deltaTime * Speed;
        }
        else if (player.transform.position.x < m_v3TargetPos.x)
        {
            new_pos.x -= UnityEngine.Time.deltaTime * Speed;
        }
        m_v3TargetPos = new_pos;
        UnityEngine.Vector3 target_dir = new_pos - transform.position;
        TargetCharacter.transform.rotation = UnityEngine.Quaternion.LookRotation(target_dir);
        m_v3AttackPos = new_pos;
        if (false == m_bDisParm)
        {
            // While disarmed, the last-x reference is refreshed every step, so a crossing is
            // judged only from positions seen after arming.
            m_fDisParmTime += UnityEngine.Time.smoothDeltaTime;
            m_fPlayerLastPosX = player.transform.position.x;
            if (m_fDisParmTime >= DisParm_Delay)
            {
                m_bDisParm = true;
            }
            return;
        }
        float distance = UnityEngine.Mathf.Abs(player.transform.position.x - m_v3AttackPos.x);
        if (distance <= DisParm_Range)
        {
            ApplyDamage();
        }
        else
        {
            float cur_pos_x = player.transform.position.x;
            // A move from one side of the aim point to the other within one step counts as a hit,
            // even if neither sample was within DisParm_Range.
            if (m_fPlayerLastPosX > m_v3AttackPos.x && cur_pos_x < m_v3AttackPos.x)
            {
                UnityEngine.Debug.Log("Cross EffectGhostAttachToPlayer");
                ApplyDamage();
            }
            else if (m_fPlayerLastPosX < m_v3AttackPos.x && cur_pos_x > m_v3AttackPos.x)
            {
                UnityEngine.Debug.Log("Cross EffectGhostAttachToPlayer");
                ApplyDamage();
            }
            else
                m_fPlayerLastPosX = player.transform.position.x;
        }
    }
    public override void DoInit(UnityEngine.GameObject target, UnityEngine.Vector3 pick_pos)
    {
        bTarget = true;
        if (null != base.collider)
            base.collider.enabled = true;
        PlayerActor mainplayer = Global.GetPlayerActor();
        if (null == mainplayer)
        {
            OnDespawn();
            return;
        }
        UnityEngine.GameObject dummy = Global.FindChild(TargetCharacter, "Shot_Dummy");
        if (null != dummy)
        {
            transform.position = dummy.transform.position;
            transform.parent = dummy.transform;
        }
        else
            transform.parent = TargetCharacter.transform;
        // An even random draw chooses a point to the right (cross < 50) or to the left of the
        // player.
        int cross = UnityEngine.Random.Range(0,100);
        UnityEngine.Vector3 target_pos = mainplayer.transform.position;
        if (cross < 50)
        {
            target_pos.x = UnityEngine.Random.Range(target_pos.x + 1.5f, target_pos.x + 2.5f);
        }
        else
        {
            target_pos.x = UnityEngine.Random.Range(target_pos.x - 1.5f, target_pos.x - 2.5f);
        }
        UnityEngine.Vector3 target_dir = target_pos - transform.position;
        TargetCharacter.transform.rotation = UnityEngine.Quaternion.LookRotation(target_dir);
        m_fPlayerLastPosX = mainplayer.transform.position.x;
        m_v3TargetPos = target_pos;
        m_bDisParm = false;
        // Starting 0.3 s short of DisParm_Delay makes the first arming take 0.3 s: with 0.5, the
        // timer starts at 0.2. After a hit, ApplyDamage resets it to 0, so later arming takes the
        // full delay.
        m_fDisParmTime = DisParm_Delay - 0.3f;
    }
    private void ApplyDamage()
    {
        PlayerActor player = Global.GetPlayerActor();
        if (null == player)
            return;
        // Regular actors deal ShotDamage plus any CCInfo.BonusDamage; a boss deals its Dmg times
        // the skill's Dmg and casts a non-zero Debuff_Skill on the player.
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
        m_fDisParmTime = 0f;
    }
    public override void OnDespawn()
    {
        bTarget = false;
        if (null != base.collider)
            base.collider.enabled = false;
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
