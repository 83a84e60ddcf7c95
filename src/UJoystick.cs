/*
 * Moves the player sideways from joystick events, keeps it between two markers under the main
 * camera, and scrolls the camera along with it. OnMove and OnMoveEnd only store the stick's x axis
 * in DirX. Update applies DirX each frame unless the player is in a hit state.
 */
using UnityEngine;

public class UJoystick : MonoBehaviour
{
	public  float DirX;

	public float Speed = 3.0f;
	// Use this for initialization
	void Start () 
	{
		DirX = 0;
	}

	void Update()
	{
		PlayerActor actor = Global.GetPlayerActor();

		if( actor.mbHit )
		{
			return;
		}

		if (DirX == 0)
		{
			return;
		}

		Vector3 old_position = actor.transform.position;

		Vector3 position = actor.transform.position;

		// For example, DirX 0.5 at Speed 3 over a 0.02 s frame moves 0.03 units.
		position.x += DirX * Speed * Time.deltaTime;

		//start, end position
		GameObject left_point =Global.GetChildObject(Camera.main.gameObject, "PlayerStartPosition" ) as GameObject;
		GameObject right_point =Global.GetChildObject(Camera.main.gameObject, "PlayerEndPostion" ) as GameObject;

		if (position.x < left_point.transform.position.x)
		{
			position.x = left_point.transform.position.x;
		}
		else if (position.x > right_point.transform.position.x)
		{
			position.x = right_point.transform.position.x;
		}

		actor.transform.position = position;


		MoveCamera cameraMove = Camera.main.gameObject.GetComponent<MoveCamera>();

		if( null != cameraMove && cameraMove._ismove == true)
		{
			Vector3 cameraPosition = Camera.main.transform.position;

			// The camera step is the player's actual step after clamping, divided by
			// GetSpeedWitch, and is then held inside the MoveCamera limits.
			float mov = (actor.transform.position.x - old_position.x) / actor.GetSpeedWitch();

			cameraPosition.x += mov;

			if( cameraPosition.x < cameraMove._minusPosition.x )
			{
				cameraPosition.x = cameraMove._minusPosition.x;
			}
			else if( cameraPosition.x > cameraMove._plusPosition.x )
			{
				cameraPosition.x = cameraMove._plusPosition.x;
			}

			Camera.main.transform.position = cameraPosition;
		}	
		

		// Dir is 1 for right and -1 for left. Zero input returns earlier and never reaches this
		// point.
		if(DirX > 0)
		{
			actor.GetAnim().SetFloat("Dir" , 1.0f);

		}
		else
		{
			actor.GetAnim().SetFloat("Dir" , -1.0f);
		}
		
		actor.SetAni(PlayerActor.State.MOVE);
	}

	void OnMove(MovingJoystick move)
	{
		DirX = move.joystickAxis.x;
	}
	
	void OnMoveEnd(MovingJoystick move)
	{
		DirX = 0;
	}

	#region onMove
	/// <summary>
	/// Handlers are added here each time the object is enabled and are removed when it is
	/// disabled.
	/// </summary>
	void OnEnable()
	{
		EasyJoystick.On_JoystickMove += OnMove;
		EasyJoystick.On_JoystickMoveEnd += OnMoveEnd;
	}

	void OnDisable()
	{
		EasyJoystick.On_JoystickMove -= OnMove;
		EasyJoystick.On_JoystickMoveEnd -= OnMoveEnd;
	}
	#endregion
	

	/// <summary>While input is off the hero stands still and the stick is ignored.</summary>
	public void SetInputEnable(bool enable)
	{
		if (!enable)
			DirX = 0;
		// Disabling also stops Update and triggers OnDisable, so no joystick event can set DirX
		// again until the component is re-enabled.
		enabled = enable;
	}
}
