/*
 * Falling fireball that moves straight down at Speed on each physics step. When it passes the
 * player's height, it applies area damage based on horizontal distance and despawns, and it also
 * despawns on reaching y -5. Damage is the boss's damage scaled by the skill's multiplier, and
 * none is dealt while the boss is dying or has disappeared.
 */
using UnityEngine;

public class EffectBossDevilFire : EffectBase {

    Vector3 dir = new Vector3(0, -1, 0);
	// Use this for initialization
	void Start () {
        
	}

    void FixedUpdate() {
        if (!bTarget) return;

        Vector3 mDir = Speed * Time.deltaTime * dir;

        Vector3 destination = transform.position + mDir;

        PlayerActor player = Global.GetPlayerActor();
        // The crossing is tested between this step's start and end positions, so a fast fall
        // cannot skip past the player's height.
        if (transform.position.y > player.transform.position.y)
        {
            if (destination.y < player.transform.position.y)
            {
                OnDamage();
            }
        }

        transform.position = destination;

        // 임의 위치 닿으면 종료
        if (destination.y <= -5f)
        {
            OnDespawn();
        }
    }

    public override void Init(GameObject target, Vector3 pick_pos)
    {
        m_vDestination = pick_pos;

        if (Speed == 0f)
        {
            // Speed is derived only when it is unset; otherwise the inspector value is kept.
            Speed = (pick_pos - transform.position).magnitude / Travel_Time;
        }

        bTarget = true;
    }

    void OnDamage()
    {
        DBC_Attribute_BossSkill mBossSkill = DBC_Attribute_BossSkill.GetById(iSkillID);
        if (null == mBossSkill)
        {
            OnDespawn();
            return;
        }

        // If the target has no BossActor, Lucifer is null, and the damage line below is skipped
        // even when the player is in range.
        BossActor Lucifer = TargetCharacter.GetComponent<BossActor>();
        if (null != Lucifer)
        {
            if(Lucifer.GetCurrentState() == eState.DIE || Lucifer.GetCurrentState() == eState.DISAPPEAR)
            {
                OnDespawn();
                return;
            }

        }

        PlayerActor player = Global.GetPlayerActor();
        // Only the x distance counts: with Dmg_Radius 1.5, a player 1.2 to the side is hit
        // whatever the vertical gap.
        float fDist = Mathf.Abs(transform.position.x - player.transform.position.x);
        // 데미지 적용 반경 보다 작을 때 데미지 줌 
        if (null != Lucifer && fDist <= mBossSkill.Dmg_Radius)
        {
            player.OnDamage(Lucifer.Attribute_Boss.Dmg * mBossSkill.Dmg);
        }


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
