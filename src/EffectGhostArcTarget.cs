/*
 * Arcing shot used by ordinary monsters and bosses. Init fixes the start and end points and a
 * matching Speed or Travel_Time, and FixedUpdate moves the shot along a lerp lifted by a sine bump
 * until Travel_Time is reached. On entering a trigger, it damages the player or a fence and then
 * despawns. Player damage is the monster's shot damage plus any elite bonus, or the boss's damage
 * times the skill multiplier. OnDespawn acts only once per launch because it checks bTarget.
 */
using UnityEngine;

public class EffectGhostArcTarget : EffectBase {

    private Vector3 startPos;
    private float m_Current_time = 0f;
	// Use this for initialization
	void Start () {
	    
	
	}
	
	// Update is called once per frame
	void FixedUpdate () {
        if (!bTarget)
            return;

        m_Current_time += Time.deltaTime;
        Vector3 mpos;

        mpos = Vector3.Lerp(startPos, m_vDestination, m_Current_time / Travel_Time);
        // Vector3.up has only a y component, so x and z gain nothing; y rises by 2·sin(π·t), which
        // is 2 units at mid-flight and 0 at both ends.
        mpos.x += Vector3.up.x * (Mathf.Sin((Mathf.Clamp01((m_Current_time) / Travel_Time) * Mathf.PI)));
        mpos.y += (Vector3.up.y * (Mathf.Sin((Mathf.Clamp01((m_Current_time) / Travel_Time) * Mathf.PI)))) * 2f;
        mpos.z += Vector3.up.z * (Mathf.Sin((Mathf.Clamp01((m_Current_time) / Travel_Time) * Mathf.PI)));
        transform.position = mpos;

        // Snapping to the destination makes the shot end exactly there before it is despawned.
        if(m_Current_time >= Travel_Time)
        {
            transform.position = m_vDestination;
            OnDespawn();
        }
        
    }

    public override void Init(GameObject target, Vector3 pick_pos)
    {
        PlayerActor player = Global.GetPlayerActor();
        if (null == player)
        {
            OnDespawn();
            return;
        }

        // 충돌 체크 오브젝트 활성화
        if (null != collider) collider.enabled = true;

        startPos = transform.position;
        // A zero pick position means no point was picked, so the player's current position is used
        // instead.
        if (pick_pos == Vector3.zero) 
        {

                Vector3 horizonPos = player.transform.position;
                horizonPos.y = horizonPos.y + 0.3f;
                m_vDestination = horizonPos;
                m_vDestination = player.transform.position;            
        }
        else
        {
            m_vDestination = pick_pos;
        }

        if (Speed == 0f)
        {
            Speed = (m_vDestination - transform.position).magnitude / Travel_Time;
        }
       else
        {
            // When Speed is already set, the flight time follows from the distance: 3 units at
            // Speed 6 takes 0.5 seconds, so every launch keeps the same speed.
            Travel_Time = (m_vDestination - transform.position).magnitude / Speed;
        }
        

        m_Current_time = 0f;

        bHit = false;
        bTarget = true;
    }

    public override void OnTriggerEnter(Collider other)
    {
        if (bHit)
        {
            return;
        }

        PlayerActor player = other.GetComponent<PlayerActor>();
        FenceActor fence = other.GetComponent<FenceActor>();

        if (null != player)
        {
            // 적 플레이어(플레이어나 보스)
            GameActor enamy = TargetCharacter.GetComponent<GameActor>();

            // 일반 몹
            if (null != enamy)
            {
                float fDamage = enamy.GetNPCData().ShotDamage;
                if (null != enamy.m_DBC_Battle_Elite)
                {
                    fDamage += enamy.m_DBC_Battle_Elite.m_Monster_Dmg;
                }
                player.OnDamage(fDamage);
                bHit = true;
            }

            // 보스
            BossActor mActor = TargetCharacter.GetComponent<BossActor>();
            if (null != mActor)
            {
                DBC_Attribute_BossSkill mBossSkill = DBC_Attribute_BossSkill.GetById(iSkillID);

                if (null != mBossSkill)
                {
                    float fDamage = mActor.Attribute_Boss.Dmg * mBossSkill.Dmg;
                    player.OnDamage(fDamage);
                    bHit = true;

                    // 보스 캐릭터 디버프 적용
                    if (mBossSkill.Debuff_Skill != 0) player.GetSkill().OnSkill(mBossSkill.Debuff_Skill, Vector3.zero);
                }
            }

        }
        else if(null != fence)
        {
            fence.Damage(gameObject);
            bHit = true;
        }

        // Any trigger, including one that is neither the player nor a fence, ends the shot.
        OnDespawn();
        
    }

    public override void OnDespawn()
    {
        // Prevents a double despawn, since both the trigger and the flight timer call this method.
        if (!bTarget)
            return;

        bTarget = false;

        // 충돌 체크 오브젝트 비활성화
        if (null != collider) collider.enabled = false;

        GameParticleManager.Instance.Despawn(this.gameObject);
    }

    #region 함수 공유 - 이펙트 사용처가 여러곳일 경우 각 클래스 마다 코딩안하고 코드 수정 용이하게 하기 위한 함수

    public override void Despawn()
    {
        OnDespawn();
    }
    #endregion
}
