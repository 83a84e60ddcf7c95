using UnityEngine;

/// <summary>
/// Enemy that uses the attack-ready flow, where it gets ready before attacking and also has a skill
/// state.
/// </summary>
public class ReaperActor : AttackReadyActor
{
    public override void ࠀ()
    {
        ࢽ.Unregister();
        ࢽ.SetOwner(this);

        ࢽ.Configure(new StateSpawn(), eState.SPAWN);               // Spawn State
        ࢽ.Configure(new StateAppear(), eState.APPEAR);             // Appear State
        ࢽ.Configure(new StateKnock(), eState.KNOCK);               // Knock State
        ࢽ.Configure(new StateReadyMove(), eState.MOVE);            // Move State

        //  AttackReady State 로 들어 왔을 때만 쓸수 있는 State
        ࢽ.Configure(new StateReadyStay(), eState.STAY);            // Stay State (Left or Right)
        ࢽ.Configure(new StateReady(), eState.ATTACK_READY);        // Attack Ready State
        ࢽ.Configure(new StateAttack(), eState.ATTACK);             // Attack State
        ࢽ.Configure(new StateReaperSkill(), eState.SKILL);             // Skill State
        
        // 강시 공용 State
        ࢽ.Configure(new StateStun(), eState.STUN);                 // Stun State
        ࢽ.Configure(new StateDie(), eState.DIE);                   // Die State
        ࢽ.Configure(new StateDisappear(), eState.DISAPPEAR);       // Disappear State

        // Non Use..
        ࢽ.Configure(new StateNothing(), eState.NONE);

        ࢽ.Configure(new StateTemptation(), eState.TEMPTATION);
    }

    #region Implements Interface...
    public override void InitializeFSM()
    {
        ࠀ();
    }
    #endregion
};
