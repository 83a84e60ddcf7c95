/*
 * Sets up the same FSM as the common boss but uses the Normal attack and attack-ready states. The
 * base clears the old registrations first.
 */
using UnityEngine;

//얘는 보스는 보스인데 좀 센 보스이다..
public class BossNormalActor : BossActor
{
    protected override void InitializeFSM()
    {
        //기본 fsm
        base.InitializeFSM();

        FSM.SetOwner(this);

        FSM.Configure(new StateBossNone(), eState.NONE);
        FSM.Configure(new StateBossSpawn(), eState.SPAWN);
        // These two entries are the only ones that differ from BossCommonActor's table.
        FSM.Configure(new StateBossNormalAttack(), eState.ATTACK);
        FSM.Configure(new StateBossNormalAttackReady(), eState.ATTACK_READY);
        FSM.Configure(new StateBossMove(), eState.MOVE);
        FSM.Configure(new StateBossDeath(), eState.DIE);
        FSM.Configure(new StateBossDisappear(), eState.DISAPPEAR);
        FSM.Configure(new StateBossStun(), eState.STUN);
        FSM.Configure(new StateBossTemptation(), eState.TEMPTATION);
    }
}
