/*
 * Plays an NPC's death by shrinking it to nothing, then removes it. Enter disables the colliders
 * on all its parts, plays the Die animation and records the actor's scale. Update shrinks the
 * actor each frame and spawns the death effect and the drop once, near the end. UpdateState hides
 * the actor, restores its scale, destroys it and moves it to NONE.
 */
using UnityEngine;

public class StateGoldDie : FSMState<GameActor>
{
	float scale;
	Vector3 vOldScale;

	bool pareffCreated;

	public override void Enter ( GameActor entity, int arg )
	{
		// arg is in milliseconds, and 0 falls back to one second.
		if( arg != 0 )	NextStateTime = arg * 0.001f;
		else					NextStateTime = 1f;

		NextStateDeltaTime = 0;
		
		ActorPart[] parts = entity.GetComponentsInChildren<ActorPart>();
		
		foreach( ActorPart part in parts )
		{
			part.ApplyColliderEnable( false );
		}
	
		entity.bStopAni = false;
		entity.GetAnimator().speed = 1f;

		if( entity.IsBoss () )
		{
			entity.SetShadow( false );
		}

		entity.ApplyAni( eMecanimState.Die );

		pareffCreated = false;

		vOldScale = entity.transform.localScale;

		// The shrink rate is chosen so a unit scale reaches zero as time runs out: 500 ms gives a
		// rate of 2 per second.
		scale = 1f / NextStateTime;
	}
	
	public override void Update (GameActor me)
	{
		AnimSpeed = me.GetAnimator ().speed;

		if( IsNextState() )
		{
			UpdateState( me );
		}
		else
		{
			float tmpTime = NextStateTime - NextStateDeltaTime;

			// The effect and the drop happen once, when under 0.3 s remain; with the default one
			// second, that is after 0.7 s.
			if(pareffCreated == false && tmpTime < 0.3f)
			{
				Quaternion rotation = Quaternion.identity;
				rotation.eulerAngles = new Vector3 (-90f , 0f , 0f);
				Vector3 vPos = me.transform.position;

				GameParticleManager.Instance.Spawn(me.GetNPCData().DeathEffect,vPos, rotation);

				me.HandleDrop();

				pareffCreated = true;
			}

			float fTemp = scale * Time.smoothDeltaTime;
			// The new size comes from the x scale alone and is clamped at zero, so the actor
			// always shrinks uniformly.
			fTemp = Mathf.Max( 0f , me.transform.localScale.x - fTemp );
			me.transform.localScale = new Vector3( fTemp , fTemp , fTemp );
		}
	}

	public override void Exit (GameActor a)
	{
	}
	
	public override void UpdateState ( GameActor entity )
	{
		entity.SetMeshRenderEnable (false);

		// The scale recorded in Enter is put back before the actor is destroyed.
		entity.transform.localScale = vOldScale;

		entity.DestroyActor ();

		entity.ApplyState( eState.NONE, 0 );


    }   
}
