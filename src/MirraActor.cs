/*
 * Enemy actor whose state machine uses the shared spawn, appear, knock, move, stay, stun, die,
 * disappear and temptation states, with StateMirraAttack for ATTACK. Init goes through InitActor,
 * which builds this table and then runs the shared GameActor setup.
 */
using UnityEngine;

public class MirraActor : GameActor
{
    public override void InitializeFSM()
    {
        // Unregister and SetOwner come before any Configure call, so every state is registered
        // against this actor.
        _MyStateMachine.Unregister();
        _MyStateMachine.SetOwner(this);

        _MyStateMachine.Configure(new StateSpawn(), eState.SPAWN);               // Spawn State
        _MyStateMachine.Configure(new StateAppear(), eState.APPEAR);             // Appear State
        _MyStateMachine.Configure(new StateKnock(), eState.KNOCK);               // Knock State
        _MyStateMachine.Configure(new StateMove(), eState.MOVE);                 // Move State
        _MyStateMachine.Configure(new StateStay(), eState.STAY);                 // Stay State (Left or Right)
        _MyStateMachine.Configure(new StateMirraAttack(), eState.ATTACK);            // Attack State
        _MyStateMachine.Configure(new StateStun(), eState.STUN);                 // Stun State
        _MyStateMachine.Configure(new StateDie(), eState.DIE);                   // Die State
        _MyStateMachine.Configure(new StateDisappear(), eState.DISAPPEAR);       // Disappear State

        _MyStateMachine.Configure(new StateTemptation(), eState.TEMPTATION);     // Temptation State
    }

    public override void InitActor()
    {
        // Order matters here: the state table is configured first, then the shared GameActor
        // initialisation runs.
        InitializeFSM();
        base.InitActor();
    }

    #region Implements Interface...

    public override void Init()
    {
        InitActor();
    }
    #endregion
};
