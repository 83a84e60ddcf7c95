// Stand-in for the EasyTouch plug-in (EasyTouch, EasyJoystick, Gesture, MovingJoystick): no touches arrive, so its events never fire; the values only hold what is set.
using UnityEngine;

public class EasyTouch : MonoBehaviour
{
	public enum SwipeType
	{
		Left,
		Right,
	}

	public delegate void TouchStartHandler(Gesture gesture);
	public delegate void TouchDownHandler(Gesture gesture);
	public delegate void TouchUpHandler(Gesture gesture);
	public delegate void TouchCancelHandler(Gesture gesture);

	public static event TouchStartHandler On_TouchStart;
	public static event TouchDownHandler On_TouchDown;
	public static event TouchUpHandler On_TouchUp;
	public static event TouchCancelHandler On_Cancel;
}

public class Gesture
{
	public int fingerIndex;
	public Vector2 position;
	public Vector2 deltaMoveVec;
	public EasyTouch.SwipeType swipe;
	public bool isTap;
	public GameObject pickObject;
	public GameObject pickedObject;

	// The touch's screen point at depth z.
	public Vector3 GetTouchToWorldPoint(float z)
	{
		return new Vector3(position.x, position.y, z);
	}

	public Vector3 GetTouchToWorldPoint(float z, bool worldZ)
	{
		return new Vector3(position.x, position.y, z);
	}
}

public class EasyJoystick : MonoBehaviour
{
	public delegate void JoystickMoveHandler(MovingJoystick move);
	public delegate void JoystickMoveEndHandler(MovingJoystick move);

	public static event JoystickMoveHandler On_JoystickMove;
	public static event JoystickMoveEndHandler On_JoystickMoveEnd;
}

public class MovingJoystick
{
	public Vector2 joystickAxis;
}
