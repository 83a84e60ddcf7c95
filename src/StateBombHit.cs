/*
 * Knock-back state for an actor hit by a bomb: it plays the hit animation, pushes the actor along
 * +z at a speed chosen so that the push covers mMax_distance over the state's duration, and then
 * hands over to MOVE.
 */
using UnityEngine;

public class StateBombHit : FSMState<GameActor> 
{
    float mMax_distance = 2.0f;     // 날라 갈수 있는 최대 거리
    float mSpeed = 1.0f;

    #region Functions
    public StateBombHit() {}    // For Factory Method

    public override void Enter(GameActor entity, int arg)
    {
        State_Enter(entity, arg);
    }
    public override void UpdateState(GameActor entity)
    {
        State_UpdateState(entity);
    }

    virtual public void State_Enter(GameActor entity, int arg)
    {
        // FSM Start.
        NextStateDeltaTime = 0;

        // arg is in milliseconds: an arg of 500 gives 0.5 s and a speed of 2 / 0.5 = 4 units per
        // second.
        NextStateTime = arg / 1000.0f;
        mSpeed = mMax_distance / NextStateTime;

        // 피격 애니를 뛰어 준다.
        entity.ApplyAni(eMecanimState.Hit);
    }

    public override void Update(GameActor a)
    {
        // MecanimSpeed
        AnimSpeed = a.GetAnimator().speed;

        // FSM 체크해서 State를 벗어나는 경우면 
        if (IsNextState())
        {
            State_UpdateState(a);
        }

        Vector3 mirra_move = new Vector3(0, 0, 1);
        Vector3 movedAmount = mSpeed * mirra_move * Time.smoothDeltaTime;
        Vector3 final_pos = movedAmount + a.transform.position;

        // 카메라 밖으로 나가지 못하게 Min 을 잡아준다. 
        float min_depth = GameStageManager.Instance.GetRoomManager.GetRoomPos(1).transform.position.z;
        // Keeps the actor at least 5 units in front of room 1's depth.
        if (final_pos.z > min_depth - 5)
        {
            final_pos.z = min_depth - 5;
        }

        // Set final Position
        a.transform.position = final_pos;
    }
    public override void Exit(GameActor a) {  }

    virtual public void State_UpdateState(GameActor entity)
    {
        // MOVE gets a random duration in milliseconds, from MoveTimeMin up to but not including
        // MoveTimeMax.
        int tempTime = Random.Range(entity.GetNPCData().MoveTimeMin, entity.GetNPCData().MoveTimeMax);

        entity.ApplyState(eState.MOVE, tempTime);
    }
    #endregion
}
