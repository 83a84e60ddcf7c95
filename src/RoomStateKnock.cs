using UnityEngine;

/// <summary>
/// Knock state for a room: entering sets a countdown from arg in milliseconds and calls the actor's
/// OnKnock. When the countdown ends, the empty UpdateState runs, so the actor stays here until it
/// is switched.
/// </summary>
public class RoomStateKnock : FSMState<GameActor>
{
    public virtual void OnEnter( GameActor entity, int arg )
    {
        NextStateTime = ( float )arg / 1000.0f;
        NextStateDeltaTime = 0.0f;

        entity.OnKnock();
    }

    public override void Update(GameActor a)
    {
        if (IsNextState() == true)
        {
            UpdateState(a);
        }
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
