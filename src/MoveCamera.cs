/*
 * Scene camera controller: Awake starts loading and loads the design tables, and InitializeCamera
 * grabs the main camera and centres it on x between _minusPosition and _plusPosition. Update then
 * eases the camera toward the target set by SetPosition or SetEndMove at fCameraSpeed units per
 * second. Nothing moves until InitializeCamera has run, because Update returns while MainCamera is
 * null. Shake requests are forwarded to a CameraShake component on the same object.
 */
using UnityEngine;
using System;
using Thinksquirrel.Utilities;

[Serializable]
public class MoveCamera : MonoBehaviour {
    GameObject MainCamera;

    public int MapLevel = 1;
	public int TestCharacterLevel = 1;

	public Type_Class TestCharacterClass;
	public int TestWeapon;
	public bool TestMagnetic = false;
	public int TestFlare;
	public bool TestSpecial = false;
	public bool TestCallFriend = false;
	public bool TestFence = false;
	public int TestPet = 6301;

    public float moveSpeed = 2f;
    public float accelerationSpeed = 10f;
    private Vector3 target = Vector3.zero;
    private bool bCameraMove = false;
    private float fCameraMoveTime = 0f;
    private float fCameraSpeed = 10f;
    private bool m_bOver = false;
    public bool bGameOver { get { return m_bGameOver; } set { m_bGameOver = value; } }
    private bool m_bGameOver = false;
    public Vector3 _minusPosition { get { return m_MovingStartPos; } set { m_MovingStartPos = value; } }
    private Vector3 m_MovingStartPos = new Vector3();
    public Vector3 _plusPosition { get { return m_MovingEndPos; } set { m_MovingEndPos = value; } }
    private Vector3 m_MovingEndPos = new Vector3();

    private CameraShake cjCameraShake;

    private void Awake()
    {
		Global.SetLoading();

        // DB 로드
        Global.LoadDesignTable();
    }

	private void Start () {
        // camera shake script
        cjCameraShake = GetComponent<CameraShake>();
	}

	private void Update () {
        if (null == MainCamera) return;

        UpdateCamera();
	}

    public void InitializeCamera()
    {
        MainCamera = Camera.main.gameObject;

        // Example: bounds at x -4 and 10 put the camera at x 3.
        MainCamera.transform.position = new Vector3((_minusPosition.x + _plusPosition.x) / 2, MainCamera.transform.position.y, MainCamera.transform.position.z);
    }

    void UpdateCamera()
    { 
        if (MainCamera != null)
        {
            Vector3 worldPos = MainCamera.transform.position;

            if (bCameraMove)
            {
                // Without a pending move, the target equals the current position, so the branch
                // below does nothing.
                worldPos = target;
            }
            
            if (worldPos != MainCamera.transform.position)
            {
                // 월드와 카메라 위치를 동일하게 해준다.
                Vector3 toPos = (worldPos - MainCamera.transform.position).normalized * Time.deltaTime * fCameraSpeed;

                // Snaps and ends the move when the step would overshoot: with 0.1 left and a 0.16
                // step (10 × 0.016 s), the camera lands exactly on target.
                if (toPos.magnitude > (worldPos - MainCamera.transform.position).magnitude)
                {
                    MainCamera.transform.position = worldPos;
                    bCameraMove = false;
                }
                else
                {
                    MainCamera.transform.position += toPos;
                } 
                
                fCameraMoveTime += Time.deltaTime;
            }
        }
    }

    public void JoystickStart()
    {
        // Cancels any pending move, so the camera stays where it is from the next frame on.
        bCameraMove = false;
    }

    public void SetPosition (Vector3 pos)
    {
        fCameraMoveTime = 0f;
        bCameraMove = true;
        // Keeps the camera's current y and z so that only x changes; MainCamera is assigned by
        // InitializeCamera, so calling this earlier throws.
        target = new Vector3(pos.x, MainCamera.transform.position.y, MainCamera.transform.position.z);
    }

    public void SetEndMove(Vector3 pos)
    {
        fCameraMoveTime = 0f;
        bCameraMove = true;
        // Unlike SetPosition, this moves the camera on all three axes toward pos.
        target = pos;
    }

    public void GameOver(bool bOver = true)
    {
        m_bOver = bOver;
    }

    public void DoShake()
    {
        
        // The parameterless shake is skipped while a shake is running, whereas the detailed
        // overload below always starts one.
        if ((cjCameraShake != null) && (!cjCameraShake.IsShaking()))
        {
            cjCameraShake.Shake();
        }
    }
    
    public void DoShake(CameraShake.ShakeType shakeType, int shakes, Vector3 distance, Vector3 speed, float decay, float speedDecay, float delay, float duration, bool synchronized)
    {
        if (cjCameraShake != null)
        {
            cjCameraShake.Shake(shakeType, shakes, distance, speed, decay, speedDecay, delay, duration, synchronized);
        }
    }
    
    // The camera follows the player's drags between _minusPosition and _plusPosition.
    public bool _ismove = false;

    // The camera is on its way to a target set by SetPosition or SetEndMove.
    public bool bMoveme { get { return bCameraMove; } }

    // Whether the camera turns to look at its target; skills that take over the view switch it off.
    public bool m_bLookAt = true;
    public void LookAtEnable(bool enable)
    {
        m_bLookAt = enable;
    }

    public Vector3 position { get { return transform.position; } }
}
