/// <summary>
/// Egg uses the shared NPC state set, but StateEggSkill handles ATTACK.
/// </summary>
public class EggActor : GameActor
{
    override public void InitializeFSM()
    {
        //	초기화할때 혹시 모를 중복 상황에 대비
        _MyStateMachine.Unregister();

        //	state들에서 Actor를 접근하기 위한 owner 객체...
        _MyStateMachine.SetOwner(this);

        _MyStateMachine.Configure(new StateSpawn(), GameActor.eState.SPAWN);
        _MyStateMachine.Configure(new StateAppear(), GameActor.eState.APPEAR);
        _MyStateMachine.Configure(new StateKnock(), GameActor.eState.KNOCK);
        _MyStateMachine.Configure(new StateReadyMove(), GameActor.eState.MOVE);
        _MyStateMachine.Configure(new StateReadyStay(), GameActor.eState.STAY);
        _MyStateMachine.Configure(new StateReady(), GameActor.eState.ATTACK_READY);
        _MyStateMachine.Configure(new StateEggSkill(), GameActor.eState.ATTACK);
        _MyStateMachine.Configure(new StateStun(), GameActor.eState.STUN);
        _MyStateMachine.Configure(new StateDie(), GameActor.eState.DIE);
        _MyStateMachine.Configure(new StateDisappear(), GameActor.eState.DISAPPEAR);
		_MyStateMachine.Configure(new StateTemptation(), GameActor.eState.TEMPTATION);
    }
    override public void Init()
    {
        // The states must be configured before base.Init runs.
        InitializeFSM();

        base.Init();
    }
}
