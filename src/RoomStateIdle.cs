/*
 * Resting state for a room: entering clears the countdown, and the per-frame, exit and UpdateState
 * hooks do nothing, so the room stays idle until another state is chosen.
 */
using UnityEngine;

public class RoomStateIdle : FSMState<GameActor>
{
    public virtual void OnEnter( GameActor entity, int arg )
    {
        NextStateTime = 0.0f;
        NextStateDeltaTime = 0.0f;
    }
    public override void Update(GameActor a)
    {
    }
    public override void Exit(GameActor a)
    {
    }
    public override void UpdateState(GameActor a)
    {
    }
    public override void Enter(GameActor entity, int arg)
    {
        OnEnter( entity, arg );
    }
}
