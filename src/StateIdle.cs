/*
 * Each frame, if the actor has an owner that is itself idle, switches both the owner and the actor
 * to the knock state together.
 */
using UnityEngine;

public class StateIdle : FSMState<GameActor>
{
	public StateIdle()
	{}
	
	public override void Enter(GameActor a , int b)
	{}
	
	public override void Update (GameActor a)
	{
		UpdateState(a);
	}

	public override void Exit(GameActor a)
	{}
	 
	public override void UpdateState(GameActor entity)
	{
		if (entity.GetOwnerActor() != null && entity.GetOwnerActor().GetCurrentState() == eState.IDLE)
		{
			entity.GetOwnerActor().ChangeState(eState.KNOCK);
			entity.ChangeState(eState.KNOCK);
		}
	}
}
