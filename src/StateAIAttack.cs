/*
 * Runs the helper's attack round. Enter refreshes the target, picks a head or body part with a
 * coin flip and has the actor attack it once. Update returns to STAY after NextStateTime (1.5 s,
 * or arg in milliseconds), and some classes repeat the attack or end it early. Exit stops
 * class-specific firing.
 */
using UnityEngine;

public class StateAIAttack : FSMState<PlayerAI>
{
	private GameObject target_hit_object = null;
	private float timer = 0f;

	public StateAIAttack()
	{
	}

	public override void Enter(PlayerAI entity, int arg)
	{
		target_hit_object = null;

		if (arg != 0)
		{
			NextStateTime = arg/1000.0f;
		}
		else
		{
			NextStateTime = 1.5f;
		}
		NextStateDeltaTime = 0.0f;

		PlayerActor player = Global.GetPlayerActor ();
		// If the main player is paused, the round ends at once.
		if ( (null != player) && (player.IsPause == true))
		{
			ChangeState_Ready(entity);
			return;
		}

		entity.Update_Target ();

		if (null != entity.AttackTarget)
		{
			int random_value = UnityEngine.Random.Range (0, 100000);
			bool random_head = false;
			// Values 0 to 50000 out of 0 to 99999 make a head roll slightly more than half the
			// time.
			if (random_value <= 50000)
			{
				random_head = true;
			}

			GameObject target_hit_colider = null;

			GameActor mob = entity.AttackTarget.GetComponent<GameActor> ();
			if (null != mob) 
			{
				ActorPart[] parts = entity.AttackTarget.GetComponentsInChildren <ActorPart>();
				// The loop keeps overwriting, so the last part whose flag matches is used.
				foreach (ActorPart p in parts)
				{
					if (random_head == p.bHead)
					{
						target_hit_colider = p.gameObject;
					}
				}
			}
			else
			{
				BossActor boss = entity.AttackTarget.GetComponent<BossActor> ();
				if (null != boss)
				{
					BossPartInfo[] parts = entity.AttackTarget.GetComponentsInChildren <BossPartInfo>();
					foreach (BossPartInfo p in parts)
					{
						if (random_head == p.bWeakPoint)
						{
							target_hit_colider = p.gameObject;
						}
					}
				}
			}
				
			if (null != target_hit_colider)
			{
				entity._AIOwner.Attack (target_hit_colider.transform.position, target_hit_colider.gameObject);
				target_hit_object = target_hit_colider.gameObject;
			}
			else
			{
				// A target with no matching part is dropped so a later round can pick another.
				entity.AttackTarget = null;
			}
		}
	}

	public override void Update(PlayerAI entity)
	{
		if (IsNextState())
		{
			ChangeState_Ready(entity);
			return;
		}
		else
		{
			// Zyden attacks again every frame while the state lasts, and a refused attack ends the
			// round early.
			if (entity._AIOwner.Charactor.Class == (int)Type_Class.Zyden)
			{
				if (entity.AttackTarget != null)
				{
					int random_value = UnityEngine.Random.Range (0, 100000);
					bool random_head = false;
					if (random_value <= 50000)
					{
						random_head = true;
					}
						
					ActorPart[] parts = entity.AttackTarget.GetComponentsInChildren <ActorPart>();
					ActorPart target_part = null;
					foreach (ActorPart p in parts)
					{
						if (random_head == p.bHead)
						{
							target_part = p;
						}
					}

					if (null != target_part) {
						if (!entity._AIOwner.Attack (target_part.transform.position, target_part.gameObject)) {
							ChangeState_Ready (entity);
						}
					} else {
						entity.Update_Target ();
					}
				}
			}

			if (entity._AIOwner.Charactor.Class == (int)Type_Class.Victoria)
			{
				if (!((PlayerVictoria)entity._AIOwner).CanAI ())
				{
					ChangeState_Ready(entity);
				}
			}

			if (entity._AIOwner.Charactor.Class == (int)Type_Class.Zaha)
			{
				// timer is not reset in Enter, so it carries over between rounds. Zaha repeats the
				// attack on the stored hit object every 0.3 s.
				timer -= Time.deltaTime;
				if (null != target_hit_object) 
				{
					if (timer < 0f)
					{
						timer = 0.3f;
						entity._AIOwner.Attack (target_hit_object.transform.position, target_hit_object);
						entity.Update_Target ();
					}
				}
			}
		}
	}

	public override void Exit(PlayerAI entity)
	{
		// Exit undoes class-specific attack state: Zyden's fire is turned off, and Victoria is
		// told the AI attack ended.
		if (entity._AIOwner.Charactor.Class == (int)Type_Class.Zyden)
		{
			PlayerZyden player_zyden = entity._AIOwner.GetComponent<PlayerZyden> ();
			if (null != player_zyden) {
				player_zyden.EnableFire (false);
			}
		}
		else
		{
			if (entity._AIOwner.Charactor.Class == (int)Type_Class.Victoria)
			{
				((PlayerVictoria)entity._AIOwner).AIAttackEnd ();
			}
		}
	}

	public virtual void ChangeState_Ready(PlayerAI entity)
	{
		entity.ChangeState(eState.STAY);
	}
	public override void UpdateState(PlayerAI entity)
	{
		ChangeState_Ready(entity);
	}
}
