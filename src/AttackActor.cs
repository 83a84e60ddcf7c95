using UnityEngine;

public class AttackActor : GameActor
{

    /// <summary>
    /// Registers one state per eState. Both InitActor and InitializeFSM call this, so Unregister runs
    /// before any Configure.
    /// </summary>
    public override void InitializeFSM()
    {
        _MyStateMachine.Unregister();

        _MyStateMachine.SetOwner(this);

        _MyStateMachine.Configure(new StateSpawn(), eState.SPAWN);
        _MyStateMachine.Configure(new StateAppear(), eState.APPEAR);
        _MyStateMachine.Configure(new StateKnock(), eState.KNOCK);
        _MyStateMachine.Configure(new StateMove(), eState.MOVE);
        _MyStateMachine.Configure(new StateStay(), eState.STAY);
        _MyStateMachine.Configure(new StateAttack(), eState.ATTACK);
        _MyStateMachine.Configure(new StateStun(), eState.STUN);
        _MyStateMachine.Configure(new StateDie(), eState.DIE);
        _MyStateMachine.Configure(new StateDisappear(), eState.DISAPPEAR);

        _MyStateMachine.Configure(new StateNothing(), eState.NONE);
        _MyStateMachine.Configure(new StateTemptation(), eState.TEMPTATION);
    }

    /// <summary>
    /// States are registered before base.InitActor runs.
    /// </summary>
    public override void InitActor()
    {
        InitializeFSM();
        base.InitActor();
    }

    void Start()
    {
    }


    public override void Init()
    {
        InitActor();
    }
}
