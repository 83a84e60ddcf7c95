/*
 * Runs the wander state. Enter picks a direction along x, and Update walks the actor at 2 units
 * per second between the first and last room positions, turning back at either end. After
 * NextStateTime (1 s, or arg in milliseconds) it goes to ATTACK.
 */
using UnityEngine;

public class StateAIMove : FSMState<PlayerAI>
{
	private Vector3 moving_vector;
	private float first_position;
	private float last_position;

	private float moving_speed = 2f;

	public StateAIMove()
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
			NextStateTime = 1.0f;
		}
		NextStateDeltaTime = 0.0f;

		int length = GameStageManager.Instance.GetRoomManager.GetMaxLength ();

		if (null == entity.AttackTarget)
		{
			entity.Update_Target ();
		}

		// Without a target the direction is a 50/50 random pick; otherwise the actor heads toward
		// the target's x.
		if (entity.AttackTarget == null)
		{
			int random = UnityEngine.Random.Range (0, 100);
			if( random < 50 )
			{
				moving_vector = new Vector3 (-1, 0, 0);
			}
			else
			{
				moving_vector = new Vector3 (1, 0, 0);
			}
		}
		else if (entity.AttackTarget.transform.position.x > entity._AIOwner.transform.position.x)
		{
			moving_vector = new Vector3 (1, 0, 0);
		}
		else
		{
			moving_vector = new Vector3 (-1, 0, 0);
		}

		first_position = GameStageManager.Instance.GetRoomManager.GetPosition (1).x;
		last_position = GameStageManager.Instance.GetRoomManager.GetPosition (length).x;

		// Within 2 units of either end, the direction is forced inward, overriding the choice
		// above.
		if ((entity._AIOwner.transform.position.x + 2f) > last_position) {
			moving_vector.x = -1;
		} else if ((entity._AIOwner.transform.position.x - 2f) < first_position) {
			moving_vector.x = 1;
		}

		Animator ani = entity._AIOwner.GetAnim ();
		ani.SetFloat ("Dir", moving_vector.x);
		entity._AIOwner.SetAni (PlayerActor.State.MOVE);
	}

	public override void Update(PlayerAI entity)
	{
		if (IsNextState())
		{
			ChangeState_Attack(entity);
		}
		else
		{
			Vector3 moving = moving_vector * Time.smoothDeltaTime * moving_speed;
			Vector3 next_pos = entity._AIOwner.transform.position + moving;
			// Overshooting an end clamps x to that end and flips the direction for the next frame.
			if (next_pos.x > last_position) {
				moving_vector.x = -1;
				next_pos.x = last_position;
				entity._AIOwner.transform.position = next_pos;
			} else if (next_pos.x < first_position) 
			{
				moving_vector.x = 1;
				next_pos.x = first_position;
				entity._AIOwner.transform.position = next_pos;
			}
			else
			{
				entity._AIOwner.transform.position = next_pos;
			}
		}
	}

	public override void Exit(PlayerAI entity)
	{
	}

	public virtual void ChangeState_Attack(PlayerAI entity)
	{
		// Eri and Zaha restart this state through Enter, with a new direction and timer, instead
		// of going to ATTACK.
		if ((entity._AIOwner.Charactor.Class == (int)(Type_Class.Eri)) || (entity._AIOwner.Charactor.Class == (int)(Type_Class.Zaha)) )
		{
			Enter (entity, 0);
			return;
		}

		entity._AIOwner.SetAni (PlayerActor.State.STAND);
		entity.ChangeState(eState.ATTACK);
	}

	public override void UpdateState(PlayerAI entity)
	{
		ChangeState_Attack(entity);
	}
}
