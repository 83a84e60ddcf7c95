/// <summary>
/// Sweeps a hit point 1.5 units along x, from the attacking character toward the player's side,
/// over the character's AttackContime. The effect and the character turn with it, and the player is
/// damaged when near or crossing that point. DoInit parents the effect to "Shot_Dummy" or else to
/// the character, aligns the start with the player's z, sets the destination and derives Speed.
/// FixedUpdate advances the point by elapsed time. Once armed, it damages a player within
/// DisParm_Range in x or one who crossed the point between steps; ApplyDamage then disarms and
/// restarts the timer.
/// </summary>
public class EffectGhostAttachToTarget : EffectBase
{
    private UnityEngine.Vector3 m_v3StartPos;

    private UnityEngine.Vector3 m_v3AttackPos;

    /// <summary>
    /// Seconds elapsed since DoInit; multiplied by Speed it gives the distance travelled.
    /// </summary>
    private float m_fDistance;

    private float m_fPlayerLastPosX;

    private bool m_bDisParm;

    private float m_fDisParmTime;

    public float StopDelay = 0.5f;

    public float DisParm_Range = 0.2f;
    public EffectGhostAttachToTarget()
    {
    }
    void Start()
    {
        
    }

    private void FixedUpdate()
    {
        if (false == bTarget)
            return;
        this.m_fDistance += UnityEngine.Time.deltaTime;
        float v_fMaxDist = UnityEngine.Vector3.Distance(this.m_v3StartPos, m_vDestination);
        // Speed is distance divided by fly time, so the fraction reduces to elapsed time over fly
        // time: with AttackContime 500 (0.5 s), Speed is 3, and after 0.25 s the point is 0.75
        // units from the start. Lerp holds it at the destination after that.
        UnityEngine.Vector3 new_pos = UnityEngine.Vector3.Lerp(this.m_v3StartPos, m_vDestination, this.m_fDistance * Speed / v_fMaxDist);
        // The effect's own position is not moved here, so this direction points from the hit point
        // back toward the anchor.
        UnityEngine.Vector3 target_dir = transform.position - new_pos;
        if (UnityEngine.Mathf.Abs(UnityEngine.Vector3.Distance(this.m_v3StartPos, new_pos)) <= 1.5f)
        {
            UnityEngine.Quaternion angle = UnityEngine.Quaternion.identity;
            angle.SetLookRotation(target_dir);
            // The effect is pitched 90° with that yaw, and the character gets the yaw turned 180°
            // so it faces along the sweep.
            angle.eulerAngles = new UnityEngine.Vector3(90f, angle.eulerAngles.y, 0f);
            transform.rotation = angle;
            angle.eulerAngles = new UnityEngine.Vector3(0f, angle.eulerAngles.y + 180f, 0f);
            TargetCharacter.transform.rotation = angle;
        }
        // Only this stored point is tested against the player, while the effect itself stays on
        // the anchor.
        this.m_v3AttackPos = new_pos;
        PlayerActor player = Global.GetPlayerActor();
        if (null == player)
            return;
        // Until StopDelay has passed, the player's x is only recorded each step; hits begin after
        // arming.
        if (false == m_bDisParm)
        {
            m_fDisParmTime += UnityEngine.Time.deltaTime;
            m_fPlayerLastPosX = player.transform.position.x;
            if (m_fDisParmTime >= StopDelay)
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
            // A change of side relative to the hit point between steps counts as a hit, even when
            // both samples lie outside DisParm_Range.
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
        UnityEngine.Quaternion ang = UnityEngine.Quaternion.identity;
        ang.eulerAngles = new UnityEngine.Vector3(90f, 0f, 0f);
        transform.rotation = ang;
        if (null != base.collider)
            base.collider.enabled = true;

        UnityEngine.GameObject dummy = Global.FindChild(TargetCharacter, "Shot_Dummy");
        if (null != dummy)
        {
            transform.position = dummy.transform.position;
            transform.parent = dummy.transform;
        }
        else
            transform.parent = TargetCharacter.transform;
        PlayerActor mainplayer = Global.GetPlayerActor();
        if (null == mainplayer)
        {
            OnDespawn();
            return;
        }
        m_fPlayerLastPosX = mainplayer.transform.position.x;
        this.m_v3StartPos = transform.position;
        // Taking the player's z keeps the sweep in the player's plane; the hit test itself
        // compares x only.
        this.m_v3StartPos.z = mainplayer.transform.position.z;
        GameActor actor = TargetCharacter.GetComponent<GameActor>();
        UnityEngine.Vector3 target_pos = this.m_v3StartPos;
        // The sweep goes +1.5 in x when the player is to the right and -1.5 otherwise, which
        // includes equal x values.
        if (mainplayer.transform.position.x > this.m_v3StartPos.x)
        {
            target_pos.x = this.m_v3StartPos.x + 1.5f;
        }
        else
        {
            target_pos.x = this.m_v3StartPos.x - 1.5f;
        }
        m_vDestination = target_pos;
        // AttackContime is divided by 1000, so it is read as milliseconds.
        float fly_time = actor.GetNPCData().AttackContime / 1000f;
        Speed = UnityEngine.Vector3.Distance(m_v3StartPos, target_pos) / fly_time;
        this.m_fDistance = 0f;
        m_bDisParm = false;
        // The first arming takes 0.3 s; after a hit, ApplyDamage restarts the timer from 0, so
        // later arming takes the full StopDelay.
        m_fDisParmTime = StopDelay - 0.3f;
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
                if(skill.Debuff_Skill != 0)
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
