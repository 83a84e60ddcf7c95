/*
 * Boss attack that moves in a straight line to the pick position at Speed, then damages the player
 * if their x is within the skill's Dmg_Radius, and despawns. Init also picks the sound: the
 * Lucifer attack sound for skills of type NORMAL_ATTACK_3, and otherwise the zombie attack sound,
 * which is also used when the skill row is missing.
 */
using UnityEngine;

public class EffectBossPositonAttack : EffectBase {

	// Use this for initialization
	void Start () {
	
	}

    void FixedUpdate()
    {
        if (!bTarget) return;

        Vector3 distanceToMove = m_vDestination - transform.position;

        Vector3 toMove = distanceToMove.normalized * Speed * Time.deltaTime;

        // Snapping when this step would reach or pass the target prevents overshooting: with 0.3
        // left and a 0.5 step, the effect lands exactly on the destination.
        if (toMove.magnitude >= distanceToMove.magnitude)
        {
            transform.position = m_vDestination;
            OnArrive();
        }
        else
        {
            transform.position += toMove;
        }
    }

    public override void Init(GameObject target, Vector3 pick_pos)
    {
        bTarget = true;

        m_vDestination = pick_pos;
        
        if (Speed == 0f)
        {
            // Derived only while Speed is zero: 6 units with Travel_Time 0.2 gives a Speed of 30.
            Speed = (m_vDestination - transform.position).magnitude / Travel_Time;
        }

        DBC_Attribute_BossSkill mBossSkill = DBC_Attribute_BossSkill.GetById(iSkillID);
        if(null != mBossSkill)
        {
            if (mBossSkill.Skill_Type != (int)MonsterAttackType.NORMAL_ATTACK_3)
            {
                GameSoundManager.Instance.PlaySFX("GhostAttack_Zombie");
            }
            else
            {
                GameSoundManager.Instance.PlaySFX("Boss_Lucifer_Attack3");
            }
        }
        else
        {
            GameSoundManager.Instance.PlaySFX("GhostAttack_Zombie");
        }
    }

    protected override void OnArrive()
    {
        PlayerActor player = null; 
        player = Global.GetPlayerActor();

        if (null != player)
        {
            BossActor Lucifer = TargetCharacter.GetComponent<BossActor>();
            if (null != Lucifer)
            {
                DBC_Attribute_BossSkill mBossSkill = DBC_Attribute_BossSkill.GetById(iSkillID);
                if (null != mBossSkill)
                {
                    float fDamage = mBossSkill.Dmg * Lucifer.Attribute_Boss.Dmg;

                    float fDist = Mathf.Abs(player.transform.position.x - transform.position.x);
                    // 데미지 적용 반경 보다 작을 때 데미지 줌 
                    if (fDist <= mBossSkill.Dmg_Radius)
                    {
                        player.OnDamage(fDamage);
                    }
                }

            }
            
        }

        // Despawns even when no player or boss is found, so the effect never stays parked at its
        // destination.
        OnDespawn();

    }

    public override void OnDespawn()
    {
        bTarget = false;
        GameParticleManager.Instance.Despawn(this.gameObject);
    }

    #region 함수 공유 - 이펙트 사용처가 여러곳일 경우 각 클래스 마다 코딩안하고 코드 수정 용이하게 하기 위한 함수

    public override void Despawn()
    {
        OnDespawn();
    }
    #endregion
}
