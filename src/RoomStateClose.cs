/*
 * Close state for a room: Enter sets a countdown from arg in milliseconds, and once IsNextState
 * reports it done, the door is closed and the actor is sent back to IDLE.
 */
using UnityEngine;

public class RoomStateClose : FSMState<GameActor>
{
    public virtual void OnEnter( GameActor entity, int arg )
    {
        // For example, an arg of 1500 is stored as 1.5.
        NextStateTime = (float)arg / 1000.0f;
        NextStateDeltaTime = 0.0f;
    }


    public override void Update(GameActor a)
    {
        if (this.IsNextState() == true)
        {
            OnClose( a );
        }
    }

    public override void Exit(GameActor a)
    {
    }

    public virtual void OnClose( GameActor entity )
    {
        entity.OnCloseDoor();
        entity.ChangeState( eState.IDLE, 0 );
    }


    public override void Enter(GameActor entity, int arg)
    {
        OnEnter( entity, arg );
    }



    public override void UpdateState(GameActor entity)
    {
        OnClose( entity );
    }
}
