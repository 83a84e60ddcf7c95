/*
 * Waits arg ms, then sends the actor to APPEAR. On entry it stores arg in the room manager under
 * the actor's UniqueIndex, but only when nothing is stored yet, so repeated entries keep the first
 * value.
 */
using UnityEngine;

public class StateKnock : FSMState<GameActor>
{
    public override void Enter(GameActor entity, int arg)
    {
        if (!GameStageManager.Instance.GetRoomManager.isExistSavedCoor(entity.UniqueIndex))
            GameStageManager.Instance.GetRoomManager.SetSavedCoor(entity.UniqueIndex, arg);

        NextStateDeltaTime = 0f;
        // No default applies here, so arg 0 gives a wait of zero.
        NextStateTime = arg / 1000f;
        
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
        entity.ApplyState(eState.APPEAR, 0);
    }
}
