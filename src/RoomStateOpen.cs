using UnityEngine;

/// <summary>
/// Open state for a room: entering opens the door with a fixed half-second countdown that ignores
/// arg. When that ends, OnOpened sends the actor back to IDLE and leaves the Animator's Open flag
/// set.
/// </summary>
public class RoomStateOpen : FSMState<GameActor>
{
    public virtual void OnEnter( GameActor entity, int arg )
    {
        NextStateTime = 0.5f;
        NextStateDeltaTime = 0.0f;

        entity.OnOpenDoor( false );
    }

    public override void Update(GameActor a)
    {
        if (this.IsNextState() == true)
        {
            OnOpened(a);
        }
    }

    public override void Exit(GameActor a)
    {
    }

    public virtual void OnOpened( GameActor entity )
    {
        entity.ChangeState(eState.IDLE, 0);
    }

    public override void Enter(GameActor entity, int arg)
    {
        OnEnter( entity, arg );
    }

    public override void UpdateState(GameActor entity)
    {
        OnOpened(entity);
    }
}
