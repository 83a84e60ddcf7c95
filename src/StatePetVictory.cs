/*
 * Walks a pet to a spot near the camera, then rests it. Enter aims at room position 1, moved to
 * camera x + 1.5 and 4 units further in z. Update walks toward it at PetData.RunSpeed/1000 units
 * per second and keeps y on the ground; RunSpeed 2000 gives 2 units per second.
 */
using UnityEngine;

public class StatePetVictory : FSMState<PetActor>
{
	private Vector3 target_position = Vector3.zero;

	public StatePetVictory()
	{
	}

	public override void Enter(PetActor entity, int arg)
	{
		entity.SetAnimationIndex(PetActor.Pet_State.MOVE);

		Vector3 ending_position = GameStageManager.Instance.GetRoomManager.GetPosition (1);
		ending_position.x = Camera.main.transform.position.x + 1.5f;
		ending_position.z = ending_position.z + 4.0f;

		target_position = ending_position;

		Vector3 moving_dir = target_position - entity.transform.position;
		moving_dir.y = 0;
		entity.transform.rotation = Quaternion.LookRotation (moving_dir);
	}
		
	public override void Update(PetActor entity)
	{
		// Vector3.zero marks arrival. Once the pet snaps to the target, plays TIRED and faces -z,
		// Update stops moving it.
		if (target_position != Vector3.zero)
		{
			Vector3 moving_dir = target_position - entity.transform.position;
			moving_dir.y = 0f;

			Vector3 vel = entity.PetData.RunSpeed/1000f * moving_dir.normalized * Time.smoothDeltaTime;
			vel.y = 0;
			// A step that would overshoot, or a zero step, snaps the pet straight to the target.
			if ((vel.magnitude >= moving_dir.magnitude) || (vel == Vector3.zero))
			{
				entity.transform.position = target_position;
				entity.SetAnimationIndex (PetActor.Pet_State.TIRED);

				target_position = Vector3.zero;
				entity.transform.rotation = Quaternion.LookRotation (new Vector3(0, 0, -1));
			}
			else
			{
				entity.transform.position += vel;
			}

			Vector3 new_position = entity.transform.position;
			float height = Global.GetGroundHeight (new_position);
			new_position.y = height;
			entity.transform.position = new_position;
		}
	}

	public override void Exit(PetActor entity)
	{
	}

	public override void UpdateState(PetActor entity)
	{
	}
}
