/*
 * Registers the shared boss states for each eState this code uses. Base.InitializeFSM first clears
 * the old states and the owner is set, so ChangeState reaches these instances.
 */
using UnityEngine;


public class BossCommonActor : BossActor
{
    //다음 상태들을 보스 몬스터에서 구현해야 한다.
    //common 일시 StateMachineCommon, 전용 일시 StateMachine01

    protected override void InitializeFSM()
    {
        //기본 fsm
        base.InitializeFSM();

        // The owner must be set before the states are configured and entered.
        FSM.SetOwner(this);

        FSM.Configure(new StateBossNone(), eState.NONE);
        FSM.Configure(new StateBossSpawn(), eState.SPAWN);
        FSM.Configure(new StateBossAttack(), eState.ATTACK);
        FSM.Configure(new StateBossAttackReady(), eState.ATTACK_READY);
        FSM.Configure(new StateBossMove(), eState.MOVE);
        FSM.Configure(new StateBossDeath(), eState.DIE);
        FSM.Configure(new StateBossDisappear(), eState.DISAPPEAR);
        FSM.Configure(new StateBossStun(), eState.STUN);
        FSM.Configure(new StateBossTemptation(), eState.TEMPTATION);
    }
}
