/*
 * Runs the final state. Enter pauses the actor in STAND, and after NextStateTime (1.5 s, or arg in
 * milliseconds) the helper's Destroy removes it.
 */
using UnityEngine;

public class StateAIEnd : FSMState<PlayerAI>
{
	public StateAIEnd()
	{
	}

	public override void Enter(PlayerAI entity, int arg)
	{
		if (arg != 0)
		{
			NextStateTime = arg/1000.0f;
		}
		else
		{
			NextStateTime = 1.5f;
		}
		NextStateDeltaTime = 0.0f;

		entity._AIOwner.IsPause = true;
		entity._AIOwner.SetAni(PlayerActor.State.STAND);
	}
	public override void Update(PlayerAI entity)
	{
		if (IsNextState())
		{
			ChangeState_End(entity);
		}
	}
	public override void Exit(PlayerAI entity)
	{
	}

	public virtual void ChangeState_End(PlayerAI entity)
	{
		entity.Destroy ();
	}

	public override void UpdateState(PlayerAI entity)
	{
		ChangeState_End(entity);
	}
}
