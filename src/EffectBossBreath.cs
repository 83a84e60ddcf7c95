/*
 * Boss breath effect that damages the player when the player's x crosses the effect's x, or when
 * the player enters its trigger. FixedUpdate stores the player's last x on each step and compares
 * which side it was on. After a hit, the collider is switched off for half a second, which also
 * pauses the crossing test, and OnDespawn cancels the pending re-enable.
 */
using UnityEngine;

public class EffectBossBreath : EffectBase {

    private float fTargetPosition;
    // Use this for initialization
    void Start () {
	
	}

    void FixedUpdate()
    {
        if (!bTarget)
            return;

        PlayerActor mPlayer = Global.GetPlayerActor();

        float fpx = mPlayer.transform.position.x;
        // While the collider is off, only the stored x is refreshed, so a crossing made during the
        // cooldown is not counted once it ends.
        if (!collider.enabled)
        {
            fTargetPosition = fpx;
            return;
        }

        // Example: with the effect at x 0, a last player x of 2 and a current x of -1, the player
        // has moved from right to left across it, so damage is applied.
        if (fTargetPosition > transform.position.x)
        {
            if (fpx < transform.position.x)
            {
                OnDamage();
            }
        }
        else if (fTargetPosition < transform.position.x)
        {
            if (fpx > transform.position.x)
            {
                OnDamage();
            }
        }

        fTargetPosition = fpx;
    }

    public override void Init(GameObject target, Vector3 pick_pos)
    {
        // Unlike the base Init, target and pick_pos are ignored, and the effect stays where it was
        // spawned.
        collider.enabled = true;
        bTarget = true;

        fTargetPosition = Global.GetPlayerActor().transform.position.x;
    }

    public override void OnTriggerEnter(Collider enterCollider)
    {
        // 타켓이 존재 할 때만 충돌 체크를 함.
        PlayerActor player = enterCollider.gameObject.GetComponent<PlayerActor>();
        if (null == player)
        {
            return;
        }

        OnDamage();

    }

    void OnDamage()
    {
        PlayerActor mPlayer = Global.GetPlayerActor();
        if (null == mPlayer)
        {
            return;
        }

        DBC_Attribute_BossSkill mBossSkill = DBC_Attribute_BossSkill.GetById(iSkillID);
        if (null == mBossSkill)
        {
            return;
        }

        BossActor fLucifer = TargetCharacter.GetComponent<BossActor>();
        if (null != fLucifer)
        {
            mPlayer.OnDamage(fLucifer.Attribute_Boss.Dmg * mBossSkill.Dmg);
        }

        if(mBossSkill.Debuff_Skill != 0) mPlayer.GetSkill().OnSkill(mBossSkill.Debuff_Skill, Vector3.zero);

        collider.enabled = false;
        // The half-second cooldown keeps a single pass from dealing damage on every physics step.
        Invoke("ColliderOn", 0.5f);
        
    }

    void ColliderOn()
    {
        collider.enabled = true;
    }

    public override void OnDespawn()
    {
        if (IsInvoking("ColliderOn")) CancelInvoke("ColliderOn");
        
        bTarget = false;
        collider.enabled = false;

        GameParticleManager.Instance.Despawn(this.gameObject);
    }

    #region 함수 공유 - 이펙트 사용처가 여러곳일 경우 각 클래스 마다 코딩안하고 코드 수정 용이하게 하기 위한 함수

    public override void Despawn()
    {
        OnDespawn();
    }
    #endregion
}
