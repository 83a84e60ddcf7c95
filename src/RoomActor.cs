using UnityEngine;

/// <summary>
/// Room door driven by an FSM of IDLE, KNOCK, OPEN and CLOSE states; the lamp, when set, mirrors
/// knock and idle.
/// </summary>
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
        Anim = GetComponent<Animator>();
        // States must be configured before the first ChangeState or IDLE would not be found.
        InitializeFSM();

        ChangeState(eState.IDLE, 0);
    }

    // Update is called once per frame
    protected override void Update()
    {
        m_FSM.Update();
    }

    // 첫 상태를 만들어 준다.
    public override void InitializeFSM()
    {
        // Clearing first lets InitializeFSM run again without duplicate registrations.
        m_FSM.Unregister();
        m_FSM.SetOwner(this);
        m_FSM.Configure(new RoomStateIdle(), eState.IDLE);
        m_FSM.Configure(new RoomStateKnock(), eState.KNOCK);
        m_FSM.Configure(new RoomStateOpen(), eState.OPEN);
        m_FSM.Configure(new RoomStateClose(), eState.CLOSE);
    }

    // 문 상태를 연다.
    public override void OnOpenDoor(bool auto_close)
    {
        // Already open: skip, so the lamp is not reset again.
        if (Anim.GetBool("Open") == true) return;

        // Knock is cleared so the animator leaves the knocking pose when the door opens.
        Anim.SetBool("Knock", false);
        Anim.SetBool("Open", true);
        if (m_LampActor != null)
        {
            m_LampActor.OnIdle();
        }
    }
    // 문 상태를 닫는다.
    public override void OnCloseDoor()
    {
        Anim.SetBool("Knock", false); 
        Anim.SetBool("Open", false);
        if (m_LampActor != null)
        {
            m_LampActor.OnIdle();
        }
    }

    // 문 상태를 노크한다.
    public override void OnKnock()
    {
        Anim.SetBool("Knock", true);
        if (m_LampActor != null)
        {
            m_LampActor.OnKnock();
        }
    }
}
