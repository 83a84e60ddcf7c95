/*
 * Plays the wrong-hit animation on entry, then, once the timer runs out, unfreezes the actor and
 * makes it visible again without changing state.
 */
using UnityEngine;

public class StateCry : FSMState<GameActor>
{
	public StateCry()
	{}
	
	public override void Enter(GameActor entity,int arg)
	{
		if (arg != 0)
		{
			// The argument is in milliseconds and 0 falls back to one second, so 2500 gives 2.5 s.
			NextStateTime = arg/1000.0f;
		}
		else
		{
			NextStateTime = 1.0f;
		}
		NextStateDeltaTime = 0.0f;
		
		entity.ApplyAni(eMecanimState.WrongHit);
	}
	
	public override void Update (GameActor a)
	{
		if(IsNextState())
		{
			UpdateState(a);
		}
	}
	
	public override void UpdateState(GameActor entity)
	{
		entity.Freeze(false);
		entity.ApplyVisible(true);
	}
	
	public override void Exit(GameActor a)
	{}
	 
}
