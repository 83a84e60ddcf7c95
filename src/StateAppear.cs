using UnityEngine;

/// <summary>
/// Appear state: waits arg milliseconds, or 0.1 s when arg is 0, then turns the actor on and sends
/// it to MOVE.
/// </summary>
public class StateAppear : FSMState<GameActor> 
{ 
    public StateAppear() {}    // For Factory Method

    public override void Enter(GameActor entity, int arg)
    {
        State_Enter(entity, arg);
    }

    override public void Update(GameActor a)
    {
        // MecanimSpeed
        AnimSpeed = a.GetAnimator().speed;

        // FSM 체크해서 State를 벗어나는 경우면
        if (IsNextState())
        {
            State_UpdateState(a);
        }
    }
    virtual public void State_Exit(GameActor entity)
    {
        if (entity.SpawnData != null)
        {
            // Called only when stage buffs are present.
            GameClearManager.Instance.OnMonsterSpawn();
        }

        ActorPart[] m_ActorComponent = entity.GetComponentsInChildren<ActorPart>();

        foreach (ActorPart tActorPart in m_ActorComponent)
        {
            // Shield - attack ready monsters
            if (tActorPart.bShield)
            {
                // The bShield flag is trusted for the cast; a part that sets the flag but is not a
                // ShieldPart throws here.
                ShieldPart tShieldPart = (ShieldPart)tActorPart;

                // Shield 방어력 초기화
                tShieldPart.mDefensePoint = 2;
            }
        } 
    }
    virtual public void State_UpdateState(GameActor entity)
    {
        entity.ApplyMeshRenderEnable(true);
        entity.CreateDropSystem();
        RoomManager roomMng = GameStageManager.Instance.GetRoomManager;

        // Room Data 값은 SetActive 전에 설정되어 있다. 
        // GameActor 만 OFF, ON 
        roomMng.DisableActior(entity.mCounterKey);

        // 강시가 Actor Appear된 시각 기록 
        entity.mLifeTime = Time.time;


        // 보스 몹에서 평타가 있으면 등장하자 마자 공격을 할 수 있어서 게임이 불리..
        // bossactor는 평타가 있어도 realcontroller로 받기 때문에 평타를 가진 모든 녀석들.
        if (entity.IsBoss())
        {
            // Bosses get an initial attack delay so that they do not attack the moment they
            // appear.
            entity.SetInitAtkDstTime();
        }

        // 강시의 StateMoveControl 방식이, StateController_Ready 이면서 Timer 가 맞지 않을 경우가 있으므로 
        // Idle에서 Timer를 계산 해 준다.
        int tempTime = Random.Range(entity.GetNPCData().MoveTimeMin, entity.GetNPCData().MoveTimeMax);

        entity.ApplyState(eState.MOVE, tempTime);
    }
    virtual public void State_Enter(GameActor entity, int arg)
    {
        // FSM Start.
        if (arg != 0)
        {
            NextStateTime = arg / 1000.0f;
        }
        else
        {
            NextStateTime = 0.1f;
        }

        NextStateDeltaTime = 0;
    }
    override public void Exit(GameActor entity)
    {
        State_Exit(entity);
    }

    override public void UpdateState(GameActor entity)
    {
        State_UpdateState(entity);
    }
}
