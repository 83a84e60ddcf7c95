using UnityEngine;

/// <summary>
/// Enemy that uses the attack-ready flow, where it gets ready before attacking and also has a skill
/// state.
/// </summary>
public class ReaperActor : AttackReadyActor
{
    public override void InitializeFSM()
    {
        _MyStateMachine.Unregister();
        _MyStateMachine.SetOwner(this);

        _MyStateMachine.Configure(new StateSpawn(), eState.SPAWN);               // Spawn State
        _MyStateMachine.Configure(new StateAppear(), eState.APPEAR);             // Appear State
        _MyStateMachine.Configure(new StateKnock(), eState.KNOCK);               // Knock State
        _MyStateMachine.Configure(new StateReadyMove(), eState.MOVE);            // Move State

        //  AttackReady State 로 들어 왔을 때만 쓸수 있는 State
        _MyStateMachine.Configure(new StateReadyStay(), eState.STAY);            // Stay State (Left or Right)
        _MyStateMachine.Configure(new StateReady(), eState.ATTACK_READY);        // Attack Ready State
        _MyStateMachine.Configure(new StateAttack(), eState.ATTACK);             // Attack State
        _MyStateMachine.Configure(new StateReaperSkill(), eState.SKILL);             // Skill State
        
        // 강시 공용 State
        _MyStateMachine.Configure(new StateStun(), eState.STUN);                 // Stun State
        _MyStateMachine.Configure(new StateDie(), eState.DIE);                   // Die State
        _MyStateMachine.Configure(new StateDisappear(), eState.DISAPPEAR);       // Disappear State

        // Non Use..
        _MyStateMachine.Configure(new StateNothing(), eState.NONE);

        _MyStateMachine.Configure(new StateTemptation(), eState.TEMPTATION);
    }

    #region Implements Interface...
    #endregion
};
