/*
 * Warning marker for the devil fire: after Init(time), it slides along x toward the player at
 * Speed until the countdown ends. It then spawns the skill's fire effect at its position, damages
 * the player if they are within Dmg_Radius on x, and despawns. If the owning boss dies or
 * disappears first, it despawns without any effect.
 */
using UnityEngine;

public class EffectBossDevilFireReady : EffectBase {

    private float fArriveTime;
	// Use this for initialization
	void Start () {
	
	}

    void FixedUpdate() {
        if (!bTarget) return;

        BossActor Lucifer = TargetCharacter.GetComponent<BossActor>();
        if (null != Lucifer)
        {
            if (Lucifer.GetCurrentState() == eState.DIE || Lucifer.GetCurrentState() == eState.DISAPPEAR)
            {
                OnDespawn();
                return;
            }                
        }

        fArriveTime -= Time.deltaTime;
        if (fArriveTime <= 0f)
        {
            OnArrive();
            return;
        }

        PlayerActor player = Global.GetPlayerActor();
        Vector3 dir = Vector3.zero;
        // Only the sign of the x gap is used, so the marker moves at a constant Speed and holds
        // still when the two x values are equal.
        if (player.transform.position.x > transform.position.x)
        {
            dir.x = 1;
        }
        else if (player.transform.position.x < transform.position.x)
        {
            dir.x = -1;
        }
        
        Vector3 mDir = Speed * dir * Time.deltaTime;

        transform.position += mDir;
    }

    /// <summary>
    /// Sets the countdown and activates the update loop; the base Init is not used here, so Speed
    /// keeps whatever value it already has.
    /// </summary>
    public void Init(float time)
    {
        fArriveTime = time;
        bTarget = true;
    }

    protected override void OnArrive()
    {
        Debug.Log("DevilFire OnArrive");

        BossActor Luficer = TargetCharacter.GetComponent<BossActor>();
        if (null != Luficer)
        {
            if( Luficer.GetCurrentState() == eState.DIE || Luficer.GetCurrentState() == eState.DISAPPEAR)
            {
                OnDespawn();
                return;
            }
            DBC_Attribute_BossSkill mBossSkill = DBC_Attribute_BossSkill.GetById(iSkillID);

            GameParticleManager.Instance.Spawn(mBossSkill.Skill_Fire_Effect, transform.position);
            PlayerActor player = Global.GetPlayerActor();

            float fDist = Mathf.Abs(transform.position.x - player.transform.position.x);

            if (fDist <= mBossSkill.Dmg_Radius)
            {
                player.OnDamage(Luficer.Attribute_Boss.Dmg * mBossSkill.Dmg);
            }


        }

        // This line is reached whether or not the boss component exists, so the marker always
        // returns to the pool after arriving.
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
    // Despawns the effect after the given seconds.
    public void SetAutoDestroy(float time)
    {
        // Uses Unity's string-based Invoke, so renaming Despawn would break this call without a
        // compile error.
        Invoke("Despawn", time);
    }
}
