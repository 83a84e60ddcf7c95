/*
 * Boss projectile with two phases. While End_Pos is set, it flies from its spawn point to the pick
 * position along a lerp with a sine-shaped lift. It then takes a direction toward the fixed player
 * spot under the main camera and rolls along it until it is more than 5 units behind the player on
 * z. Touching the player's trigger deals boss damage once and despawns the projectile.
 */
using UnityEngine;

public class EffectBossDrop : EffectBase {

    private Vector3 dir;
    private Vector3 Start_Pos;
    private Vector3 End_Pos;

    // 전체 시간
    private float fTime;

	// Use this for initialization

    void Update()
    {
        if (!bTarget)
            return;

        // A zero End_Pos marks the end of the arc phase, so a pick position of exactly zero skips
        // the arc entirely.
        if(End_Pos != Vector3.zero)
        {
            fTime += Time.smoothDeltaTime;
            if(fTime >= Travel_Time)
            {
                transform.position = End_Pos;

                // 플레이어가 있어야하는 고정된 위치
                // 화살 구르는 방향도 다시 구함.

                GameObject playerpos = Global.FindChildObject(Camera.main.gameObject, "PlayerStartPosition");

                Vector3 player_pos = Vector3.zero;
                player_pos.x = End_Pos.x;
                player_pos.y = playerpos.transform.position.y + 0.5f;
                player_pos.z = playerpos.transform.position.z;

                dir = (player_pos - transform.position).normalized;
                // z is forced to -1 after normalising, so the roll always heads toward negative z.
                dir.z = -1;


                End_Pos = Vector3.zero;
            }
            else
            {
                Vector3 mpos = Vector3.Lerp(Start_Pos, End_Pos, fTime / Travel_Time);
                // Vector3.up.x is 0, so only y rises: at the halfway point sin(0.5π)=1 lifts y by
                // 0.5, and the lift is 0 at both ends.
                mpos.x += Vector3.up.x * (Mathf.Sin((Mathf.Clamp01((fTime) / Travel_Time) * Mathf.PI)));
                mpos.y += (Vector3.up.y * (Mathf.Sin((Mathf.Clamp01((fTime) / Travel_Time) * Mathf.PI)))) * 0.5f;
                transform.position = mpos;
                
            }

        }
        else
        {
            Vector3 mDir = dir * Speed * Time.smoothDeltaTime;

            transform.position += mDir;

            PlayerActor player = Global.GetPlayerActor();
            float fCheck = player.transform.position.z - 5f;

            if (fCheck > transform.position.z)
            {
                OnDespawn();
            }
        }

    }
        

    public override void Init(GameObject target, Vector3 pick_pos)
    {
        End_Pos = pick_pos;
        Start_Pos = transform.position;

        if (null != collider) collider.enabled = transform;

        fTime = 0f;
        bTarget = true;
        bHit = false;

    }



    public void OnDespawn()
    {
        bTarget = false;

        if (null != collider) collider.enabled = false;

        GameParticleManager.Instance.Despawn(this.gameObject);
    }


    public override void OnTriggerEnter(Collider other)
    {
        if (null == other.gameObject)
            return;

        // bHit blocks repeat damage from a second trigger before the pool reclaims the object.
        if (bHit)
        {
            return;
        }
        
        // 플레이어만 충돌체크함
        PlayerActor mPlayer = other.gameObject.GetComponent<PlayerActor>();
        if (null != mPlayer)
        {
            BossActor mBoss = TargetCharacter.GetComponent<BossActor>();
            if (null != mBoss)
            {
                DBC_Attribute_BossSkill mSkillData = DBC_Attribute_BossSkill.GetById(iSkillID);
                if (null != mSkillData)
                {
                    float fDamage = mSkillData.Dmg * mBoss.Attribute_Boss.Dmg;
                    mPlayer.OnDamage(fDamage);
                }
            }

            bHit = true;
            OnDespawn();
        }
    }
}
