/*
 * Hides the actor's parts, and also turns off its collider if it is buried. After the timer it is
 * put back under the main pool, its Move_Dummy is despawned, it is unfrozen and made visible, and
 * it changes to NONE.
 */
using UnityEngine;

public class StateRescueDisappear : FSMState<GameActor>
{
	public StateRescueDisappear()
	{}
	
	public override void Enter(GameActor entity,int arg)
	{
		if (arg != 0)
		{
			// Milliseconds become seconds, and 0 selects 0.7 s, so 1200 gives 1.2 s.
			NextStateTime = arg/1000.0f;
		}
		else
		{
			NextStateTime = 0.7f;
		}
		NextStateDeltaTime = 0.0f;
		
		if (entity.IsBuried())
			entity.SetCollider(false);
		
		ActorPart[] parts = entity.GetComponentsInChildren<ActorPart>();
		foreach (ActorPart p in parts)
		{
			p.SetActive(false);
		}
	}
	
	public override void Update (GameActor a)
	{
		if(IsNextState())
		{
			UpdateState(a);
		}
	}
	
	public override void Exit(GameActor a)
	{} 
	 
	public override void UpdateState(GameActor entity)
	{
		// Without a main pool the actor is only switched to NONE.
		if (null != GamePoolManager.Instance.MainPool)
		{
	    	entity.transform.parent = GamePoolManager.Instance.MainPool.transform;
	    	
		    if (null != entity.Move_Dummy)
		    {
		    	GamePoolManager.Instance.MainPool.Despawn(entity.Move_Dummy.transform);
		    	entity.Move_Dummy = null;
		    }
		    
		    entity.Freeze(false);
		    entity.ApplyVisible(true);
		}
		
		entity.ChangeState(eState.NONE);
	}
}
