/*
 * Moves, animates and scores the player character in a side-scrolling shooting stage. Touches,
 * buttons and a joystick slide it along an x-track between two markers found under the main
 * camera, and the camera follows at a rate scaled by the track lengths; touches that do not grab
 * the character fire shots. Init sets up the track, skills, shield and an intro turn, after which
 * StartWave unlocks input. Update then counts down immortality and runs the victory walk and zoom,
 * the camera glide started by SetMove, and artifact regeneration. Outgoing damage combines
 * character, weapon, buffs and artifacts, while incoming damage passes immortality and shield
 * charges before reducing the shared player HP.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerActor : MonoBehaviour
{
    /// <summary>
    /// SetAni writes these values into the Animator integer "State", and SetAni and mbHit read it
    /// back, so the numbers themselves are what the controller and those comparisons see.
    /// </summary>
    public enum State
    {
        STAND = 1,
        MOVE = 2,
        HIT = 3,
        ATTACK = 4,
        VICTORY = 5,
        DEFEAT = 6,
        DANCE = 7,
        OPENING = 8,
        STAND_IDLE = 9,
        SKILL_READY = 10,
        SKILL_FIRE = 11,
        SKILL_RETURN = 12,
        TALK = 13,
    }

    protected Animator anim; // 애니메이션
    protected PlayerSkill player_skill;
    /// <summary>
    /// True between JoystickStart and JoystickEnd; while it is set, TouchStart never treats a touch
    /// on the move collider as a drag, so the touch fires a shot instead.
    /// </summary>
    protected bool MovingStateCheck = false; // 이동 상태 체크  조이스틱
    /// <summary>
    /// Starts true, but Init sets it false at its end; while true, Update counts ImortalTime down,
    /// OnDamage ignores hits and OnNoHitEffectDamage skips the HP loss.
    /// </summary>
    public bool imortal = true;
    public float ImortalTime;
    /// <summary>
    /// Maps each finger index to whether that finger grabbed the character to drag it (true) or
    /// fired a shot (false); TouchStart adds the entry, TouchUp removes it, and TouchStart refuses
    /// a third finger.
    /// </summary>
    protected Dictionary<int, bool> _dicTouchCheck = new Dictionary<int, bool>();
    /// <summary>
    /// Time.time at which the last reload started; IsReload measures the reload duration from here,
    /// and ApplyMoveAttack2OutgameTime pushes it forward.
    /// </summary>
    protected float _tmpReload;
    public bool AutoAttack;
    public GameObject AutoTarget;
    /// <summary>
    /// A percentage: AutoTargeting rolls 0..9999 and searches only when the roll is at most this
    /// value times 100.
    /// </summary>
    public int RateInAutoTargeting = 70;
    /// <summary>
    /// Counts down in Update only while AutoAttack is on; a failed targeting roll sets it to 1
    /// second, and until it runs out AutoTargeting returns no target.
    /// </summary>
    protected float _autoTargetCoolTime;
    private GameObject _networkShield;
    protected int _shield;
    /// <summary>
    /// Assigning zero or less through this property despawns the shield particle, so the decrement
    /// in OnDamage that uses up the last charge also removes the visual; writing _shield directly
    /// would leave the effect in place.
    /// </summary>
    protected int _sheildCount //보호막
    {
        get { return _shield; }
        set
        {
            _shield = value;
            if (_shield <= 0)
            {
                if (null != _networkShield)
                {
                    GameParticleManager.Instance.Despawn(_networkShield);
                    _networkShield = null;
                }
            }
        }
    }

    public DBC_Attribute_Weapon _weapon
    {
        get { return _charWeapon; }
        set { _charWeapon = value; }
    }
    public DBC_Attribute_Char Charactor
    {
        get { return Active_Charactor; }
        set { Active_Charactor = value; }
    }
    /// <summary>
    /// Wraps the same flag as _ignoreTalk: while it is true TouchStart and TouchDown ignore input,
    /// BottonMovePress does nothing, and Update forces it on while the intro turn is running.
    /// </summary>
    public bool IsInputLocked // _:= 변수
    {
        get { return _ignoreTalk; }
        set { _ignoreTalk = value; }
    }

    /// <summary>
    /// Wraps _ignorSkill: while it is true, Attack returns false and AutoTargeting yields no
    /// target.
    /// </summary>
    public bool _igonre_Skill_point
    {
        get { return _ignorSkill; }
        set { _ignorSkill = value; }
    }

    /// <summary>
    /// Together with _underposition this sets the camera glide speed in UpdateMove: 20 units per
    /// second plus 20 more for every second since SetMove.
    /// </summary>
    private float _radmovepositon = 20f;
    /// <summary>
    /// Walk target chosen in SetAni(VICTORY); UpdateVictoryMove brings the player there and
    /// UpdateVictoryZoomin aims the camera at a point offset from it.
    /// </summary>
    private Vector3 _vikmovepositon;
    private float _underposition = 20f;

    protected bool _backGround = false;
    private bool _victoryans = false; //승리 포효영상

    /// <summary>
    /// Camera destination set by SetMove; only its x differs from where the camera was at that
    /// call.
    /// </summary>
    private Vector3 _movepos;
    /// <summary>
    /// Victory walk speed, chosen so the walk takes 0.5 seconds; UpdateVictoryZoomin reuses it for
    /// the camera.
    /// </summary>
    private float _speed;
    private float _times;
    private float _zoominTime;
    protected Vector3 _petStartposition;
    protected Vector3 _petEndposition;
    /// <summary>
    /// Seconds since SetMove; it raises the glide speed the longer the glide lasts.
    /// </summary>
    private float _movingrate;
    protected bool _ismove = false;
    /// <summary>
    /// Camera x as last seen by UpdateMove; each frame the player is shifted by the camera's x
    /// change since then, multiplied by _speedwitch.
    /// </summary>
    private float _witchmove;
    /// <summary>
    /// Ratio of player track length to camera track length, set only by CalcRate; the camera
    /// follows a player move of d by d / _speedwitch, and the player follows a camera glide of d by
    /// d * _speedwitch.
    /// </summary>
    protected float _speedwitch;
    /// <summary>
    /// X distance between the touch point and the player when a drag starts, so dragging keeps the
    /// grabbed spot under the finger instead of snapping the player to it.
    /// </summary>
    protected float _tmpWitchPos;

    public GameObject AI_NameUI;

    /// <summary>
    /// HP added once per second by UpdateArtifactHP, read from the HP_Restore artifact in Init;
    /// zero turns regeneration off in Update.
    /// </summary>
    private int _regeneration;
    private float _regenTime;
    private float _tmpDir;
    private PlayerGaugeSkill _pGaugeSkill;

    private DBC_Attribute_Weapon _charWeapon;
    private DBC_Attribute_Char Active_Charactor;
    private bool _ignoreTalk;
    private bool _ignorSkill;
    private float _tmpPower = 0f;
    private bool _isHelperMode = false;//조력자 모드
    private bool _isRelayMode = false;
    public PlayerGaugeSkill GaugeSkill
    {
        get
        {
            return _pGaugeSkill;
        }

        set
        {
            _pGaugeSkill = value;
        }
    }

    public bool IsSpecialMode()
    {
        return _isSpecial;
    }
    protected bool _isSpecial = false;

    public float GetSpeedWitch()
    {
        return _speedwitch;
    }

    public float TmpPower
    {
        get { return _tmpPower; }
        set { _tmpPower = value; }
    }

    public bool IsHelperMode
    {
        get { return _isHelperMode; }
        set { _isHelperMode = value; }
    }
    public bool IsRelayMode
    {
        get { return _isRelayMode; }
        set { _isRelayMode = value; }
    }

    void UpdateArtifactHP()
    {
        // The timer is reset to zero rather than reduced by one, so the overshoot is dropped: a
        // frame that reaches 1.03 seconds heals once and the 0.03 seconds are lost.
        _regenTime += Time.deltaTime;
        if (_regenTime >= 1.0f)
        {
            Global.CurrentPlayerAttribute.SetHPPlus(_regeneration);
            _regenTime = 0.0f;
        }
    }

    public void ClearTouch()
    {
        _dicTouchCheck.Clear();
    }
    void OnEnable()
    {
        _registerTouchEvent();
    }
    void OnDisable()
    {
        _unRegisterTouchEvent();
    }
    /// <summary>
    /// Subscribes only in scenes whose name contains "UIScene" or "Game", and _unRegisterTouchEvent
    /// repeats the test so it removes only what was added; these are static EasyTouch events, so
    /// OnDisable must remove them or they keep calling this object.
    /// </summary>
    void _registerTouchEvent()
    {
        if (!Application.loadedLevelName.Contains("UIScene") && !Application.loadedLevelName.Contains("Game"))
            return;

        EasyTouch.On_TouchStart += TouchStart;
        EasyTouch.On_TouchDown += TouchDown;
        EasyTouch.On_TouchUp += TouchUp;
        EasyTouch.On_Cancel += TouchUp;
    }
    void _unRegisterTouchEvent()
    {
        if (!Application.loadedLevelName.Contains("UIScene") && !Application.loadedLevelName.Contains("Game"))
            return;
        DisableTouch();
    }
    /// <summary>
    /// Public so other code can stop touch input without disabling the object; removing a handler
    /// that was never added is a no-op for C# events.
    /// </summary>
    public void DisableTouch()
    {
        EasyTouch.On_TouchStart -= TouchStart;
        EasyTouch.On_TouchDown -= TouchDown;
        EasyTouch.On_TouchUp -= TouchUp;
        EasyTouch.On_Cancel -= TouchUp;
    }
    #region MonoBehaviour
    void Awake()
    {
        Refresh_Shader(this.gameObject);

    }

    /// <summary>
    /// For every renderer, inactive children included, looks up a shader by the current shader's
    /// name with Shader.Find and assigns it back, rebinding the material to whatever shader is
    /// loaded under that name; since sharedMaterial is edited, every object using that material is
    /// affected.
    /// </summary>
    void Refresh_Shader(GameObject go)
    {
        Renderer[] listRenderer = go.GetComponentsInChildren<Renderer>(true);

        for (int i = 0; i < listRenderer.Length; ++i)
        {
            Material item = listRenderer[i].sharedMaterial as Material;
            if (item != null && item.shader != null)
            {
                string shaderName = item.shader.name;
                Shader newShader = Shader.Find(shaderName);
                if (newShader != null)
                {
                    listRenderer[i].sharedMaterial.shader = newShader;
                }
            }
        }
    }

    void Start()
    {

    }

    protected virtual void Update()
    {
        // The auto-target cooldown runs even before Init; everything after the _backGround test
        // waits until Init has run in a game scene.
        if (AutoAttack)
        {
            if (_autoTargetCoolTime > 0.0f)
                _autoTargetCoolTime -= Time.deltaTime;
        }

        if (_backGround == false)
            return;

        // Immortality ends when ImortalTime reaches zero; OnRelayStart and OnPlayerImmotal set
        // both fields to start it again.
        if (imortal == true)
        {
            ImortalTime -= Time.deltaTime;
            if (ImortalTime <= 0.0f)
            {
                imortal = false;
            }
        }

        // While the intro turn is being repeated by Invoke, input stays locked even if something
        // has cleared the flag.
        if (!_ignoreTalk)
        {
            if (IsInvoking("RepeatTalkRotation"))
            {
                if (_ignoreTalk == false)
                    _ignoreTalk = true;
            }
        }

        // Both run every frame after victory starts; once at their targets they keep reassigning
        // the same position, and the zoom keeps setting timeScale back to 1.
        if (_victoryans)
        {
            UpdateVictoryMove();
            UpdateVictoryZoomin();
        }

        UpdateMove();

        if (_regeneration != 0)
            UpdateArtifactHP();
    }
    #endregion

    #region Animation State Setting
    public void Stand()
    {
        SetAni(State.STAND);
    }

    public void OnHit()
    {
    }

    /// <summary>
    /// Fetches the Animator on first use, cancels any queued Invoke("Stand") so it cannot overwrite
    /// the new state, and then refuses every change once VICTORY is set, and STAND or HIT while
    /// SKILL_READY is set; the cancel runs before those checks, so even a refused call drops a
    /// queued Stand.
    /// </summary>
    public void SetAni(State state)
    {
        if (null == anim)
            anim = GetComponent<Animator>();

        // Stand 나중에 실행 실패할 경우 모션을
        if (IsInvoking("Stand")) CancelInvoke("Stand");

        // 일반 state 일때는 적용되도록
        int pre = anim.GetInteger("State");
        if (pre == (int)State.VICTORY) return;   // 승리 했을 경우 적용 안됨
        if (pre == (int)State.SKILL_READY) //스킬세팅중 움직임에 끊김을 방지합니다.
        {
            if (state == State.STAND || state == State.HIT) return;
        }

        {
            int a = (int)state;
            anim.SetInteger("State", a);
            // Victory walk target: room marker 1 moved to the camera's x, 3 units further in z and
            // 0.2 above the ground there; speed is distance / 0.5 s, so a 6-unit walk gives _speed
            // 12.
            if (state == State.VICTORY)
            {
                GetSkill().buff_info.RemoveAll();

                Vector3 endMard = GameStageManager.Instance.GetRoomManager.GetMardPosition(1);
                endMard.x = Camera.main.transform.position.x;
                endMard.z += 3.0f;
                endMard.y = Global.GetGroundHeight(endMard) + 0.2f;

                _vikmovepositon = endMard;
                _speed = (endMard - transform.position).magnitude / 0.5f;
                _zoominTime = 0.0f;
                _times = 0.0f;

                // Unparenting from the camera lets the zoom move the camera without carrying the
                // player along.
                transform.parent = null;

                // The slowdown lasts until UpdateVictoryZoomin brings the camera to its point and
                // restores a time scale of 1.
                Time.timeScale = 0.3f;

                _victoryans = true;

                HideReload();
                GameStageManager.Instance.GetRoomManager.EnableFence(false);
                if (GameStageManager.Instance.Get_DropPet != null)
                    GameStageManager.Instance.Get_DropPet.ChangeState(eState.PET_VICTORY, 0);

                transform.rotation = Quaternion.identity;

                GameObject ingamehud = GameObject.Find("UIGameRoot");
                if (null != ingamehud)
                {
                    UVictoriaGauage uvg = ingamehud.GetComponentInChildren<UVictoriaGauage>();
                    if (null != uvg)
                        NGUITools.SetActive(uvg.gameObject, false);
                }
            }
        }
    }

    #endregion
    #region Touch

    /// <summary>
    /// Input is ignored while locked, when two fingers are already tracked, for a finger already
    /// tracked, or after the boss has died; every accepted touch is recorded with whether it drags.
    /// </summary>
    protected virtual void TouchStart(Gesture gesture)
    {
        if (_ignoreTalk)
            return;
        if (_dicTouchCheck.Count == 2)  //넘으면 드는거 그만
            return;

        if (_dicTouchCheck.ContainsKey(gesture.fingerIndex))
            return;
        if (null != GameStageManager.Instance && GameStageManager.Instance._isBossDead)
            return;

        int dkdk = gesture.fingerIndex;
        bool check = false;
        // Projected at the track's depth so its x can be compared with the player's x to get the
        // grab offset.
        Vector3 touchStartpos = gesture.GetTouchToWorldPoint(_petStartposition.z, true);
        if (null != gesture.pickedObject && !MovingStateCheck)
        {
            if (gesture.pickedObject.layer == LayerMask.NameToLayer("MoveCollider"))
            {
                // Only one finger may drag at a time: a second touch on the move collider while
                // another finger drags returns here, so it neither drags nor shoots and is not
                // recorded.
                foreach (var item in _dicTouchCheck.Values)
                {
                    if (item == true)
                        return;
                }
                _tmpWitchPos = touchStartpos.x - transform.position.x;
                check = true;
                _ismove = false;

                SetMoveButton(false);

            }

        }

        if (!check)
        {
            // A touch that does not start a drag is a shot: the aim point lies at the picked
            // object's depth, or at depth 0 when nothing was picked.
            GameObject pickedobj = gesture.pickedObject;
            touchStartpos = gesture.GetTouchToWorldPoint(0, true);
            if (gesture.pickedObject)
            {
                touchStartpos = gesture.GetTouchToWorldPoint(gesture.pickedObject.transform.position.z, true);
            }
            Global.CurrentPlayerAttribute.OnShot(pickedobj, touchStartpos);

        }

        _dicTouchCheck.Add(dkdk, check);
    }
    /// <summary>
    /// Moves only for fingers recorded as dragging, and not while IsLockMove is set. New x = finger
    /// x minus the grab offset, clamped between the PlayerStartPosition and PlayerEndPostion
    /// objects under the main camera: a finger at 3.0 with offset 0.5 gives 2.5, but with the end
    /// marker at 2.0 the player stops at 2.0.
    /// </summary>
    protected virtual void TouchDown(Gesture gesture)
    {
        if (_ignoreTalk)
            return;
        if (IsLockMove)
            return;
        if (null != GameStageManager.Instance && GameStageManager.Instance._isBossDead)
            return;
        if (!_dicTouchCheck.ContainsKey(gesture.fingerIndex))
            return;
        if (!_dicTouchCheck[gesture.fingerIndex])
            return;
        Vector3 touchPos = gesture.GetTouchToWorldPoint(_petStartposition.z, true);

        Vector3 tmpvec = transform.position;
        Vector3 movepos = transform.position;
        movepos.x = touchPos.x - _tmpWitchPos;
        GameObject StartPosition = Global.FindChild(Camera.main.gameObject, "PlayerStartPosition");
        GameObject EndPosition = Global.FindChild(Camera.main.gameObject, "PlayerEndPostion");


        if (movepos.x < StartPosition.transform.position.x)
        {
            movepos.x = StartPosition.transform.position.x;
        }
        else
        {
            if (movepos.x > EndPosition.transform.position.x)
            {
                movepos.x = EndPosition.transform.position.x;
            }
        }

        transform.position = movepos;

        #region camera coll
        //카메라와 플레이어의 움직임을 일치 시킴
        MoveCamera cam = Camera.main.gameObject.GetComponent<MoveCamera>();
        // The camera shifts by the player's actual x change divided by _speedwitch and is clamped
        // to MoveCamera's limits: a 1.0 move with _speedwitch 2 shifts it by 0.5.
        if (null != cam && cam._ismove)
        {
            Vector3 campos = Camera.main.transform.position;
            float addcampos = (transform.position.x - tmpvec.x) / _speedwitch;
            campos.x += addcampos;
            if (campos.x < cam._minusPosition.x)
                campos.x = cam._minusPosition.x;
            else if (campos.x > cam._plusPosition.x)
                campos.x = cam._plusPosition.x;


            Camera.main.transform.position = campos;



        }
        #endregion


        if (null == anim) return;

        // Facing comes from the gesture's swipe type; a drag with no left or right swipe still
        // moves the player but returns here before the MOVE animation is set.
        switch (gesture.swipe)
        {
            case EasyTouch.SwipeType.Left:
                {
                    anim.SetFloat("Dir", -1.0f);
                }
                break;

            case EasyTouch.SwipeType.Right:
                {
                    anim.SetFloat("Dir", 1.0f);
                }
                break;
            default:
                return;
        }

        // Move 상태
        SetAni(State.MOVE);

    }
    /// <summary>
    /// Also bound to On_Cancel. A finger that was dragging calls SetMoveButton(true); any tracked
    /// finger is then forgotten and the player returns to STAND, and untracked fingers are ignored.
    /// </summary>
    protected virtual void TouchUp(Gesture gesture)
    {
        if (null != GameStageManager.Instance && GameStageManager.Instance._isBossDead)
            return;

        if (!_dicTouchCheck.ContainsKey(gesture.fingerIndex))
            return;
        if (_dicTouchCheck[gesture.fingerIndex])
            SetMoveButton(true);
        _dicTouchCheck.Remove(gesture.fingerIndex);
        // 대기상태로
        Stand();
    }
    /// <summary>
    /// Only logs; _registerTouchEvent routes On_Cancel to TouchUp instead of this method.
    /// </summary>
    protected virtual void TouchCancel(Gesture gesture)
    {
        Debug.Log("Touch Cancel");
    }
    #endregion
    #region Joystick
    #region Button
    protected void SetMoveButton(bool b)
    {
    }


    protected virtual void BottonMoveUp(string buttonName)
    {
        SetAni(State.STAND_IDLE);
    }
    /// <summary>
    /// Acts on the actor returned by Global.GetPlayerActor, not necessarily this instance. Each
    /// call moves it by 1.8 units per second of smoothDeltaTime, left for "LeftMove" and right for
    /// any other name, clamped to the camera markers; at 0.02 seconds per frame the step is 0.036.
    /// </summary>
    protected virtual void BottonMovePress(string buttonName)
    {
        bool bleft = false;
        if (buttonName == "LeftMove")
            bleft = true;

        if (null == GameStageManager.Instance)
            return;
        if (GameStageManager.Instance._isBossDead)
            return;

        PlayerActor pa = Global.GetPlayerActor();
        if (null == pa)
            return;
        if (pa._ignoreTalk)
            return;
        if (buttonName == "LeftMove")
            pa.GetAnim().SetFloat("Dir", -1.0f);
        else
            pa.GetAnim().SetFloat("Dir", 1.0f);
        pa.SetAni(State.MOVE);

        float f = Time.smoothDeltaTime;
        Vector3 tmppos = pa.transform.position;
        Vector3 movepos = pa.transform.position;
        if (bleft)
        {
            movepos.x = pa.transform.position.x - (1.8f * f);
        }
        else
        {
            movepos.x = pa.transform.position.x + (1.8f * f);
        }
        GameObject StartPosition = Global.FindChild(Camera.main.gameObject, "PlayerStartPosition");
        GameObject EndPosition = Global.FindChild(Camera.main.gameObject, "PlayerEndPostion");


        if (movepos.x < StartPosition.transform.position.x)
        {
            movepos.x = StartPosition.transform.position.x;
        }
        else
        {
            if (movepos.x > EndPosition.transform.position.x)
            {
                movepos.x = EndPosition.transform.position.x;
            }
        }

        pa.transform.position = movepos;


        #region camera coll
        //카메라와 플레이어의 움직임을 일치 시킴
        MoveCamera cam = Camera.main.gameObject.GetComponent<MoveCamera>();
        if (null != cam && cam._ismove)
        {
            Vector3 campos = Camera.main.transform.position;
            // Uses that actor's ratio, so the camera follows the player that was actually moved.
            float addcampos = (pa.transform.position.x - tmppos.x) / pa.GetSpeedWitch();
            campos.x += addcampos;
            if (campos.x < cam._minusPosition.x)
                campos.x = cam._minusPosition.x;
            else if (campos.x > cam._plusPosition.x)
                campos.x = cam._plusPosition.x;


            Camera.main.transform.position = campos;



        }
        #endregion
    }
    #endregion
    #region Joystick
    protected virtual void JoystickStart(MovingJoystick joystick)
    {
        MovingStateCheck = true;


    }

    /// <summary>
    /// Adds the raw joystick x to the position on each call without scaling it by frame time, so
    /// the step per call equals the axis value; an axis of zero sets STAND_IDLE. The clamp and
    /// camera follow match the touch drag.
    /// </summary>
    protected virtual void JoystickMove(MovingJoystick joystick)
    {
        Vector3 tmpvec = transform.position;
        Vector3 movepos = transform.position;
        GameObject StartPosition = Global.FindChild(Camera.main.gameObject, "PlayerStartPosition");
        GameObject EndPosition = Global.FindChild(Camera.main.gameObject, "PlayerEndPostion");

        if (joystick.joystickAxis.x > 0)
        {
            movepos.x += joystick.joystickAxis.x;
            anim.SetFloat("Dir", 1.0f);
            SetAni(State.MOVE);
        }
        else if (joystick.joystickAxis.x < 0)
        {
            movepos.x += joystick.joystickAxis.x;
            anim.SetFloat("Dir", -1.0f);
            SetAni(State.MOVE);
        }
        else
        {
            SetAni(State.STAND_IDLE);
        }

        if (movepos.x < StartPosition.transform.position.x)
        {
            movepos.x = StartPosition.transform.position.x;
        }
        else
        {
            if (movepos.x > EndPosition.transform.position.x)
            {
                movepos.x = EndPosition.transform.position.x;
            }
        }

        transform.position = movepos;

        #region camera coll
        //카메라와 플레이어의 움직임을 일치 시킴
        MoveCamera cam = Camera.main.gameObject.GetComponent<MoveCamera>();
        if (null != cam && cam._ismove)
        {
            Vector3 campos = Camera.main.transform.position;
            float addcampos = (transform.position.x - tmpvec.x) / _speedwitch;
            campos.x += addcampos;
            if (campos.x < cam._minusPosition.x)
                campos.x = cam._minusPosition.x;
            else if (campos.x > cam._plusPosition.x)
                campos.x = cam._plusPosition.x;


            Camera.main.transform.position = campos;

        }
        #endregion
        if (null == anim) return;

    }

    /// <summary>
    /// Clearing the flag lets a touch on the move collider start a drag again.
    /// </summary>
    protected virtual void JoystickEnd(MovingJoystick joystick)
    {
        MovingStateCheck = false;
    }
    #endregion
    #endregion
    #region Anim Event

    /// <summary>
    /// The animation event's MethodValue names the sound to play.
    /// </summary>
    private void OnSound(AnimEvents e)
    {
        GameSoundManager.Instance.PlaySFX(e.MethodValue, false);
    }
    private void OnEffect(AnimEvents e)
    {
        // The effect appears at the event's attached object when it has one, otherwise at the
        // player.
        Vector3 vPos = transform.position;
        if (e.AttachedObject != null)
            vPos = e.AttachedObject.transform.position;

        GameClassParticleManager.Instance.CreateEffect(e.MethodValue, vPos);
    }
    #endregion
    #region Virtual Move

    /// <summary>
    /// Glides the camera toward _movepos at 20 + 20t units per second, where t is seconds since
    /// SetMove, so after 0.5 s the speed is 30. When a step would overshoot, the camera snaps to
    /// the target, the glide ends and the player stands. The player is then shifted by the camera's
    /// x change times _speedwitch.
    /// </summary>
    void UpdateMove()
    {
        if (!_ismove)
            return;

        float speed = _radmovepositon + (_underposition * _movingrate);
        Vector3 movepos = (_movepos - Camera.main.transform.position).normalized * Time.smoothDeltaTime * speed;

        if (movepos.magnitude > (_movepos - Camera.main.transform.position).magnitude)
        {
            Camera.main.transform.position = _movepos;
            _ismove = false;
            Stand();
        }
        else
            Camera.main.transform.position += movepos;

        #region camera coll

        float addcampos = Camera.main.transform.position.x - _witchmove;
        _witchmove = Camera.main.transform.position.x;
        Vector3 tmpmove = new Vector3(addcampos * _speedwitch, 0, 0);
        transform.position += tmpmove;
        _movingrate += Time.deltaTime;
        #endregion
    }

    /// <summary>
    /// Keeps the camera's y and z and changes only x; resetting _witchmove to the current camera x
    /// makes the first frame's player shift measure from here. The Animator must already exist,
    /// which Init ensures.
    /// </summary>
    public void SetMove(Vector3 Pos)
    {
        Vector3 movepos = Camera.main.transform.position;
        movepos.x = Pos.x;

        _movepos = movepos;
        _movingrate = 0.0f;
        _witchmove = Camera.main.transform.position.x;

        if (Camera.main.transform.position.x > Pos.x)
        {
            anim.SetFloat("Dir", -1.0f);
        }
        else
        {
            anim.SetFloat("Dir", 1.0f);

        }

        SetAni(State.MOVE);
        _ismove = true;

    }
    #endregion
    #region Virtual Vectory
    /// <summary>
    /// Waits 0.2 seconds of scaled time; with timeScale at 0.3 that is about 0.67 real seconds.
    /// After that it steps toward the target and snaps there when the step would reach it.
    /// </summary>
    protected void UpdateVictoryMove()
    {
        _times += Time.deltaTime;
        if (_times <= 0.2f)
            return;
        Vector3 radpos = _vikmovepositon - transform.position;
        Vector3 movepos = radpos.normalized * Time.deltaTime * _speed;

        if (movepos.magnitude >= radpos.magnitude)
        {
            transform.position = _vikmovepositon;
        }
        else
        {
            transform.position += movepos;
        }
    }

    /// <summary>
    /// Starts after 0.5 seconds of smoothDeltaTime, which timeScale also slows. It then moves the
    /// camera toward a point 1 up and 4 back in z from the walk target at the walk's speed, and on
    /// arrival sets the time scale back to 1.
    /// </summary>
    protected void UpdateVictoryZoomin()
    {
        _zoominTime += Time.smoothDeltaTime;
        if (_zoominTime <= 0.5f)
            return;
        Vector3 movepos = _vikmovepositon + new Vector3(0, 1, -4);
        Vector3 radpos = movepos - Camera.main.transform.position;
        Vector3 campos = radpos.normalized * Time.deltaTime * _speed;

        if (campos.magnitude >= radpos.magnitude)
        {
            Camera.main.transform.position = movepos;
            Time.timeScale = 1f;
        }
        else
        {
            Camera.main.transform.position += campos;
        }
    }
    #endregion

    #region Damage
    /// <summary>
    /// The victim is the collider object that was hit, and an ActorPart on it is checked before a
    /// BossPartInfo. A shielded part takes part.OnDamage(this) and only shows the effect. Otherwise
    /// the living parent GameActor takes CalcDamage by its NPC entity type and head flag, or 1
    /// without NPC data; bosses use their entity type and weak point flag.
    /// </summary>
    public virtual void SendDamage(GameObject victim, Vector3 hit_pos, int hit_type = 0)
    {
        ActorPart part = victim.GetComponent<ActorPart>();
        BossPartInfo bpart_info = victim.GetComponent<BossPartInfo>();

        Vector3 pos = hit_pos;
        // The effect position takes the victim's depth minus 0.5, whatever depth the hit point
        // had.
        pos.z = victim.transform.position.z - 0.5f;

        if (null != part)
        {
            if (part.bShield)
            {
                part.OnDamage(this);
                HitEffect(victim, pos, hit_type);
                return;
            }

            GameActor parentActor = part.parentObject.GetComponent<GameActor>();
            if (null != parentActor)
            {
                if (parentActor.HP <= 0)
                    return;

                NPCData data = parentActor.GetNPCData();

                GameSoundManager.Instance.PlayDelay(Global.CurrentPlayerAttribute.Char.Gethit_Sound, 0.2f, false);
                int damage = 1;
                if (data != null)
                    damage = CalcDamage(data.EntityType, part.bHead);

                HitEffect(parentActor.gameObject, pos, hit_type);
                parentActor.OnDamage(damage, pos, part.bHead);
            }
        }
        else if (null != bpart_info)
        {
            BossActor bossActor = bpart_info.parentObject.GetComponent<BossActor>();
            if (null != bossActor)
            {
                if (bossActor.Boss_HP <= 0)
                    return;

                int damage = CalcDamage((Type_Entity)(bossActor.Attribute_Boss.Entity_Type), bpart_info.bWeakPoint);

                HitEffect(bossActor.gameObject, pos, hit_type);
                bossActor.OnHit(damage, pos, bpart_info.bWeakPoint);
            }
        }
    }

    /// <summary>
    /// Converts the hit point to main-camera viewport coordinates, then to world space on the GUI
    /// camera at z 0, so the effect is drawn in the UI layer over the hit; victim and hit_type are
    /// not read here.
    /// </summary>
    public virtual void HitEffect(GameObject victim, Vector3 pos, int hit_type = 0)
    {
        Vector3 hitpos = pos;
        Vector3 viewpos = Camera.main.WorldToViewportPoint(hitpos);
        Camera uicam = NGUITools.FindCameraForLayer(LayerMask.NameToLayer("GUI"));
        viewpos = uicam.ViewportToWorldPoint(viewpos);
        viewpos.z = 0f;
        GameClassParticleManager.Instance.CreateEffect(Charactor.Gethit_Effect, viewpos);
        GameSoundManager.Instance.PlaySFX(Charactor.Gethit_Sound, false);
    }

    //CalcDamageInit
    public int CalcDamage()
    {
        // Character damage plus weapon base damage, multiplied by the strongest Attack buff when
        // it is positive (100 with 1.5 gives 150). Random.Range with int bounds excludes the
        // maximum, so -5..4 is added and the result is 145..154.
        int iDamage = Charactor.Damage;
        if (null != _weapon)
            iDamage += _weapon.Basic_Damage;

        PlayerSkill pSkill = GetSkill();
        if (null != pSkill)
        {
            float fBonusAttackRate = pSkill.buff_info.GetMaxBuffValue(Type_SkillFactor.Attack);
            if (fBonusAttackRate > 0f)
                iDamage = (int)(iDamage * fBonusAttackRate);
        }
        iDamage += UnityEngine.Random.Range(-5, 5);
        return iDamage;
    }
    public int CalcDamage(Type_Entity _Entity, bool bHeadShot = false)
    {
        // Two artifact bonuses are computed from the base value and truncated to int: base 100
        // with bonuses 10 and 5 gives 115. A headshot with a weapon multiplies by the weapon's
        // HeadShot_Bonus plus the artifact value, so 1.5 + 0.2 gives 115 × 1.7 = 195.5, stored as
        // 195.
        int iInitDamage = CalcDamage();

        int iLastDamage = iInitDamage;
        iLastDamage += (int)PlayerArtifact.GetValue(_Entity, Type_Artifact_SkillFactor.AttackPlus, iInitDamage);
        iLastDamage += (int)PlayerArtifact.GetValue(_Entity, Type_Artifact_SkillFactor.Monster_AddDamage, iInitDamage);
        if (bHeadShot && _weapon != null)
        {
            float fArtifactHeadShotBonus = PlayerArtifact.GetValue(_Entity, Type_Artifact_SkillFactor.HeadShotBonus, _weapon.HeadShot_Bonus);
            iLastDamage = (int)(iLastDamage * (_weapon.HeadShot_Bonus + fArtifactHeadShotBonus));
        }
        return iLastDamage;
    }

    public int CalcSpacialDamage()
    {
        // Skill damage plus the SpecialSkillDamage artifact value computed from it, plus the
        // weapon's skill damage; unlike CalcDamage there is no buff and no random spread.
        int iDamage = Charactor.Skill_Damage;
        int ispecialdamage = (int)(PlayerArtifact.GetValue(Type_Entity.None, Type_Artifact_SkillFactor.SpecialSkillDamage, (float)iDamage));
        iDamage = iDamage + ispecialdamage;
        if (null != _weapon)
            iDamage += _weapon.Skill_Damage;

        return iDamage;
    }

    protected virtual void OnVictoriaGauage()
    {

        // Finds every UVictoriaGauage under UIGameRoot, inactive ones included, and shows them
        // only for the Victoria and Zyden classes, hiding them for all others.
        GameObject ingamehud = GameObject.Find("UIGameRoot");
        if (null != ingamehud)
        {
            UVictoriaGauage[] uvg = ingamehud.GetComponentsInChildren<UVictoriaGauage>(true);
            foreach (var o in uvg)
            {
                if (null != o)
                {
                    if (Active_Charactor.Class == (int)Type_Class.Victoria
                        || Active_Charactor.Class == (int)Type_Class.Zyden
                        )
                        NGUITools.SetActive(o.gameObject, true);
                    else
                        NGUITools.SetActive(o.gameObject, false);
                }
            }
        }
    }

    /// <summary>
    /// Checks run in order: cooldown active, then a roll of 0..9999 above RateInAutoTargeting × 100
    /// (which also starts a 1-second cooldown), then skills ignored. Each clears the target; with
    /// the default 70, rolls 0..7000 pass, 7001 of 10000.
    /// </summary>
    protected virtual void AutoTargeting()
    {
        if (_autoTargetCoolTime > 0.0f)
        {
            AutoTarget = null;
            return;
        }

        int randnum = Random.Range(0, 10000);
        if (randnum > (RateInAutoTargeting * 100))
        {
            _autoTargetCoolTime = 1.0f;
            AutoTarget = null;
            return;
        }

        if (_ignorSkill)
        {
            AutoTarget = null;
            return;
        }


        AutoTarget = GetTargetInScreen();
    }
    /// <summary>
    /// In 800 of 1000 rolls it first tries the rescue actors in view, removing dead ones from the
    /// returned list (backwards so RemoveAt skips nothing) and picking one at random. Otherwise, or
    /// when none is left, it picks uniformly among on-screen actors that are targetable, alive, in
    /// attack mode and not in SPAWN or KNOCK, plus every on-screen boss.
    /// </summary>
    protected GameObject GetTargetInScreen()
    {
        if (null == GameStageManager.Instance.Get_WaveManager)
            return null;
        if (null == GameStageManager.Instance.Get_WaveManager.actorMng)
            return null;

        List<GameActor> gameactorList = GameStageManager.Instance.Get_WaveManager.actorMng.GetRescueActorInScreen();
        if (null != gameactorList)
        {
            if (gameactorList.Count > 0)
            {
                int teamdecision = UnityEngine.Random.Range(0, 1000);

                if (teamdecision < 800)
                {
                    for (int i = gameactorList.Count - 1; i >= 0; --i)
                    {
                        if (gameactorList[i].HP <= 0)
                            gameactorList.RemoveAt(i);
                    }
                    if (gameactorList.Count > 0)
                    {
                        int tartete = Random.Range(0, gameactorList.Count);
                        return gameactorList[tartete].gameObject;
                    }
                }
            }
        }
        List<GameActor> gameactorTemp = GameStageManager.Instance.Get_WaveManager.actorMng.GetAllActors();

        List<GameObject> tmplist = new List<GameObject>();
        tmplist.Clear();

        foreach (var item in gameactorTemp)
        {
            if (false == item.IsTargetable())
                continue;
            if (false == IsCamInScreen(item.transform.position))
                continue;
            if (item.HP <= 0)
                continue;
            if (item._bCanAttackMode == false)
                continue;
            eState estate = item.GetCurrentState();

            if (estate == eState.SPAWN ||
                estate == eState.KNOCK)
                continue;

            tmplist.Add(item.gameObject);
        }

        List<BossActor> bossListTemp =
                            GameStageManager.Instance.Get_WaveManager.actorMng.Boss_Actors;

        // Bosses are added with only the on-screen test, whatever their health or state.
        foreach (var item in bossListTemp)
        {
            if (false == IsCamInScreen(item.transform.position))
                continue;

            tmplist.Add(item.gameObject);
        }

        if (tmplist.Count == 0)
            return null;

        int iEnemyRandomTarget = Random.Range(0, tmplist.Count);
        return tmplist[iEnemyRandomTarget];
    }
    /// <summary>
    /// True only when the point lies strictly inside the screen rectangle in pixels and in front of
    /// the camera; the camera-local z test is needed because WorldToScreenPoint also gives x and y
    /// for points behind the camera.
    /// </summary>
    protected bool IsCamInScreen(Vector3 pos)
    {
        Vector3 screenPoint = Camera.main.transform.InverseTransformPoint(pos);
        Vector3 screenP = Camera.main.WorldToScreenPoint(pos);
        if ((screenP.x > 0 && screenP.x < Screen.width) && (screenP.y > 0 && screenP.y < Screen.height)
                && screenPoint.z > 0)
            return true;

        return false;
    }
    /// <summary>
    /// A single ActorPart is returned directly. With several, a 700-in-1000 roll picks the first
    /// head part and otherwise the first non-head part. If nothing matches the roll, for example
    /// every part is a head and the roll missed, it moves on to BossPartInfo children with the same
    /// rule on weak points, and returns null when neither matches.
    /// </summary>
    protected GameObject GetTargetPart(GameObject obj)
    {
        if (null != obj)
        {
            ActorPart[] aps = obj.GetComponentsInChildren<ActorPart>();
            if (aps.Length > 0)
            {
                GameObject HP_ActorPart = null;
                if (aps.Length == 1)
                {
                    HP_ActorPart = aps[0].gameObject;
                }
                if (aps.Length > 1)
                {
                    bool bHeadshot = UnityEngine.Random.Range(0, 1000) < 7 * 100 ? true : false;

                    for (int i = 0; i < aps.Length; ++i)
                    {
                        if (bHeadshot && aps[i].bHead)
                        {
                            HP_ActorPart = aps[i].gameObject;
                            break;
                        }
                        else if (!bHeadshot && !aps[i].bHead)
                        {
                            HP_ActorPart = aps[i].gameObject;
                            break;
                        }
                    }
                }

                if (null != HP_ActorPart)
                    return HP_ActorPart;
            }


            BossPartInfo[] ap2s = obj.GetComponentsInChildren<BossPartInfo>();
            if (ap2s.Length > 0)
            {
                GameObject HP_ActorPart = null;
                if (ap2s.Length == 1)
                {
                    HP_ActorPart = ap2s[0].gameObject;
                }
                if (ap2s.Length > 1)
                {
                    bool bHeadshot = UnityEngine.Random.Range(0, 1000) < 7 * 100 ? true : false;

                    for (int i = 0; i < ap2s.Length; ++i)
                    {
                        if (bHeadshot && ap2s[i].bWeakPoint)
                        {
                            HP_ActorPart = ap2s[i].gameObject;
                            break;
                        }
                        else if (!bHeadshot && !ap2s[i].bWeakPoint)
                        {
                            HP_ActorPart = ap2s[i].gameObject;
                            break;
                        }
                    }
                }

                if (null != HP_ActorPart)
                    return HP_ActorPart;
            }
        }

        return null;
    }
    #endregion

    #region prev WN
    protected virtual void InitCharacterSkillItem()
    {
        // The skill comes from the character's Special_Skill id; when the table has no entry,
        // GaugeSkill stays null, and DestroySkill checks for that.
        DBC_Attribute_Skill skill = DBC_Attribute_Skill.GetById(Charactor.Special_Skill);
        if (skill == null)
            return;

        GaugeSkill = gameObject.AddComponent<PlayerGaugeSkill>();
        GaugeSkill.Init(skill);
    }


    /// <summary>
    /// Ignored after boss death, after mission end, or while immortal. A shield charge absorbs a
    /// whole hit whatever its size; otherwise HP drops by dmg truncated toward zero, so 12.9 costs
    /// 12.
    /// </summary>
    public virtual void OnDamage(float dmg)
    {
        if (null != GameStageManager.Instance && GameStageManager.Instance._isBossDead)
            return;
        if (GameClearManager.Instance.IsMissionEnd)
            return;
        if (!imortal)
        {
            if (_sheildCount > 0)
            {
                _sheildCount--;
                return;
            }
            Global.CurrentPlayerAttribute.SetHPPlus(-(int)dmg);
            if (Global.CurrentPlayerAttribute.CurrentCharHP <= 0)
            {
                GameClearManager.Instance.OnPlayerDead();
            }
            else
            {
                //CameraEffect
                GameObject pobj = Global.FindChild(Camera.main.gameObject, "Effect_Position");

                if (null != pobj)
                {
                    // The hit flash is parented to the camera's Effect_Position marker, so it
                    // stays put on screen while the camera moves.
                    GameObject go2 = GameParticleManager.Instance.Spawn("Character_Gethit", pobj.transform.position);
                    go2.transform.parent = pobj.transform;
                }



            }
            // Vibration, the HIT animation and the Stand queued 0.5 s later also run on the
            // killing blow, after OnPlayerDead has been called.
            if (true == Global.bVibration)
            {
                Handheld.Vibrate();
            }
            SetAni(State.HIT);
            Invoke("Stand", 0.5f);
        }
    }

    /// <summary>
    /// Bypasses shield charges, the hit flash, vibration and the hit animation; immortality
    /// protects only the HP loss, and the death check still runs on every call.
    /// </summary>
    public virtual void OnNoHitEffectDamage(float dmg)
    {
        if (GameClearManager.Instance.IsMissionEnd)
            return;
        if (null != GameStageManager.Instance && GameStageManager.Instance._isBossDead)
            return;

        if (!imortal)
        {
            Global.CurrentPlayerAttribute.SetHPPlus(-(int)dmg );
        }

        if (Global.CurrentPlayerAttribute.CurrentCharHP <= 0)
        {
            GameClearManager.Instance.OnPlayerDead();
        }


    }



    /// <summary>
    /// Sets the time scale back to 1; as a parameterless method it can be scheduled by name with
    /// Invoke.
    /// </summary>
    void EndTimeSlow()
    {
        Time.timeScale = 1f;
    }


    /// <summary>
    /// Heals by the Blood artifact value computed from the victim's MaxHP, then reports the kill
    /// and scores it by NPC id; actors without NPC data are neither counted nor scored.
    /// </summary>
    public virtual void OnKill(GameActor death_actor)
    {
        if (null != GameStageManager.Instance && GameStageManager.Instance._isBossDead)
            return;

        NPCData data = death_actor.GetNPCData();
        if (data == null)
            return;
        int bloody = (int)(PlayerArtifact.GetValue(Type_Entity.None, Type_Artifact_SkillFactor.Blood, (float)(death_actor.GetNPCData().MaxHP)));
        if (bloody != 0)
            Global.CurrentPlayerAttribute.SetHPPlus(bloody);
        GameClearManager.Instance.OnMonsterKill(death_actor);
        Global.CurrentGameResult.ScoreNPCKill(data.ID);
    }


    /// <summary>
    /// The reload time is in milliseconds, adjusted by the ReloadTime artifact and converted to
    /// seconds: 1500 with -300 gives 1.2 s. A reload started at 10.0 reports true until 11.2, with
    /// remain_time 0.7 at 10.5 and negative values afterwards. With no weapon it always reports
    /// reloading, so Attack never fires.
    /// </summary>
    public bool IsReload(ref float remain_time)
    {
        if (null == _weapon)
        {
            Debug.Log("Not Weapon in PlayerActor IsReload");
            return true;
        }

        float arti_value = PlayerArtifact.GetValue(Type_Entity.None, Type_Artifact_SkillFactor.ReloadTime, _weapon.Reload_Time);
        float t = (_weapon.Reload_Time + arti_value) / 1000f;

        remain_time = t + _tmpReload - Time.time;
        if (Time.time < t + _tmpReload)
            return true;
        return false;
    }

    /// <summary>
    /// Clears the caller's list, then adds every actor whose 3D distance from start_pos is under 5
    /// units.
    /// </summary>
    protected virtual void GetTargets(Vector3 start_pos, ref List<GameActor> actor_list)
    {
        //예시
        actor_list.Clear();
        List<GameActor> actors = GameStageManager.Instance.Get_WaveManager.actorMng.GetAllActors();

        foreach (GameActor ga in actors)
        {
            float dist = Mathf.Abs(Vector3.Distance(start_pos, ga.transform.position));
            if (dist < 5f)
                actor_list.Add(ga);
        }
    }
    /// <summary>
    /// Sphere-casts a 0.2-radius ray from the screen point up to 50 units against six named layers
    /// and returns the first collider's object, or null when nothing is hit.
    /// </summary>
    protected virtual GameObject GetPickeGameObject(Vector2 position)
    {
        Ray ray = Camera.main.ScreenPointToRay(position);
        float sphereSize = 0.2f;
        RaycastHit hitInfo;

        LayerMask collLayerMask = 0;

        // Each named layer index is turned into one bit with a shift and OR-ed into the mask.
        collLayerMask = collLayerMask | 1 << LayerMask.NameToLayer("Ghost");
        collLayerMask = collLayerMask | 1 << LayerMask.NameToLayer("GhostCrushBullet");
        collLayerMask = collLayerMask | 1 << LayerMask.NameToLayer("Item");
        collLayerMask = collLayerMask | 1 << LayerMask.NameToLayer("RecoveryItem");
        collLayerMask = collLayerMask | 1 << LayerMask.NameToLayer("Default");
        collLayerMask = collLayerMask | 1 << LayerMask.NameToLayer("Wall");
        if (Physics.SphereCast(ray, sphereSize, out hitInfo, 50, collLayerMask))
            return hitInfo.collider.gameObject;

        return null;
    }
    #endregion
    #region CutScene
    /// <summary>
    /// Grants immortality for the given seconds; with dmg set, it also deals 1000 damage to every
    /// actor through actorMng.
    /// </summary>
    public virtual void OnRelayStart(float time, bool dmg = true)
    {
        ImortalTime = time;
        imortal = true;

        if (dmg && null != GameStageManager.Instance.Get_WaveManager && null != GameStageManager.Instance.Get_WaveManager.actorMng)
        {
            GameStageManager.Instance.Get_WaveManager.actorMng.OnAllActorDamage(1000.0f, true);
        }
    }

    #endregion
    #region Attck

    /// <summary>
    /// Refused when skills are ignored or a reload is still running. Otherwise it plays ATTACK,
    /// queues Stand 0.5 s later, and faces pickPos with pitch limited to 15 degrees. Euler x runs
    /// 0..360, with values near 360 looking up, so 270..345 becomes -15 and 15..90 becomes 15:
    /// aiming 30 down gives 15, and 350 is kept. The reload timer is not touched.
    /// </summary>
    public virtual bool Attack(Vector3 pickPos, GameObject pickObj)
    {
        if (_ignorSkill == true)
            return false;

        float remain_time = 0f;
        if (IsReload(ref remain_time))
            return false;

        // Anim
        SetAni(State.ATTACK);
        Invoke("Stand", 0.5f);

        //=====Aim
        Vector3 pos = pickPos - transform.position;
        Quaternion rot = Quaternion.LookRotation(pos);
        Vector3 eulerAngle = rot.eulerAngles;

        if (eulerAngle.x < 0)
            eulerAngle.x = 360.0f + eulerAngle.x;
        if (eulerAngle.x >= 270.0 && eulerAngle.x < 345.0f)
            eulerAngle.x = -15.0f;
        else if (eulerAngle.x > 15.0f && eulerAngle.x <= 90.0f)
            eulerAngle.x = 15.0f;

        rot.eulerAngles = eulerAngle;
        transform.rotation = rot;

        return true;
    }

    public void Reload()
    {
        if (null == _weapon)
        {
            Debug.Log("Not Weapon in PlayerActor Reload");
            return;
        }

        //arti
        float arti_value = PlayerArtifact.GetValue(Type_Entity.None, Type_Artifact_SkillFactor.ReloadTime, _weapon.Reload_Time);
        // Uses the same duration formula as IsReload; the sound plays for that many seconds, and
        // only when the duration is positive.
        float t = (_weapon.Reload_Time + arti_value) / 1000f;

        if (t > 0.0f)
        {
            GameSoundManager.Instance.PlayTime(Active_Charactor.Reload_Sound, t, false);
        }

        // Stamping the start time here is what makes IsReload report true for the next t seconds.
        _tmpReload = Time.time;

        // 리로드 UI
        ReloadUI(t);
    }

    /// <summary>
    /// Skipped for helpers and for the Zyden, Victoria and Eri classes; it also needs a SceneGame
    /// whose CharacterStatePanel holds a UReload.
    /// </summary>
    protected void ReloadUI(float time)
    {
        if (_isHelperMode)
            return;

        Type_Class eClass = (Type_Class)Charactor.Class;
        if (eClass == Type_Class.Zyden || eClass == Type_Class.Victoria || eClass == Type_Class.Eri)
            return;

        SceneGame sgame = Global.GetSceneGame();
        if (null == sgame)
            return;

        UReload urel = sgame.CharacterStatePanel.GetComponentInChildren<UReload>();
        if (null == urel)
            return;

        urel.OnReload(time);
    }
    /// <summary>
    /// Unlike ReloadUI, this hides the gauge for every class and for helpers.
    /// </summary>
    protected void HideReload()
    {
        SceneGame sgame = Global.GetSceneGame();
        if (null == sgame)
            return;

        UReload urel = sgame.CharacterStatePanel.GetComponentInChildren<UReload>();
        if (null == urel)
            return;

        urel.Hide();
    }

    /// <summary>
    /// Shows the fraction of bullets left: 1 - shots / BulletCount, capped, so 3 of 10 gives 0.7
    /// and 12 of 10 gives 0. Characters with one bullet or none are skipped, which also keeps the
    /// division away from zero.
    /// </summary>
    protected void ShotCountReload(int shotcount)
    {
        if (_isHelperMode)
            return;

        Type_Class eClass = (Type_Class)Charactor.Class;
        if (eClass == Type_Class.Zyden || eClass == Type_Class.Victoria || eClass == Type_Class.Eri)
            return;

        SceneGame sgame = Global.GetSceneGame();
        if (null == sgame)
            return;

        UReload urel = sgame.CharacterStatePanel.GetComponentInChildren<UReload>();
        if (null == urel)
            return;

        if (Charactor.BulletCount <= 1)
            return;

        float percent = Mathf.Min(1f, (float)shotcount / (float)Charactor.BulletCount);
        percent = 1f - percent;
        urel.OnShotReload(percent);
    }
    #endregion
    #region CouroutineNDelegate

    /// <summary>
    /// Outside game scenes it only clears _backGround, so Update stays idle. Here the Animator is
    /// fetched before any SetAni call and the track ends are read from the camera's markers before
    /// the player is placed on the track. _speedwitch is not set here; only CalcRate sets it.
    /// </summary>
    public virtual void Init(bool relay = false)
    {
        if (!Application.loadedLevelName.Contains("UIScene") && !Application.loadedLevelName.Contains("Game"))
        {
            _backGround = false;
            return;
        }

        IsRelayMode = relay;
        _backGround = true;
        _isSpecial = false;
        anim = GetComponent<Animator>();

        GameObject StartPosition = Global.FindChild(Camera.main.gameObject, "PlayerStartPosition");
        GameObject EndPosition = Global.FindChild(Camera.main.gameObject, "PlayerEndPostion");
        _petStartposition = StartPosition.transform.position;
        _petEndposition = EndPosition.transform.position;

        AutoAttack = false;
        AutoTarget = null;

        // The main player gets a PlayerSkill, starts at the centre of the track and rides on the
        // camera; a helper appears at the start marker with an appear effect and a name tag 1.1
        // above it, and is not parented to the camera.
        if (!IsHelperMode)
        {
            player_skill = gameObject.AddComponent<PlayerSkill>();
            player_skill.Init();

            Vector3 centerpos = (_petStartposition + _petEndposition) / 2f;
            _witchmove = centerpos.x;
            transform.position = new Vector3(centerpos.x, StartPosition.transform.position.y, StartPosition.transform.position.z);
            transform.parent = Camera.main.transform;

            OnVictoriaGauage();
            InitCharacterSkillItem();
        }
        else
        {
            transform.position = _petStartposition;
            GameParticleManager.Instance.Spawn("Friend_Appear", _petStartposition);
            GameSoundManager.Instance.PlaySFX("StoreItem_Friend", false);

            Transform nameui = GamePoolManager.Instance.MainPool.Spawn("FriendName");
            if (null != nameui)
            {
                AI_NameUI = nameui.gameObject;
                Vector3 uipos = transform.position;
                uipos.y += 1.1f;
                AI_NameUI.transform.position = uipos;
                AI_NameUI.transform.parent = transform;
            }
            SetTransparency();
        }

        GameSoundManager.Instance.InitPlayerSound(Charactor);
        _ignoreTalk = true;
        _igonre_Skill_point = true;
        _victoryans = false;

        // Input stays locked here; a main player on a fresh start turns to face y 180 for the talk
        // and begins the turn-back 0.2 s later, while a relay start stands and calls StartWave at
        // once.
        if (!IsHelperMode)
        {
            if (!relay)
            {
                Quaternion rot = Quaternion.identity;
                rot.eulerAngles = new Vector3(0f, 180f, 0f);
                transform.rotation = rot;
                SetAni(State.TALK);
                Invoke("StartTalk", 0.2f);
            }
            else
            {
                Stand();
                StartWave();
            }
        }
        else
        {
            Stand();
        }

        // Immortality is cleared last, after StartWave and after any earlier call that granted it.
        _regeneration = (int)PlayerArtifact.GetValue(Type_Entity.None, Type_Artifact_SkillFactor.HP_Restore, 0f);
        _regenTime = 0f;
        ImortalTime = 0f;
        imortal = false;
        TmpPower = 0f;
    }

    public virtual void StartTalk()
    {
        // After 1 second, RepeatTalkRotation runs every 0.01 seconds until it cancels itself.
        InvokeRepeating("RepeatTalkRotation", 1f, 0.01f);
    }

    /// <summary>
    /// Lerps from facing y 180 back to identity by _tmpDir, which grows by 2 per second of frame
    /// time, so the turn takes about 0.5 s; Lerp clamps t at 1, so the rotation settles on
    /// identity. When it reads back as zero Euler angles, the repetition stops, the player stands
    /// and StartWave unlocks input.
    /// </summary>
    private void RepeatTalkRotation()
    {
        if (!_ignoreTalk)
            _ignoreTalk = true;

        Quaternion rot = Quaternion.identity;
        rot.eulerAngles = new Vector3(0f, 180f, 0f);
        _tmpDir += Time.deltaTime * 2f;
        transform.rotation = Quaternion.Lerp(rot, Quaternion.identity, _tmpDir);

        if (transform.rotation.eulerAngles == Vector3.zero)
        {
            CancelInvoke("RepeatTalkRotation");
            Stand();
            StartWave();
        }
    }

    /// <summary>
    /// Detaches from the camera and locks input and skills; PlayPlayer reverses both.
    /// </summary>
    public virtual void SkipPlayer()
    {
        transform.parent = null;
        _ignoreTalk = true;
        _igonre_Skill_point = true;
    }

    public virtual void PlayPlayer()
    {
        transform.parent = Camera.main.transform;
        _ignoreTalk = false;
        _igonre_Skill_point = false;
    }

    /// <summary>
    /// On stage table 15 it locks the current player's input and skills instead of unlocking them;
    /// on other stages it unlocks this actor.
    /// </summary>
    public virtual void StartWave()
    {
        if (GameStageManager.Instance.GetStageInfo().StageTableName == 15)
        {
            PlayerActor pa = Global.GetPlayerActor();
            if (null != pa)
            {
                pa.IsInputLocked = true;
                pa._igonre_Skill_point = true;
            }
        }
        else
        {
            _ignoreTalk = false;
            _igonre_Skill_point = false;
        }

        // For the main player the shield is rebuilt: the old effect goes, charges come from the
        // Shield artifact (0 on relay), and a "Sheild" effect is attached to HeadDummy or, without
        // it, 0.5 above the player.
        if (!IsHelperMode)
        {
            if (null != _networkShield)
            {
                GameParticleManager.Instance.Despawn(_networkShield);
                _networkShield = null;
            }

            bool useShield = true;
            if (IsRelayMode)
                useShield = false;

            if (useShield)
                _sheildCount = (int)PlayerArtifact.GetValue(Type_Entity.None, Type_Artifact_SkillFactor.Shield, 0f);
            else
                _sheildCount = 0;

            if (_sheildCount > 0)
            {
                GameObject head = Global.FindChild(gameObject, "HeadDummy");
                if (null != head)
                {
                    _networkShield = GameParticleManager.Instance.Spawn("Sheild", head.transform.position);
                    _networkShield.transform.parent = head.transform;
                }
                else
                {
                    Vector3 shieldpos = transform.position;
                    shieldpos.y += 0.5f;
                    _networkShield = GameParticleManager.Instance.Spawn("Sheild", shieldpos);
                    _networkShield.transform.parent = transform;
                }
            }
        }
    }

    public void SetTransparency()
    {
    }

    /// <summary>
    /// Overridable cleanup; PlayerDestroy calls it before destroying the gauge skill and the
    /// object.
    /// </summary>
    public virtual void Destory()
    {
    }

    // Heroes that show a target marker remove it here; the base hero has none.
    public virtual void RemoveTargetEffect()
    {
    }

    #endregion

    #region EnemyData
    /// <summary>
    /// Returns the name tag to the pool and clears the reference, so a second call does nothing.
    /// </summary>
    public void DestoryNameUI()
    {
        if (null != AI_NameUI)
        {
            GamePoolManager.Instance.MainPool.Despawn(AI_NameUI.transform);
            AI_NameUI = null;
        }
    }
    #endregion

    #region Preve
    /// <summary>
    /// Runs the overridable cleanup, then removes the gauge skill, then destroys the GameObject, in
    /// that order.
    /// </summary>
    public void PlayerDestroy()
    {
        Destory();
        DestroySkill();
        Destroy(gameObject);
    }

    /// <summary>
    /// Measures both lengths in the x-y plane with z zeroed: a player track of 6 and a camera track
    /// of 12 give 0.5, so the camera moves 2 units per unit of player movement. It needs the track
    /// ends that Init stores.
    /// </summary>
    public void CalcRate()
    {
        MoveCamera movecam = Camera.main.gameObject.GetComponent<MoveCamera>();
        Vector3 startpos = movecam._minusPosition;
        Vector3 endpos = movecam._plusPosition;
        startpos.z = 0;
        endpos.z = 0;

        // If the camera limits coincide this length is zero and _speedwitch becomes infinite.
        float cameraTrackLength = (startpos - endpos).magnitude;

        startpos = _petStartposition;
        endpos = _petEndposition;
        startpos.z = 0;
        endpos.z = 0;
        float playerTrackLength = (startpos - endpos).magnitude;

        _speedwitch = playerTrackLength / cameraTrackLength;
    }
    #endregion

    public void DestroySkill()
    {
        if (null != GaugeSkill)
        {
            // The gauge skill's own Destory runs before its component is removed.
            GaugeSkill.Destory();
            Destroy(GaugeSkill);
        }
    }

    public UnityEngine.Animator GetAnim() { return anim; }

    public PlayerSkill GetSkill()
    {
        return player_skill;
    }

    public PlayerGaugeSkill GetGaugeSkill()
    {
        return GaugeSkill;
    }

    /// <summary>
    /// The tutorial manager is told of the start or end before the flag changes.
    /// </summary>
    public virtual void SetSpecialMode(bool b)
    {
        if (b == false)
        {
            GameTutorialManager.Get.SetSpecialSkillEnd();
        }
        else
        {
            GameTutorialManager.Get.SetSpeclaiSkillStart();
        }

        _isSpecial = b;
    }
    #region Battle state read by the HUD, tutorials and items
    // Tutorials block dragging the character (TouchDown); while they talk, IsInputLocked blocks all touches.
    public bool IsLockMove = false;
    public bool IsPause = false;
    public bool bStop = false;
    public bool bDestroyFlag = false;
    public bool DelaySpawn = false;
    public bool isCountWait = false;
    public bool isSpecialGaugeLocked = false;
    public bool isStopEffect = false;
    public bool isStopPlayer = false;
    public bool m_bZoomInZoomOut = false;
    public bool bLobbyPreview = false;
    public bool IsLandInterval = false;
    public bool IsWpnSwitchInterval = false;
    public bool IsLogInterval = false;
    public float m_fLastGetItemEffectTime = 0f;

    public bool IsLastHitStun()
    {
        return false;
    }

    // True while the hit animation plays.
    public bool mbHit
    {
        get { return null != anim && anim.GetInteger("State") == (int)State.HIT; }
    }

    /// <summary>
    /// Reads the shared player attribute, so the answer is the same whichever actor is asked.
    /// </summary>
    public bool IsDie()
    {
        return Global.CurrentPlayerAttribute.CurrentCharHP <= 0;
    }

    public bool IsDown
    {
        get { return IsDie(); }
    }

    public bool IsProduceSkill
    {
        get { return _isSpecial; }
    }

    // A gauge skill's buff is running; no other gauge skill starts until it ends.
    private bool _isBuffSkill = false;
    public virtual void SetBuffSkill(bool b)
    {
        _isBuffSkill = b;
    }

    /// <summary>
    /// Returns the flag set by SetBuffSkill.
    /// </summary>
    public bool IsMode_Riding()
    {
        return _isBuffSkill;
    }

    // Heroes that show a weapon model put it on here; the base hero has none.
    public virtual void Equip_PlayerWeapon()
    {
    }

    /// <summary>
    /// Spawns the same appear effect as a helper's entrance, at the player's current position.
    /// </summary>
    public void Teleport_Effect()
    {
        GameParticleManager.Instance.Spawn("Friend_Appear", transform.position);
    }

    public void ShowPlayerInfoUI()
    {
        if (null != AI_NameUI)
            NGUITools.SetActive(AI_NameUI, true);
    }

    public void HidePlayerInfoUI()
    {
        if (null != AI_NameUI)
            NGUITools.SetActive(AI_NameUI, false);
    }

    // Back to the middle of the track between the two camera markers.
    public void InitPosition()
    {
        Vector3 centerpos = (_petStartposition + _petEndposition) / 2f;
        _witchmove = centerpos.x;
        // Uses the y and z of the start marker as stored by Init, and resetting _witchmove keeps a
        // running glide from measuring against an old camera x.
        transform.position = new Vector3(centerpos.x, _petStartposition.y, _petStartposition.z);
    }

    // A pause keeps the player from taking damage through the three second count-down that
    // resumes the game.
    public void OnPlayerImmotal()
    {
        imortal = true;
        // Max keeps a longer remaining immortality: 5 seconds left stays at 5.
        ImortalTime = Mathf.Max(ImortalTime, 3f);
    }

    // A monster that lunged into the player pushes it back by the distance.
    public void OnTargetMoveDistance(float distance)
    {
        // Moves against the player's facing, with no clamp to the track markers.
        transform.position -= transform.forward * distance;
    }

    // Continue after defeat: full health, a short immortality and input back on.
    public void RebrithCharacter()
    {
        // Adds MaxCharHP through SetHPPlus, then gives 3 seconds of immortality without damaging
        // enemies; StartWave unlocks input and rebuilds the shield.
        Global.CurrentPlayerAttribute.SetHPPlus(Global.CurrentPlayerAttribute.MaxCharHP);
        Stand();
        OnRelayStart(3.0f, false);
        StartWave();
    }

    // Starts the reload timer again without the sound or the gauge.
    public void ResetTime()
    {
        // IsReload then counts the full reload duration from this moment.
        _tmpReload = Time.time;
    }

    // Pet skill: heals m_fHPRecoveryTime health.
    public float m_fHPRecoveryTime = 0f;
    public void AppendRecoveryHP()
    {
        // The float is truncated to int, so 12.7 heals 12.
        Global.CurrentPlayerAttribute.SetHPPlus((int)m_fHPRecoveryTime);
    }
    #endregion
    // Current health of the player.
    public int M_Hp
    {
        get { return Global.CurrentPlayerAttribute.CurrentCharHP; }
    }

    public void AddHp(int hp)
    {
        Global.CurrentPlayerAttribute.SetHPPlus(hp);
    }

    // A rushing monster that reached the player delays its next attack by the given milliseconds.
    public void ApplyMoveAttack2OutgameTime(float delay)
    {
        // Moves the reload start to whichever is later, the last start or now, plus delay
        // milliseconds: 250 adds 0.25 s. Since IsReload waits for start plus the full reload time,
        // an idle gun is blocked for the reload time plus the delay.
        _tmpReload = Mathf.Max(_tmpReload, Time.time) + delay * 0.001f;
    }

    // Whether the gun still reloads; remain_time tells how long.
    protected bool IsPossibleBullet(out float remain_time)
    {
        // remain_time must be assigned before the ref call; IsReload then overwrites it, except
        // when there is no weapon, where it stays 0 while the result is true.
        remain_time = 0f;
        return IsReload(ref remain_time);
    }
}
