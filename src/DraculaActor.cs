/// <summary>
/// Sets up the state machine of the Dracula enemy: Init fills a table that maps each eState value
/// to the state object run for it, then hands over to the base actor's Init. The ATTACK key runs
/// StateDraculaAttack, and NONE maps to StateNothing.
/// </summary>
public class DraculaActor : GameActor
{
    override public void InitializeFSM()
    {
        //	초기화할때 혹시 모를 중복 상황에 대비
        _MyStateMachine.Unregister();

        //	state들에서 Actor를 접근하기 위한 owner 객체...
        _MyStateMachine.SetOwner(this);

        // Each Configure call pairs a new state instance with its key, so no state object is
        // shared between actors.
        _MyStateMachine.Configure(new StateSpawn(), eState.SPAWN);
        _MyStateMachine.Configure(new StateAppear(), eState.APPEAR);
        _MyStateMachine.Configure(new StateKnock(), eState.KNOCK);
        _MyStateMachine.Configure(new StateReadyMove(), eState.MOVE);
        _MyStateMachine.Configure(new StateReadyStay(), eState.STAY);
        _MyStateMachine.Configure(new StateReady(), eState.ATTACK_READY);
        _MyStateMachine.Configure(new StateDraculaAttack(), eState.ATTACK);
        _MyStateMachine.Configure(new StateStun(), eState.STUN);
        _MyStateMachine.Configure(new StateDie(), eState.DIE);
        _MyStateMachine.Configure(new StateDisappear(), eState.DISAPPEAR);
        _MyStateMachine.Configure(new StateNothing(), eState.NONE);
		_MyStateMachine.Configure(new StateTemptation(), eState.TEMPTATION);
    }
    override public void Init()
    {
        InitializeFSM();

        base.Init();
    }
    void Start()
    {
    }
    protected override void Update()
    {
        base.Update();
    }
}
