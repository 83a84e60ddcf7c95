/*
 * Drops the actor straight down to the ground height measured on entry, with its head parts hidden
 * and the landing animation playing. Once it reaches the ground it switches to running, and
 * leaving the state turns off every hide-part mesh.
 */
using UnityEngine;

public class StateLanding : FSMState<GameActor>
{
	private float mY_ground = 0.0f;
	private float lSpeed = 0.0f;
	
	public StateLanding()
	{}
	
	public override void Enter(GameActor entity,int arg)
	{
		entity.ApplyAni(eMecanimState.Landing);
		
		ActorPart[] parts = entity.GetComponentsInChildren<ActorPart>();
		
		foreach (var tmp in parts)
		{
			if (tmp.bHead)
			{
				tmp.SetActive(false);
			}
		}
		
		mY_ground = Global.GetGroundHeight(entity.transform.position);
		// The speed makes the fall take about 0.3 s: starting 1.5 above the ground gives 5 units
		// per second.
		lSpeed = Mathf.Abs(( entity.transform.position.y - mY_ground ) / 0.3f);
	}
	
	public override void Update (GameActor a)
	{
		if (null != a.GetAnimator())
		{
			a.GetAnimator().speed = 1;
		}
		
		Vector3 moveVelocity = new Vector3(0 , -1, 0) * Time.deltaTime * lSpeed;

		a.transform.position += moveVelocity;
		
		// Setting y to the ground height removes the overshoot from the last frame's step.
		if (a.transform.position.y <= mY_ground)
		{
			Vector3 tmp = a.transform.position;
			tmp.y = mY_ground;
			a.transform.position = tmp;
			UpdateState(a);
		}
	}
	
	public override void Exit(GameActor entity)
	{
		HidePart[] parts = entity.GetComponentsInChildren<HidePart>();
		
		foreach (var p in parts)
		{
			p.SetMeshRender(false);
		}
	}
	
	public override void UpdateState(GameActor entity)
	{
		entity.ChangeState(eState.RUN);
	}
}
