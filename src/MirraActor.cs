using UnityEngine;

/// <summary>
/// Enemy that uses the shared GameActor init with its own attack state and a temptation state
/// added.
/// </summary>
public class MirraActor : GameActor
{
    public override void ࠀ()
    {
        ࢽ.Unregister();
        ࢽ.SetOwner(this);

        ࢽ.Configure(new StateSpawn(), eState.SPAWN);               // Spawn State
        ࢽ.Configure(new StateAppear(), eState.APPEAR);             // Appear State
        ࢽ.Configure(new StateKnock(), eState.KNOCK);               // Knock State
        ࢽ.Configure(new StateMove(), eState.MOVE);                 // Move State
        ࢽ.Configure(new StateStay(), eState.STAY);                 // Stay State (Left or Right)
        ࢽ.Configure(new StateMirraAttack(), eState.ATTACK);            // Attack State
        ࢽ.Configure(new StateStun(), eState.STUN);                 // Stun State
        ࢽ.Configure(new StateDie(), eState.DIE);                   // Die State
        ࢽ.Configure(new StateDisappear(), eState.DISAPPEAR);       // Disappear State

        ࢽ.Configure(new StateTemptation(), eState.TEMPTATION);     // Temptation State
    }

    public override void ࢵ()
    {
        ࠀ();
        // The states are configured before the base init runs, so the base init finds the full
        // state table in place.
        base.ࢵ();
    }

    #region Implements Interface...
    public override void InitializeFSM()
    {
        ࠀ();
    }

    public override void Init()
    {
        ࢵ();
    }
    #endregion
};
