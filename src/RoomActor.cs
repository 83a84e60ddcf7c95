/*
 * Door actor that drives a room through idle, knock, open and close states held by the GameActor
 * state machine, and mirrors knock and idle onto an optional LampActor. Start registers the four
 * states and enters IDLE. The state classes then call back into OnKnock, OnOpenDoor and
 * OnCloseDoor, which set the Animator's Knock and Open flags.
 */
using UnityEngine;

public class RoomActor : GameActor
{
    private LampActor m_LampActor;

    public LampActor Lamp
    {
        get { return m_LampActor; }
        set { m_LampActor = value; }
    }

    void Start()
    {
        _MyAnimator = GetComponent<Animator>();
        InitializeFSM();

        ChangeState(eState.IDLE, 0);
    }

    // Update is called once per frame
    protected override void Update()
    {
        _MyStateMachine.Update();
    }

    // 첫 상태를 만들어 준다.
    public override void InitializeFSM()
    {
        // Clearing first lets InitializeFSM run again without adding duplicate states.
        _MyStateMachine.Unregister();
        _MyStateMachine.SetOwner(this);
        _MyStateMachine.Configure(new RoomStateIdle(), eState.IDLE);
        _MyStateMachine.Configure(new RoomStateKnock(), eState.KNOCK);
        _MyStateMachine.Configure(new RoomStateOpen(), eState.OPEN);
        _MyStateMachine.Configure(new RoomStateClose(), eState.CLOSE);
    }

    // 문 상태를 연다.
    public override void OnOpenDoor(bool auto_close)
    {
        // A door that is already open is left alone, so the Knock flag and the lamp are not reset
        // again.
        if (_MyAnimator.GetBool("Open") == true) return;

        _MyAnimator.SetBool("Knock", false);
        _MyAnimator.SetBool("Open", true);
        if (m_LampActor != null)
        {
            m_LampActor.OnIdle();
        }
    }
    // 문 상태를 닫는다.
    public override void OnCloseDoor()
    {
        _MyAnimator.SetBool("Knock", false); 
        _MyAnimator.SetBool("Open", false);
        if (m_LampActor != null)
        {
            m_LampActor.OnIdle();
        }
    }

    // 문 상태를 노크한다.
    public override void OnKnock()
    {
        _MyAnimator.SetBool("Knock", true);
        if (m_LampActor != null)
        {
            m_LampActor.OnKnock();
        }
    }
}
