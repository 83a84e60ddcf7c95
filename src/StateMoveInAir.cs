/*
 * Keeps the actor standing until it is more than 10 units past either camera limit point on x. It
 * is then put back under the main pool, its rescue dummy is despawned, it is unfrozen and made
 * visible, and it changes to NONE.
 */
using UnityEngine;

public class StateMoveInAir : FSMState<GameActor>
{
	public StateMoveInAir()
	{}
	
	public override void Enter(GameActor entity,int arg)
	{
		entity.ApplyAni(eMecanimState.Stand);
	}
	
	public override void Update (GameActor a)
	{
		MoveCamera moveCamera = Camera.main.GetComponent<MoveCamera>();
		// Without a MoveCamera on the main camera, the exit check never runs.
		if (null == moveCamera)
		{
			return;
		}
		
		if (a.transform.position.x < moveCamera._minusPosition.x - 10.0f || a.transform.position.x > moveCamera._plusPosition.x + 10.0f)
		{
			UpdateState(a);
		}
	}
	
	public override void Exit(GameActor a)
	{}
	
	public override void UpdateState(GameActor entity)
	{
		// Without a main pool only the change to NONE happens.
		if (null != GamePoolManager.Instance.MainPool)
		{
	    	entity.transform.parent = GamePoolManager.Instance.MainPool.transform;
	    	
		    RescueActor actorObj = entity.GetComponent<RescueActor>();
		    if (null != actorObj)
		    {
		    	if (null != actorObj.Move_Dummy)
		    	{
		    		GamePoolManager.Instance.MainPool.Despawn(actorObj.Move_Dummy.transform);
		    		actorObj.Move_Dummy = null;
		    	}
		    }
		    entity.Freeze(false);
		    entity.ApplyVisible(true);
		}
		
		entity.ChangeState(eState.NONE);
	}
}
