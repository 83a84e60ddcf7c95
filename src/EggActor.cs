/// <summary>
/// Egg uses the shared NPC state set, but StateEggSkill handles ATTACK.
/// </summary>
public class EggActor : GameActor
{
    override public void InitializeFSM()
    {
        //	초기화할때 혹시 모를 중복 상황에 대비
        fsm.Unregister();

        //	state들에서 Actor를 접근하기 위한 owner 객체...
        fsm.SetOwner(this);

        fsm.Configure(new StateSpawn(), GameActor.eState.SPAWN);
        fsm.Configure(new StateAppear(), GameActor.eState.APPEAR);
        fsm.Configure(new StateKnock(), GameActor.eState.KNOCK);
        fsm.Configure(new StateReadyMove(), GameActor.eState.MOVE);
        fsm.Configure(new StateReadyStay(), GameActor.eState.STAY);
        fsm.Configure(new StateReady(), GameActor.eState.ATTACK_READY);
        fsm.Configure(new StateEggSkill(), GameActor.eState.ATTACK);
        fsm.Configure(new StateStun(), GameActor.eState.STUN);
        fsm.Configure(new StateDie(), GameActor.eState.DIE);
        fsm.Configure(new StateDisappear(), GameActor.eState.DISAPPEAR);
		fsm.Configure(new StateTemptation(), GameActor.eState.TEMPTATION);
    }
    override public void Init()
    {
        // The states must be configured before base.Init runs.
        InitializeFSM();

        base.Init();
    }
}
