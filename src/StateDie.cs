/*
 * Plays an actor's death. Enter turns off its part colliders and starts the death animation at
 * normal speed, with a timer of arg ms or 1 second by default. Update spawns the NPC's death
 * effect and calls Vanish once, when under 0.3 seconds remain. When the time runs out,
 * SetNextState reports the death to the tutorial, stops the destroy timer, destroys the entity,
 * disables its collider and moves to NONE.
 */
using UnityEngine;

public class StateDie : FSMState<GameActor>
{
    /// <summary>
    /// Keeps the death effect and Vanish to one call per death.
    /// </summary>
    private bool bVanish; // 터져나가는 파티클 발생 여부

    public override void Enter(GameActor entity, int arg)
    {
        // E.g. arg 800 gives 0.8 seconds; 0 selects the 1 second default.
        if (arg != 0)
            NextStateTime = arg / 1000f;
        else
            NextStateTime = 1f;

        NextStateDeltaTime = 0f;
        // The animation is unpaused and set to speed 1 so the death plays even if the actor was
        // stopped or slowed.
        entity.bStopAni = false;
        entity.GetAnimator().speed = 1f;

        // Every part collider is disabled, so the dead actor can no longer be hit.
        ActorPart[] _ActorPartList = entity.GetComponentsInChildren<ActorPart>();
        foreach (ActorPart _part in _ActorPartList)
            _part.ApplyColliderEnable(false);
        
        ///예외처리 - attack mecanim에서 바로 loot mecanim로 이동하는 경우 loot effect가 선궁되도록함
        if (entity.IsBossLootEffect())
            entity.SpawnBossLootEffect(false);

        entity.ApplyAni(eMecanimState.Die);

        bVanish = false;

        AnimSpeed = 1f;
    }

    public override void Update(GameActor a)
    {
        if (IsNextState())
        {
            SetNextState(a);
        }
        else
        {
            // With the 1 second default, the effect fires once elapsed time passes 0.7 seconds.
            float fRemainTime = NextStateTime - NextStateDeltaTime;

            if (!bVanish && fRemainTime < 0.3f)
            {
                Quaternion q = Quaternion.identity;
                q.eulerAngles = new Vector3(-90f, 0f, 0f);
                /// 레벨에 따라 다른 몬스터 제거 이펙트를 출력하도록 변경.
                Vector3 createPos = a.transform.position;
                GameParticleManager.Instance.Spawn(
                        a.GetNPCData().DeathEffect,
                        createPos,
                        q);

                bVanish = true;
                a.Vanish();
            }

        }
    }

    public override void Exit(GameActor a)
    {
        ///gamestate에서 연출 진행후 처리로 변경
    }

    public override void UpdateState(GameActor entity)
    {
        SetNextState(entity);
    }

    public virtual void SetNextState(GameActor entity)
    {
        // The tutorial hears of the death before the entity is destroyed and its state is cleared
        // to NONE.
        GameTutorialManager.Get.SetSpawnActorDeath(entity);

        entity.EnableDestroyTimer(false);
        entity.DestroyEntity(true);
        entity.ActorDisableCollider(true);
        entity.ApplyState(eState.NONE, 0);
    }
}
