/// <summary>
/// Dracula differs from the shared NPC setup only in its ATTACK state and in having a NONE state
/// registered.
/// </summary>
public class DraculaActor : GameActor
{
    override public void InitializeFSM()
    {
        //	초기화할때 혹시 모를 중복 상황에 대비
        fsm.Unregister();

        //	state들에서 Actor를 접근하기 위한 owner 객체...
        fsm.SetOwner(this);

        // Each eState maps to one state object; a state left unregistered here cannot be entered
        // by this actor.
        fsm.Configure(new StateSpawn(), GameActor.eState.SPAWN);
        fsm.Configure(new StateAppear(), GameActor.eState.APPEAR);
        fsm.Configure(new StateKnock(), GameActor.eState.KNOCK);
        fsm.Configure(new StateReadyMove(), GameActor.eState.MOVE);
        fsm.Configure(new StateReadyStay(), GameActor.eState.STAY);
        fsm.Configure(new StateReady(), GameActor.eState.ATTACK_READY);
        // StateDraculaAttack stands in for the generic attack under the ATTACK key.
        fsm.Configure(new StateDraculaAttack(), GameActor.eState.ATTACK);
        fsm.Configure(new StateStun(), GameActor.eState.STUN);
        fsm.Configure(new StateDie(), GameActor.eState.DIE);
        fsm.Configure(new StateDisappear(), GameActor.eState.DISAPPEAR);
        // EggActor registers no NONE state, so a switch to NONE behaves differently for the two
        // actors.
        fsm.Configure(new StateNothing(), GameActor.eState.NONE);
		fsm.Configure(new StateTemptation(), GameActor.eState.TEMPTATION);
    }
    override public void Init()
    {
        // The FSM is built before base.Init so that base setup can rely on the configured states.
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
