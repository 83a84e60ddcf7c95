/*
 * Enemy actor that reuses the shared spawn, movement, stun, die and temptation states but runs
 * StateShieldSkill in place of an attack, and maps NONE to StateNothing. InitActor configures this
 * table before handing over to the shared GameActor initialisation, and Init is the interface
 * entry that calls it.
 */
using UnityEngine;

public class SmallWitchActor : GameActor
{
    public override void InitializeFSM()
    {
        // Unregister and SetOwner run before the states are configured, so the table is rebuilt
        // against this actor.
        _MyStateMachine.Unregister();
        _MyStateMachine.SetOwner(this);

        _MyStateMachine.Configure(new StateSpawn(), eState.SPAWN);               // Spawn State
        _MyStateMachine.Configure(new StateAppear(), eState.APPEAR);             // Appear State
        _MyStateMachine.Configure(new StateKnock(), eState.KNOCK);               // Knock State
        _MyStateMachine.Configure(new StateMove(), eState.MOVE);                 // Move State
        _MyStateMachine.Configure(new StateStay(), eState.STAY);                 // Stay State (Left or Right)
        _MyStateMachine.Configure(new StateShieldSkill(), eState.ATTACK);            // Attack State
        _MyStateMachine.Configure(new StateStun(), eState.STUN);                 // Stun State
        _MyStateMachine.Configure(new StateDie(), eState.DIE);                   // Die State
        _MyStateMachine.Configure(new StateDisappear(), eState.DISAPPEAR);       // Disappear State

        // Non Use..
        _MyStateMachine.Configure(new StateNothing(), eState.NONE);

        _MyStateMachine.Configure(new StateTemptation(), eState.TEMPTATION);
    }

    public override void InitActor()
    {
        // The state table is rebuilt first on every InitActor call, and only then does the base
        // setup run.
        InitializeFSM();
        base.InitActor();
    }

	// Use this for initialization
	void Start () {
		
	}

    #region Implements Interface...

    public override void Init()
    {
        InitActor();
    }
    #endregion
};
