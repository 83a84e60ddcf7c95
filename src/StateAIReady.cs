/*
 * Waits 1 s, then starts RUN with arg 1000, which the move state reads as a 1 s walk.
 */
using UnityEngine;

public class StateAIReady : FSMState<PlayerAI>
{
	public StateAIReady()
	{
	}

	public override void Enter(PlayerAI entity, int arg)
	{
		NextStateTime = 1f;
		NextStateDeltaTime = 0f;
	}

	public override void Update(PlayerAI entity)
	{
		if (IsNextState())
		{
			ChangeState_Move(entity);
		}
	}

	public override void Exit(PlayerAI entity)
	{
	}

	public virtual void ChangeState_Move(PlayerAI entity)
	{
		entity.ChangeState(eState.RUN, 1000);
	}
	public override void UpdateState(PlayerAI entity)
	{
		ChangeState_Move(entity);
	}
}
