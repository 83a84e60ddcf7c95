/*
 * Runs a player character whose attack drains a force gauge. Each frame Update refills m_Force, or
 * drains it while m_bForceUse is set, and pushes the ratio to a gauge under the UI root. Each
 * finger is recorded in _dicTouchCheck. A finger that starts on the move collider drags the
 * character and camera sideways. Any other finger aims through Attack, places the effect object
 * under the finger and, while dragged, hits what lies beneath through DamageAction. In auto
 * attack, Update calls AutoPickup every frame; it sweeps a simulated touch left and right around
 * the target point and raycasts for ghosts.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerVictoria : PlayerActor
{

	public GameObject force_effect;//victoria에서 쓰는 이펙트 프리팹..

	private GameObject m_SkillObj;//충전이 시작될때 생성해서 사라질때 삭제함..

	/// <summary>
	/// Update keeps this between 0 and Victoria_ForceMax, but DamageAction subtracts
	/// Victoria_ForceHitUse per hit without clamping.
	/// </summary>
	private float m_Force;
	private bool m_bForceUse;//기력 소모중인가..
	/// <summary>
	/// Holds the parent of the last part hit, so DamageAction skips further hits on the same body
	/// until the touch leaves it or Attack clears it.
	/// </summary>
	private GameObject m_HitObject;//연타중인가..
	private bool m_bAutoTouch;//현재 자동 캐릭터인가..
	/// <summary>
	/// Centre of the auto sweep; AutoPickup reverses m_Movement once m_CurrentTouchPos is more than
	/// 3 units from it.
	/// </summary>
	private Vector3 m_TouchStartPos;
	private Vector3 m_Movement;
	private Vector3 m_CurrentTouchPos;
	/// <summary>
	/// Lets TouchDown show the empty-gauge message once per touch; a successful Attack in
	/// TouchStart resets it.
	/// </summary>
	private bool	m_ForceNotiSended;

	public PlayerVictoria()
	{
	}
	void Start()
	{

	}
	void OnDestroy()
	{
		if(null != m_SkillObj)
		{
			GameObject.Destroy(m_SkillObj);
		}
	}
	protected override void Update()
	{
		// While _backGround is false nothing runs, not even the base update, so the gauge neither
		// drains nor refills.
		if(!_backGround)
		{
			return;
		}

		base.Update();

		if (null == Charactor)
		{
			return;
		}

		if (AutoAttack && AutoTarget != null)
		{
			GameActor actor = AutoTarget.GetComponent<GameActor>();

			if (null != actor)
			{
				// A GameActor is checked first; BossActor is looked up only when the target has no
				// GameActor.
				if (actor.IsDead() || actor.HP <= 0 || !actor.bCanAttacked)
				{
					AutoTarget = null;
				}
			}
			else
			{
				BossActor boss = AutoTarget.GetComponent<BossActor>();

				if (null != boss)
				{
					if (boss.IsEnd || boss.Boss_HP <= 0.0f || !boss.IsTransparentAttack)
					{
						AutoTarget = null;
					}
				}
			}
			if (AutoTarget == null)
			{
				m_bForceUse = false;
			}
		}

		// With no target, AutoTargeting picks one, which may call Attack; otherwise AutoPickup
		// runs one sweep step, and a false result drops the target and stops the auto touch.
		if (AutoAttack && AutoTarget == null)
		{
			AutoTargeting();
		}
		else if (AutoAttack &&  AutoTarget != null && false == AutoPickup() )
		{
			AutoTarget = null;
			m_bForceUse = false;
			m_bAutoTouch = false;
		}

		//기력 사용 중일때
		if (m_bForceUse)
		{
			//기력 차감..
			m_Force = Mathf.Max(0, m_Force - Charactor.Victoria_ForceTimeUse * Time.deltaTime);

			// Example: with Victoria_ForceTimeUse 10 and a 0.1 s frame, the gauge drops by 1 per
			// frame and stops at 0.
			if (false == IsHelperMode)
			{
				UpdateChargeUI();
			}
		}
		else
		{
			//기력 충전..
			m_Force = Mathf.Min(Charactor.Victoria_ForceMax, m_Force + Charactor.Victoria_Recharge * Time.deltaTime);

			// Example: with Victoria_Recharge 5 and a 0.1 s frame, the gauge rises by 0.5 per
			// frame up to Victoria_ForceMax.
			if (false == IsHelperMode)
			{
				UpdateChargeUI();
			}
		}
	}
	/// <summary>
	/// Looks up the UI root by name on every call and activates the gauge if hidden. Example: force
	/// 30 of a maximum of 100 passes 0.3, and the second argument is true only while not draining.
	/// </summary>
	void UpdateChargeUI()
	{
		//인벤토리 창 에서 게이지 갱신..
		GameObject main_root = GameObject.Find("UIGameRoot");

		if (null != main_root)
		{
			UVictoriaGauage gauge = main_root.GetComponentInChildren<UVictoriaGauage>();

			if (null != gauge)
			{
				if (false == gauge.gameObject.activeSelf)
				{
					NGUITools.SetActive(gauge.gameObject, true);
				}
				gauge.SetRate(m_Force / Charactor.Victoria_ForceMax, !m_bForceUse);
			}
		}
	}
	/// <summary>
	/// The gauge starts full; the auto touch flag is cleared only in helper mode.
	/// </summary>
	public override void Init(bool realy = false)
	{
		base.Init(realy);
		m_Force = Charactor.Victoria_ForceMax;
		m_bForceUse = false;
		if(IsHelperMode)
		{
			m_bAutoTouch = false;
		}
	}
	/// <summary>
	/// Returns false when CheckPickItem rejects the pick or the gauge lacks one hit's cost;
	/// otherwise turns the character toward the point with a clamped pitch.
	/// </summary>
	public override bool Attack(Vector3 pickPos, GameObject pickObj = null)
	{
		if (false == Global.CurrentPlayerAttribute.CheckPickItem(pickObj))
		{
			return false;
		}

		if (m_Force < Charactor.Victoria_ForceHitUse)
		{
			SceneGame scene = Global.GetSceneGame();
			if (null != scene)
			{
				scene.SetInfoLabel(Global.GetUIText(Type_UIText.UI_TEXT_900));
			}
			GameSoundManager.Instance.PlaySFX("Char_GaugeEmpty");
			return false;
		}

		Vector3 v = pickPos - this.transform.position;
		Quaternion dir = Quaternion.LookRotation(v);

		//카메라 뷰에 맞추어 사격후 시작 각도의 x값을 -15 ~ 15 사이로 고정시킨다.
		Vector3 euler = dir.eulerAngles;
		
		// Adding 360 brings a negative pitch into the 0 to 360 range the checks below test.
		if(euler.x < 0)
		{
			euler.x = 360 + euler.x;
		}

		// Example: a pitch of 300 becomes -15 and a pitch of 40 becomes 15; pitches from 345 to
		// 360 or 0 to 15, and those between 90 and 270, pass unchanged.
		if (euler.x >= 270 && euler.x < 345)
		{
			euler.x = -15.0f;
		}
		else if (euler.x > 15 && euler.x <= 90)
		{
			euler.x = 15.0f;
		}
		dir.eulerAngles = euler;
		this.transform.rotation = dir;

		m_HitObject = null;
		// The pick point becomes the sweep centre; only auto attack starts the drain here, while
		// helper mode just arms the sweep.
		if (IsHelperMode || AutoAttack)
		{
			if(AutoAttack)
			{
				m_bForceUse = true;
			}
			m_TouchStartPos = pickPos;
			m_Movement = Vector3.zero;
			m_CurrentTouchPos = pickPos;
			m_bAutoTouch = true;
		}

		return true;
	}
	/// <summary>
	/// Runs one frame of the simulated swipe. A false result makes Update drop the target; true
	/// with m_bAutoTouch off means nothing was done this frame.
	/// </summary>
	public bool AutoPickup()
	{
		if (IsHelperMode && Global.GetPlayerActor().IsDown)
		{
			return false;
		}

		if (m_Force < Charactor.Victoria_ForceHitUse)
		{
			if (null != m_SkillObj)
			{
				m_SkillObj.particleSystem.enableEmission = false;
			}
			m_bForceUse = false;
			m_bAutoTouch = false;
			return false;
		}

		if (false == m_bAutoTouch)
		{
			return true;
		}

		//좌우로 번갈아 가며 휘두른다.
		if (m_Movement == Vector3.zero)
		{
			// The first direction is chosen at random, left or right with even odds.
			int rand = Random.Range(0, 100);
			if (rand < 50)
			{
				m_Movement = new Vector3(-1.0f, 0.0f, 0.0f);
			}
			else
			{
				m_Movement = new Vector3(1.0f, 0.0f, 0.0f);
			}
		}

		Vector3 touch_pos = Vector3.zero;
		// The touch moves 20 units per second along x; at a 1/60 s frame a step is about 0.33.
		Vector3 move = m_Movement * 20.0f * Time.deltaTime;
		touch_pos = m_CurrentTouchPos + move;
		m_CurrentTouchPos = touch_pos;

		// IsDown is checked only after the touch point has advanced, so m_CurrentTouchPos still
		// moves on the frame that stops the sweep.
		if (IsDown)
		{
			m_bAutoTouch = false;
			m_bForceUse = false;
			return false;
		}

		if (null == m_SkillObj)
		{
			m_SkillObj = (GameObject)Instantiate(force_effect);
		}

		// Maps the world point to the same viewport spot on the GUI camera so the effect is drawn
		// over the touch.
		Vector3 view_pos = Camera.main.WorldToViewportPoint(touch_pos);
		if (null != m_SkillObj)
		{
			if (false == m_SkillObj.particleSystem.enableEmission)
			{
				m_SkillObj.particleSystem.enableEmission = true;
			}
			Camera gui_camera = NGUITools.FindCameraForLayer(LayerMask.NameToLayer("GUI"));

			view_pos = gui_camera.ViewportToWorldPoint(view_pos);

			view_pos.z = 2.0f;

			m_SkillObj.transform.position = view_pos;
		}

		// Example: at 0.33 per step from the centre, the tenth step reaches about 3.33 and the
		// sweep turns back, swinging roughly 3 units either side.
		float dist = Mathf.Abs(Vector3.Distance(touch_pos, m_TouchStartPos));
		if (dist > 3.0f)
		{
			m_Movement = -m_Movement;
		}

		GameObject victim = null;
		if (null != m_SkillObj)
		{
			Ray ray = new Ray();
			// The ray starts at z -20 and looks along +z for 30 units, so only Ghost colliders
			// between z -20 and 10 are found.
			touch_pos.z = -20.0f;
			ray.origin = touch_pos;
			ray.direction = new Vector3(0.0f, 0.0f, 1.0f);

			RaycastHit hitinfo;

			int pick_layer = 1 << LayerMask.NameToLayer("Ghost");

			if (Physics.SphereCast(ray, 0.2f, out hitinfo, 30.0f, pick_layer) == true)
			{
				victim = hitinfo.collider.gameObject;
			}
		}
		// DamageAction is called even with no victim so m_HitObject clears and the same body can
		// be hit on the next pass.
		DamageAction(victim, touch_pos);

		return true;
	}
	/// <summary>
	/// Clearing m_Movement makes the next sweep pick a fresh random direction.
	/// </summary>
	public void AIAttackEnd()
	{
		if(null != m_SkillObj)
		{
			m_SkillObj.particleSystem.enableEmission = false;
		}
		m_bAutoTouch = false;
		m_TouchStartPos = Vector3.zero;
		m_Movement = Vector3.zero;
	}
	/// <summary>
	/// Sphere-casts 50 units along the screen ray with radius 0.2 over five layers and returns the
	/// first collider's object.
	/// </summary>
	protected override GameObject GetPickeGameObject(Vector2 position)
	{
		Ray ray = Camera.main.ScreenPointToRay(position);

		RaycastHit hitinfo;

		int pick_layer = 1 << LayerMask.NameToLayer("Ghost");
		pick_layer |= 1 << LayerMask.NameToLayer("GhostCrushBullet");
		pick_layer |= 1 << LayerMask.NameToLayer("Item");
		pick_layer |= 1 << LayerMask.NameToLayer("RecoveryItem");
		pick_layer |= 1 << LayerMask.NameToLayer("Default");

		if (Physics.SphereCast(ray, 0.2f, out hitinfo, 50.0f, pick_layer) == true)
		{
			return hitinfo.collider.gameObject;
		}
		return null;
	}
	protected override void TouchStart(Gesture gesture)
	{
		if(IsInputLocked)
		{
			return;
		}
		//동시 다중 터치 방지.. 항상 두개이상의 터치만 막으면된다.
		if (_dicTouchCheck.Count == 2)
		{
			return;
		}
		//이전에 등록되어있으면 무효처리..
		if (_dicTouchCheck.ContainsKey(gesture.fingerIndex))
		{
			return;
		}

		if (GameStageManager.Instance.IsGameEnd)
		{
			return;
		}

		int index = gesture.fingerIndex;
		bool bMove = false;


		//첫번째 터치했을때..
		Vector3 pick3dPos = gesture.GetTouchToWorldPoint(_petStartposition.z, true);
		// A touch on MoveCollider becomes a move finger, but is refused while another move finger
		// is already held.
		if(null != gesture.pickedObject && gesture.pickedObject.layer == LayerMask.NameToLayer("MoveCollider") )
		{
			foreach (KeyValuePair<int, bool> data in _dicTouchCheck)
			{
				//조이패드 이동을 제외하고 캐릭터 이동은 하지 않는다.
				if (data.Value)
				{
					return;
				}
			}

			// Keeps the offset between finger and character x so TouchDown can drag the character
			// without jumping it under the finger.
			_tmpWitchPos = pick3dPos.x - this.transform.position.x;
			bMove = true;

			//중지 버튼으로 이동 검색
			_ismove = false;
			SetMoveButton(false);
		}
		// A manual attack turns auto attack off; TouchUp restores it from the saved setting.
		if(false == bMove )
		{
			//스킬 사격..
			if (null == GameStageManager.Instance.Get_WaveManager)
			{
				// Returning here leaves the finger unregistered, so TouchDown and TouchUp ignore
				// it.
				return;
			}
			if (null == GameStageManager.Instance.GetRoomManager)
			{
				return;
			}

			GameObject pickObj = gesture.pickedObject;
			pick3dPos = gesture.GetTouchToWorldPoint(0, true);
			AutoAttack = false;
			if (Attack(pick3dPos, pickObj))
			{
				// Without force_effect no effect is shown and m_bForceUse stays false, so holding
				// the touch does not drain the gauge.
				if(null != force_effect)
				{
					if(null == m_SkillObj)
					{
						m_SkillObj = (GameObject)Instantiate(force_effect);
					}
					
					Vector3 world_pos = gesture.GetTouchToWorldPoint(0, true);
					Vector3 view_pos = Camera.main.WorldToViewportPoint(world_pos);
					Camera gui_camera = NGUITools.FindCameraForLayer(LayerMask.NameToLayer("GUI"));

					view_pos = gui_camera.ViewportToWorldPoint(view_pos);

					view_pos.z = 0.0f;

					m_SkillObj.transform.position = view_pos;

					m_SkillObj.particleSystem.enableEmission = true;

					Quaternion q = Quaternion.identity;
					q.eulerAngles = new Vector3(-90.0f, 0.0f, 0.0f);
					m_SkillObj.transform.rotation = q;
					m_bForceUse = true;
				}
				// Reset so an empty gauge during this touch is reported once by TouchDown.
				m_ForceNotiSended = false;
			}
		}
		//여러개의 손가락으로 터치시 갱신할 수 있도록 ..
		_dicTouchCheck.Add(index, bMove);
	}
	/// <summary>
	/// An attack finger hits what it is dragged over; a move finger drags the character and camera,
	/// clamped to their limits.
	/// </summary>
	protected override void TouchDown(Gesture gesture)
	{
		if(IsInputLocked)
		{
			return;
		}

		if (null != GameStageManager.Instance)
		{
			if (GameStageManager.Instance.IsGameEnd)
			{
				return;
			}
		}

		if(false == _dicTouchCheck.ContainsKey(gesture.fingerIndex))
		{
			return;
		}
		
		if(false == _dicTouchCheck[gesture.fingerIndex])
		{
			// With too little force the message and sound play once per touch, the effect stops
			// and no hit is made.
			if (m_Force < Charactor.Victoria_ForceHitUse)
			{
				if (false == m_ForceNotiSended)
				{
					SceneGame scene = Global.GetSceneGame();
					if (null != scene)
					{
						scene.SetInfoLabel(Global.GetUIText(Type_UIText.UI_TEXT_900));
					}
					GameSoundManager.Instance.PlaySFX("Char_GaugeEmpty");
					m_ForceNotiSended = true;
				}
				if (null != m_SkillObj)
				{
					m_SkillObj.particleSystem.enableEmission = false;
				}
				return;
			}

			// Drags shorter than 1 unit in this event do not hit.
			if(gesture.deltaMoveVec.magnitude < 1.0f)
			{
				return;
			}

			if (IsDown)
			{
				return;
			}

			Vector3 pick3dPos = gesture.GetTouchToWorldPoint(0, true);

			if (null != m_SkillObj)
			{
				//좌표 보정..
				Vector3 world_pos = pick3dPos;
				Vector3 view_pos = Camera.main.WorldToViewportPoint(world_pos);
				Camera gui_camera = NGUITools.FindCameraForLayer(LayerMask.NameToLayer("GUI"));

				view_pos = gui_camera.ViewportToWorldPoint(view_pos);

				view_pos.z = 2.0f;

				m_SkillObj.transform.position = view_pos;

				//회전은 바라보는 방향으로..

				Vector3 v = pick3dPos - this.transform.position;

				// Here the character faces the point directly, without the pitch clamp Attack
				// applies, and only while the effect object exists.
				this.transform.rotation = Quaternion.LookRotation(v);
			}
			GameObject victim = GetPickeGameObject(gesture.position);
			// The result is not checked here; DamageAction runs either way.
			Global.CurrentPlayerAttribute.CheckPickItem(victim);
			DamageAction(victim, pick3dPos);

			//이 경우엔 이동하지는 않는다.
			return;
		}

		MoveCamera cameraData = Camera.main.gameObject.GetComponent<MoveCamera>();
		// Movement is refused while the camera is missing or not in its movable state, since the
		// camera clamp further down reads cameraData.
		if (null == cameraData || false == cameraData.bMoveme)
		{
			//카메라 줌이 완료될때까진 이동 금지...
			return;
		}

		// The new x is the finger x minus the stored offset, clamped between two marker objects
		// under the main camera.
		Vector3 hit_point = gesture.GetTouchToWorldPoint(_petStartposition.z, true);
		Vector3 initPos = this.transform.position;

		Vector3 pos = this.transform.position;
		pos.x = hit_point.x - _tmpWitchPos;

		GameObject lower_pos = Global.FindChildObject(Camera.main.gameObject, "PlayerStartPosition");
		GameObject upper_pos = Global.FindChildObject(Camera.main.gameObject, "PlayerEndPostion");

		//이동하려는 위치가 갈수있는 구간을 넘어설 경우 갈수 있는 최대 구간 위치로 교정
		if (pos.x < lower_pos.transform.position.x)
		{
			pos.x = lower_pos.transform.position.x;
		}
		else if (pos.x > upper_pos.transform.position.x)
		{
			pos.x = upper_pos.transform.position.x;
		}
		this.transform.position = pos;

		Vector3 cam_pos = Camera.main.transform.position;
		// Example: a character shift of 2 with _speedwitch 4 moves the camera 0.5, then clamps it
		// to the camera's limits.
		float pivot = ( this.transform.position.x - initPos.x ) / _speedwitch;
		cam_pos.x += pivot;
		//캐릭터가 옮겨졌으면 카메라도 이동하기 때문에 이동 금지 조건을 체크해서 허용하도록
		if (cam_pos.x < cameraData._minusPosition.x)
		{
			cam_pos.x = cameraData._minusPosition.x;
		}
		else if (cam_pos.x > cameraData._plusPosition.x)
		{
			cam_pos.x = cameraData._plusPosition.x;
		}
		Camera.main.transform.position = cam_pos;
		if (null == anim)
		{
			return;
		}

		// Only left and right swipes set the direction and play the move animation; other swipes
		// leave the animation as is.
		switch (gesture.swipe)
		{
			case EasyTouch.SwipeType.Left:
				anim.SetFloat("Dir", -1.0f);
				break;

			case EasyTouch.SwipeType.Right:
				anim.SetFloat("Dir", +1.0f);
				break;

			default:
				return;
		}
		
		SetAni(State.MOVE);
	}
	/// <summary>
	/// Releasing an attack finger restores auto attack from the saved setting and reloads;
	/// releasing a move finger shows the move button again. Any registered finger, either kind,
	/// stops the effect and the drain.
	/// </summary>
	protected override void TouchUp(Gesture gesture)
	{
		//첫번째 손가락을 때면 이동끝으로 처리한다.
		if (GameStageManager.Instance.IsGameEnd)
		{
			return;
		}

		if (false == _dicTouchCheck.ContainsKey(gesture.fingerIndex))
		{
			return;
		}

		if (false == _dicTouchCheck[gesture.fingerIndex])
		{
			bool bActive = GameDataSerializeManager.GetBool("AutoAttack", false);
			AutoAttack = bActive;
			Reload();
		}

		if (_dicTouchCheck[gesture.fingerIndex])
		{
			SetMoveButton(true);
		}
			
		//터치 목록에서 제거
		_dicTouchCheck.Remove(gesture.fingerIndex);

		if (null != m_SkillObj)
		{
			m_SkillObj.particleSystem.enableEmission = false;
		}

		m_bForceUse = false;

		//캐릭터 버튼은 시각 강조 효과만 해제한다.

		ApplyButton();
	}
	protected override void AutoTargeting()
	{
		base.AutoTargeting();
		// Auto targeting only fires when the gauge is at least half full, for example 50 out of a
		// maximum of 100; below that the target is let go, so the next frame comes back here.
		if (m_Force < (Charactor.Victoria_ForceMax/2.0f))
		{
			AutoTarget = null;
			return;
		}

		// An Attack failure drops the target; if no part is found the target is kept.
		GameObject targeting = GetTargetPart(AutoTarget);
		if (null != targeting && false == Attack(targeting.transform.position, targeting))
		{
			AutoTarget = null;
		}

	}
	/// <summary>
	/// Accepts only objects with ActorPart or BossPartInfo, skips a body already hit, plays the
	/// fire sound and attack animation, and sets the hit point 0.5 in front of the victim in z.
	/// </summary>
	public void DamageAction(GameObject victim, Vector3 hit_pos)
	{
		if (null == victim)
		{
			m_HitObject = null;
			return;
		}

		ActorPart ap = victim.GetComponent<ActorPart>();
		BossPartInfo blp = victim.GetComponent<BossPartInfo>();

		if (null != ap)
		{
			if (m_HitObject == ap.parentObject)
			{
				return;
			}
			m_HitObject = ap.parentObject;
		}
		else if (null != blp)
		{
			if (m_HitObject == blp.parentObject)
			{
				return;
			}
			m_HitObject = blp.parentObject;
		}
		else
		{
			m_HitObject = null;
			return;
		}
		GameSoundManager.Instance.PlaySFX(Charactor.Fire_Sound);
		SetAni(State.ATTACK);
		
		Vector3 hit_pos2 = hit_pos;

		if(null != victim)
		{
			hit_pos2.z = victim.transform.position.z - 0.5f;
		}
		if (null != ap)
		{
			// A shielded part takes ApplyDamage and shows the effect, but no force is charged.
			if (ap.bShield)
			{
				ap.ApplyDamage(this);
				HitEffect(victim, hit_pos2);
			}
			else
			{
				GameActor gameActor = ap.parentObject.GetComponent<GameActor>();
                if (null != gameActor)
                {
                    NPCData data = gameActor.GetNPCData();
                    GameSoundManager.Instance.PlayDelay(Global.CurrentPlayerAttribute.Char.Gethit_Sound, 0.2f);
                    int bul_num = 1;
                    // Damage defaults to 1 when the actor has no NPCData; otherwise CalcDamage
                    // weighs the entity type and head hit.
                    if (data != null)
                    {
                        bul_num = CalcDamage(data.EntityType, ap.bHead);
                    }
                    
                    // Force is charged only after the damage lands. Example: 10 with a cost of 3
                    // leaves 7.
                    gameActor.OnDamage(bul_num, hit_pos2, ap.bHead);
					HitEffect(gameActor.gameObject, hit_pos2);

					//기력 감소
					m_Force = m_Force - Charactor.Victoria_ForceHitUse;

				}
			}
		}
		else if (null != blp)
		{
			BossActor ba = blp.parentObject.GetComponent<BossActor>();
			if (null != ba)
			{
				// The weak point flag takes the role the head flag has for ordinary actors.
				int bul_num = CalcDamage((Type_Entity)ba.Attribute_Boss.Entity_Type, blp.bWeakPoint);
				HitEffect(ba.gameObject, hit_pos2);

				ba.OnHit(bul_num, hit_pos2, blp.bWeakPoint);

				//기력 감소
				m_Force = m_Force - Charactor.Victoria_ForceHitUse;
			}
		}
	}
	// The character button only drops its highlight: the move button is shown again.
	void ApplyButton()
	{
		SetMoveButton(true);
	}
	// The AI friend attacks only while it has force for a hit.
	public bool CanAI()
	{
		// Uses the same threshold as Attack. Example: force 2.5 with a cost of 3 gives false.
		return m_Force >= Charactor.Victoria_ForceHitUse;
	}
}
