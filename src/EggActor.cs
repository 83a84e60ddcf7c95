/// <summary>
/// Builds the egg enemy's state machine: Init registers one state object per eState key, then runs
/// base.Init. ATTACK runs StateEggSkill, and unlike DraculaActor no state is configured for NONE.
/// </summary>
public class EggActor : GameActor
{
    override public void InitializeFSM()
    {
        //	초기화할때 혹시 모를 중복 상황에 대비
        _MyStateMachine.Unregister();

        //	state들에서 Actor를 접근하기 위한 owner 객체...
        _MyStateMachine.SetOwner(this);

        _MyStateMachine.Configure(new StateSpawn(), eState.SPAWN);
        _MyStateMachine.Configure(new StateAppear(), eState.APPEAR);
        _MyStateMachine.Configure(new StateKnock(), eState.KNOCK);
        _MyStateMachine.Configure(new StateReadyMove(), eState.MOVE);
        _MyStateMachine.Configure(new StateReadyStay(), eState.STAY);
        _MyStateMachine.Configure(new StateReady(), eState.ATTACK_READY);
        _MyStateMachine.Configure(new StateEggSkill(), eState.ATTACK);
        _MyStateMachine.Configure(new StateStun(), eState.STUN);
        _MyStateMachine.Configure(new StateDie(), eState.DIE);
        _MyStateMachine.Configure(new StateDisappear(), eState.DISAPPEAR);
		_MyStateMachine.Configure(new StateTemptation(), eState.TEMPTATION);
    }
    override public void Init()
    {
        // The state table is complete before base.Init runs.
        InitializeFSM();

        base.Init();
    }
}
