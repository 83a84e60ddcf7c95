/*
 * Removes an actor without a death effect. Enter turns off part colliders and destroys the entity
 * at once, then waits arg ms, 0.7 seconds by default. When the time runs out, SetNextState returns
 * the animation to Stand, stops the destroy timer, disables the collider and moves to NONE.
 */
using UnityEngine;

public class StateDisappear : FSMState<GameActor>
{
    public override void Enter(GameActor entity, int arg)
    {
        // E.g. arg 500 waits 0.5 seconds; 0 selects the 0.7 second default.
        if (arg != 0)
            NextStateTime = arg / 1000f;
        else
            NextStateTime = 0.7f;

        NextStateDeltaTime = 0f;

        ///예외처리 - attack mecanim에서 바로 loot mecanim로 이동하는 경우 loot effect가 선궁되도록함
        if (entity.IsBossLootEffect())
            entity.SpawnBossLootEffect(false);

        ActorPart[] _ActorPartList = entity.GetComponentsInChildren<ActorPart>();
        foreach (ActorPart _part in _ActorPartList)
            _part.ApplyColliderEnable(false);

        // Unlike StateDie, DestroyEntity runs on entry rather than when the timer ends.
        entity.DestroyEntity(true);

        AnimSpeed = 1f;
    }

    public override void Update(GameActor a)
    {
        if (IsNextState())
        {
            SetNextState(a);
        }
    }

    public override void Exit(GameActor a)
    {
    }

    public override void UpdateState(GameActor entity)
    {
        SetNextState(entity);
    }

    public virtual void SetNextState(GameActor entity)
    {
        entity.ApplyAni(eMecanimState.Stand);

        entity.EnableDestroyTimer(false);
        entity.ActorDisableCollider(true);
        entity.ApplyState(eState.NONE, 0);
    }
}
