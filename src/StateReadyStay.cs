/*
 * Keeps an actor standing and facing the player for arg ms, 0.1 seconds by default. When the time
 * runs out it goes to MOVE with a random duration between MoveTimeMin and MoveTimeMax.
 */
using UnityEngine;

public class StateReadyStay : FSMState<GameActor>
{
    public override void Enter(GameActor entity, int arg)
    {
        if (arg != 0)
            NextStateTime = arg / 1000f;
        else
            NextStateTime = 0.1f;
        NextStateDeltaTime = 0f;

        entity.ApplyAni(eMecanimState.Stand);
    }

    public override void Update(GameActor a)
    {
        // AnimSpeed follows the animator each frame.
        AnimSpeed = a.GetAnimator().speed;
        if (IsNextState())
        {
            SetNextState(a);
        }

        //회전
        Vector3 dir = Global.GetPlayerActor().transform.position - a.transform.position;
        // The turn toward the player runs every frame, including the frame in which SetNextState
        // was just called.
        dir.Normalize();
        Vector3 eulerAngles = Quaternion.LookRotation(dir).eulerAngles;
        eulerAngles.x = a.transform.rotation.eulerAngles.x;
        eulerAngles.z = a.transform.rotation.eulerAngles.z;
        a.transform.rotation = Quaternion.Euler(eulerAngles);
    }

    public override void Exit(GameActor a)
    {
    }

    public override void UpdateState(GameActor entity)
    {
        SetNextState(entity);
    }

    public virtual void SetNextState(GameActor entity)
    {
        // With only UnityEngine imported, Random is UnityEngine.Random, whose integer range
        // excludes MoveTimeMax.
        int pixcel = Random.Range(entity.GetNPCData().MoveTimeMin, entity.GetNPCData().MoveTimeMax);
        entity.ApplyState(eState.MOVE, pixcel);
    }
}
