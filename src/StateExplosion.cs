/*
 * Detonation state for a bomb actor: when its timer expires it damages nearby actors and the
 * player, spawns the death effect and bomb sound, hides the bomb's meshes, flags it as ended and
 * switches it to NONE.
 */
using UnityEngine;

public class StateExplosion : FSMState<GameActor>
{
    public StateExplosion() { }    // For Factory Method

    #region FSM
    public override void Enter(GameActor a, int arg)
    {
        // 특별하게 행동할 일이 없다.
    }

    public override void Update(GameActor a)
    {
        if (IsNextState())
        {
            State_UpdateState(a);
        }
    }

    public override void Exit(GameActor a)
    {
    }

    public override void UpdateState(GameActor entity)
    {
        State_UpdateState(entity);
    }
    #endregion

    #region Implement
    virtual public void State_UpdateState(GameActor entity)
    {
        // Sphere Range Damage
        ExplosionDamage(entity);

        // Explosion
        Quaternion player_paper_rot = Quaternion.identity;
        player_paper_rot.eulerAngles = new Vector3(-90f, 0f, 0f);
        GameParticleManager.Instance.Spawn(entity.GetNPCData().DeathEffect, entity.transform.position, player_paper_rot);

        GameSoundManager.Instance.PlaySFX("Item_Bomb", false);

        // 데미지만 주고 비활성화
        entity.ApplyMeshRenderEnable(false);
        entity.SetEndFlag(true);
        entity.ApplyState(eState.NONE, 0);
    }

    /// <summary>
    /// The kill is recorded first, so it counts even when there is no wave manager or actor
    /// manager; in that case the method returns before the player check and nobody takes damage.
    /// </summary>
    private void ExplosionDamage(GameActor entity)
    {
        // 클리어 정보 체크
        GameClearManager.Instance.OnMonsterKill(entity);

        // 내 핸들러가 있는 GameActor가 있나?
        if (GameStageManager.Instance.Get_WaveManager == null)
            return;

        GameActorManager am = GameStageManager.Instance.Get_WaveManager.actorMng;
        if (am == null) return;

        // 모든 GameActor를 가져온다
        System.Collections.Generic.List<GameActor> ActorList = am.GetAllActors();

        foreach (GameActor a in ActorList)
        {
            if (a == entity)  //내자신은 제외
                continue;

            // Other GhostBomb actors take no blast damage.
            if (a.GetNPCData().EntityType == Type_Entity.GhostBomb)   //폭탄은 제외
                continue;

            // 해당 액터의 위치가 범위 안에 있나?
            float distance = Mathf.Abs(Vector3.Distance(entity.transform.position, a.transform.position));
            // The radius comes from BossBombActor.distance, so the entity must be a BossBombActor
            // or the cast throws InvalidCastException.
            if (distance <= ((BossBombActor)entity).distance)
            {
                //있으면 Damage 한다.
                float damage = entity.GetNPCData().MeleeDamage;

                // Blast damage is MeleeDamage plus the spawn's Attack_Add_Value, so 10 with an add
                // of 5 gives 15, applied at the victim's own position.
                if (entity.SpawnData != null)
                    damage += entity.SpawnData.Attack_Add_Value;

                a.OnDamage(damage, a.transform.position);
            }
        }

        // 단, PlayerActor는 포함 시켜서 처리
        PlayerActor mPlayer = Global.GetPlayerActor();

        if (null == mPlayer)
            return;

            // The player is checked against the same radius and takes damage by the same formula.
            float player_dist = Mathf.Abs(Vector3.Distance(mPlayer.transform.position, entity.transform.position));
            if (player_dist <= ((BossBombActor)entity).distance)
            {
                float damage = entity.GetNPCData().MeleeDamage;
                if (entity.SpawnData != null)
                    damage += entity.SpawnData.Attack_Add_Value;

                mPlayer.OnDamage(damage);
            }
    }
    #endregion
}
