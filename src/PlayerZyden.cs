/*
 * Drives a player character that fires a continuous beam from a rechargeable charge and, in
 * special mode, periodically damages every enemy on screen. Touch handling splits fingers into one
 * move finger, dragged on the move collider to slide the player and camera sideways, and one fire
 * finger that starts Attack and then re-aims the spawned gun effect as the finger moves.
 * _dicTouchCheck records which kind each tracked finger is. Update drains the charge while m_bFire
 * is set and refills it otherwise, refreshes the gauge, and drives auto attack through
 * AutoTargeting and Attack. EnableFire is the shared switch for the gun particles, the firing flag
 * and the looping sound.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerZyden : PlayerActor
{
	/// <summary>
	/// Seconds accumulated in special mode; reaching m_fTimeToMainSkill triggers one screen-wide
	/// hit and resets it to zero.
	/// </summary>
	private float m_fFireTimer;
	
	private DBC_Attribute_Skill m_SkillInfo;
	private GameObject m_goGunEffect;
	/// <summary>
	/// Damage per special-mode tick, derived in Init from the skill's factor, operator and
	/// main-target damage.
	/// </summary>
	private float m_fMainTargetValue;
	
	public float m_fTimeToMainSkill = 0.5f;
	public float m_fDistanceToMainSkill = 40;
	
	/// <summary>
	/// Current beam charge, kept between zero and Charactor.Victoria_ForceMax; Init starts it full.
	/// </summary>
	private float m_fCrntPartical;
	/// <summary>
	/// True while the beam is firing; Update drains charge while it is set and recharges while it
	/// is clear.
	/// </summary>
	private bool m_bFire;
	
	private GameObject m_goSkillObj;
	private GameObject m_goGunSoundObj;
	
	/// <summary>
	/// Finger index that started firing through Attack, or -1 when no finger is firing, so only one
	/// finger can own the beam at a time.
	/// </summary>
	private int m_nAutoAttackFinger = -1;
	
	public override void Init(bool realy = false)
	{
		base.Init(realy);
		
		// Helper-mode actors keep whatever charge and skill values they already hold; only the
		// player loads them here.
		if(IsHelperMode) 
			return;
		
		m_fCrntPartical = Charactor.Victoria_ForceMax;
		m_bFire = false;
		
		m_SkillInfo = DBC_Attribute_Skill.GetById(Charactor.Special_Skill);
		if(null == m_SkillInfo)
			return;
		
		// The per-tick damage is computed once, so a changed skill record has no effect until Init
		// runs again.
		m_fMainTargetValue = GetSkill().GetSkillFactorValue( (Type_SkillFactor)m_SkillInfo.Skill_Factor, 
		                                                          (Type_Operator)m_SkillInfo.MainTarget_Oper, 
		                                          				   m_SkillInfo.MainTarget_Dmg );
	}
	
	public override void SetSpecialMode(bool b)
	{
		base.SetSpecialMode(b);
		
		if(b)
		{
			m_fFireTimer = 0;
			
			if(null == m_SkillInfo) 
				return;
			
			// The rain effect is parented to a camera child so it follows the camera; if that
			// child or the skill is missing, special mode runs without the visual.
			GameObject cameraObj = Global.FindChildObject( Camera.main.gameObject, "RainEffect_Position"); 
			if ( null == cameraObj ) 
				return;
			
			m_goSkillObj = GameClassParticleManager.Instance.CreateEffect(m_SkillInfo.Skill_Main_Effect, cameraObj.transform.position);
			if ( null == m_goSkillObj )
				return;
			
			m_goSkillObj.transform.parent = cameraObj.transform;
		}
		else
		{
			if ( null == m_goSkillObj )
				return;
			
			// Leaving special mode returns the effect to the particle manager and forgets it, so
			// the next entry spawns a fresh one.
			GameClassParticleManager.Instance.Despawner(m_goSkillObj);
			m_goSkillObj = null;
		}		
	}
	
	void Start()
	{
	}
	
	protected override void Update()
	{
		if(!_backGround) { return; }
		
		base.Update();
		
		if(IsSpecialMode())
		{
			m_fFireTimer += Time.deltaTime;
		
			// With the default of 0.5 seconds this hits twice per second; the timer resets to zero
			// after a hit, so a long frame gives one hit, not several.
			if(m_fFireTimer >= m_fTimeToMainSkill)
			{
				if(null != GameStageManager.Instance.Get_WaveManager)
				{
					{
						List<GameActor> monsterActors = GameStageManager.Instance.Get_WaveManager.actorMng.GetAllActors();
						for(int i = 0; i < monsterActors.Count ; ++i)
						{
							// Regular monsters go through OnDamage only while alive with HP left;
							// the bosses below take OnHit with no such check.
							if(monsterActors[i].IsAlive() && monsterActors[i].HP > 0)
							{
								monsterActors[i].OnDamage( m_fMainTargetValue, monsterActors[i].transform.position, false );
								GameClassParticleManager.Instance.CreateEffect(m_SkillInfo.Skill_Hit_Effect, monsterActors[i].transform.position);
							}
						}
						
						foreach( BossActor eachBoss in GameStageManager.Instance.Get_WaveManager.actorMng.Boss_Actors )
						{
							eachBoss.OnHit( m_fMainTargetValue, eachBoss.transform.position, false );
							GameClassParticleManager.Instance.CreateEffect(m_SkillInfo.Skill_Hit_Effect, eachBoss.transform.position);
						}
						
						m_fFireTimer = 0;
					}
				}
			}
		}
		
		if(null == Charactor)
			return;
		
		// 자동 타겟팅 쓸때
		if( AutoAttack && AutoTarget != null )
		{
			// A target that died, ran out of HP or can no longer be attacked is dropped and the
			// beam stopped, so the branch below picks a new one.
			GameActor Obj = AutoTarget.GetComponent<GameActor>();
			if(null != Obj)
			{
				if( Obj.IsDead() || Obj.HP <= 0 || !Obj.IsTransparentAttack)
				{
					EnableFire(false);
					AutoTarget = null;
				}
			}
			else
			{
				// Targets without a GameActor are checked as bosses, using their end flag and boss
				// HP.
				BossActor tempObj = AutoTarget.GetComponent<BossActor>();
				if(null != tempObj)
				{
					if( tempObj.IsEnd || tempObj.Boss_HP <= 0f || !tempObj.IsTransparentAttack)
					{
						EnableFire(false);
						AutoTarget = null;
					}
				}
			}
		}
		
		if( AutoAttack && AutoTarget == null)
		{
			AutoTargeting();
		}
		else if ( AutoAttack && AutoTarget )
		{
			// While charge remains, the existing gun effect is re-aimed at the target's hit part
			// each frame and the player is turned to face it.
			if(m_fCrntPartical > 0)
			{
				// This assumes m_goGunEffect was already spawned by an earlier Attack.
				EffectDragonAttack effectAttack = m_goGunEffect.GetComponent<EffectDragonAttack>();
				if(null != effectAttack)
				{
					GameObject hitObj = GetTargetPart(AutoTarget);
					if(null != hitObj)
					{
						EnableFire(true);
						Vector3 dirn = hitObj.transform.position - transform.position;
						transform.rotation = Quaternion.LookRotation(dirn);
						effectAttack.Init(hitObj);
					}
				}
			}
			else
			{
				// An empty charge releases the target; AutoTargeting then waits for half charge
				// before firing again.
				AutoTarget = null;
				EnableFire(false);
			}
		}
		
		if(m_bFire)
		{
			// E.g. with a max of 100, a use of 20 and a recharge of 10 per second, a full charge
			// lasts 5 seconds of firing and refills from empty in 10; both are clamped to the
			// range 0 to max.
			m_fCrntPartical = Mathf.Max(0, (m_fCrntPartical - Charactor.Victoria_ForceTimeUse * Time.deltaTime));
			UpdateChargeUI();
		}
		else
		{
			m_fCrntPartical = Mathf.Min(Charactor.Victoria_ForceMax, ( m_fCrntPartical + Charactor.Victoria_Recharge * Time.deltaTime ) );
			UpdateChargeUI();
		}
		
		//강제로 죽일떄
		if(GameStageManager.Instance.BKillUpdate)
		{
			// A forced kill keeps the beam off on every frame for as long as the flag is set.
			EnableFire(false);
			if(null != m_goGunSoundObj)
			{
				m_goGunSoundObj.audio.Stop();
			}
		}
	}

	private void UpdateChargeUI()
	{
		// Helper actors never touch the shared gauge, which shows only the player's charge.
		if(IsHelperMode) 
			return;
		
		{
			GameObject UIGameRoot = GameObject.Find("UIGameRoot");
			if( null != UIGameRoot )
			{
				UVictoriaGauage victoria_ui = UIGameRoot.GetComponentInChildren<UVictoriaGauage>();
				
				if( null != victoria_ui )
				{
					if(!victoria_ui.gameObject.activeSelf)
					{
						NGUITools.SetActive(victoria_ui.gameObject, true );
					}
					
					// Passes the fill fraction (30 of 100 gives 0.3) and whether the gauge is
					// recharging rather than draining.
					victoria_ui.SetRate(m_fCrntPartical / Charactor.Victoria_ForceMax, !m_bFire);
				}
			}
		}
	}

	public void EnableFire(bool b)
	{
		GameObject goGunEffect = m_goGunEffect;
		if(null != goGunEffect)
		{
			// Emission is toggled rather than the effect destroyed, so the same gun effect object
			// is reused for every burst.
			ParticleSystem[] shots = goGunEffect.GetComponentsInChildren<ParticleSystem>();
			
			foreach(ParticleSystem shot in shots)
			{
				shot.enableEmission = b;
			}
		}
		
		if(false == b)
		{
			// Stopping the beam also returns the character to its standing state.
			Stand();
		}
		
		m_bFire = b;
		
		if(null != m_goGunSoundObj && false == b)
		{
			m_goGunSoundObj.audio.Stop();
		}
	}
	
	public override bool Attack(Vector3 pickPos, GameObject pickObj)
	{
		if (Global.CurrentPlayerAttribute.CheckPickItem(pickObj) == false)
		{
			return false;
		}
		
		// Firing needs at least one second's worth of drain; with a use of 20 per second, a charge
		// of 19.9 is refused.
		if(m_fCrntPartical < Charactor.Victoria_ForceTimeUse)
		{
			return false;
		}
		
		if(null != m_goGunSoundObj)
		{
			if( m_goGunSoundObj.audio != null && !m_goGunSoundObj.audio.isPlaying)
			{
				m_goGunSoundObj.audio.loop = true;
				m_goGunSoundObj.audio.Play();
			}
		}
		else
		{
			// The first shot creates the looping fire sound and removes its auto-destruct
			// component, so the object survives between bursts and is restarted or stopped instead
			// of respawned.
			m_goGunSoundObj = GameSoundManager.Instance.PlaySFX( Charactor.Fire_Sound ,true);
			if(m_goGunSoundObj != null)
			{
				SoundAutoDestruct destruct = m_goGunSoundObj.GetComponent<SoundAutoDestruct>();
				if(null != destruct)
				{
					Destroy(destruct);
				}
			}
		}
		
		m_bFire = true;
		SetAni( State.ATTACK );
		
		Vector3 dirn = pickPos - transform.position;
		
		Quaternion hitDir = Quaternion.LookRotation(dirn);
		
		//상하는 일정 범위 안에서만.

		Vector3 hitAngle= hitDir.eulerAngles;
		// Keeps the range checks below valid should the pitch come out negative instead of in the
		// 0 to 360 range.
		if(hitAngle.x < 0f) { hitAngle.x = (360f + hitAngle.x); }
		
		// Pitch is clamped to plus or minus 15 degrees: looking up 30 degrees (x = 330) becomes
		// -15, looking down 40 becomes 15, and 350 (up 10) is kept.
		if(hitAngle.x >= 270 && hitAngle.x < 345)
		{
			hitAngle.x = -15; 
		}
		else if(hitAngle.x > 15 && hitAngle.x <= 90)
		{
			hitAngle.x = 15; 
		}
		hitDir.eulerAngles = hitAngle;
		
		transform.rotation = hitDir;
		
		// The spawn point is the gun bone when found, otherwise the player's own position.
		GameObject muzzleObj = Global.FindChildObject( gameObject, "Bone_Gun_R_Shot");
		
		Vector3 CreatePos = transform.position;
		
		if(muzzleObj)
		{
			CreatePos = muzzleObj.transform.position;
		}
		else
		{
			muzzleObj = gameObject;
		}

		// The gun effect is spawned once, parented to the player and kept; later attacks reuse it
		// and only switch its emission back on.
		if(null == m_goGunEffect)
		{
			//MuzzleFire
			m_goGunEffect = GameClassParticleManager.Instance.CreateEffect(_weapon.Weapon_Effect, CreatePos, transform.rotation);
			if ( null != m_goGunEffect  )				
			{
				m_goGunEffect.transform.parent = transform;
				
				EffectBase gunEffect = m_goGunEffect.GetComponent<EffectBase>();
				if(null != gunEffect)
				{
					gunEffect.TargetCharacter = gameObject;
					gunEffect.Init(pickObj,pickPos);
				}
			}
		}
		else
		{
			// Helper and auto-attack shots retarget the existing effect at the picked object;
			// manual touches are re-aimed later in TouchDown.
			if ( IsHelperMode || AutoAttack )
			{
				if(null != m_goGunEffect)
				{
					EffectDragonAttack effectAttack = m_goGunEffect.GetComponent<EffectDragonAttack>();
					if(null != effectAttack)
					{
						effectAttack.Init(pickObj);
					}
				}
			}
			
			EnableFire(true);
		}
	
		return true;
	}
	
	//터치 시작.
	protected override void TouchStart(Gesture gesture)
	{
		if( IsPause ) { return; }
		
		// At most two fingers are tracked, and a finger already tracked is not added twice, since
		// Dictionary.Add would throw.
		if(_dicTouchCheck.Count == 2) 
		{
			return;
		}
		
		if(_dicTouchCheck.ContainsKey(gesture.fingerIndex))
		{
			return;
		}
		
		//강제 종료가 됬으면 리턴
		if(GameStageManager.Instance.BKillUpdate)
		{
			return;
		}
		
		int index = gesture.fingerIndex;
		bool b = false;
		
		//묶인 Quad영역에 손을 최초로 댔는지
		Vector3 ScreenPos = gesture.GetTouchToWorldPoint(_petStartposition.z);
		// A touch on the move collider becomes the move finger unless another tracked finger
		// already is one.
		if( null != gesture.pickedObject  && gesture.pickedObject.layer == LayerMask.NameToLayer("MoveCollider") )
		{
			foreach( KeyValuePair<int, bool> eachDitch in _dicTouchCheck )
			{
				if(eachDitch.Value == true)
				{
					return; //이부분 이후로는 이미 공격중이므로 무시해준다.
				}
			}
			
			_tmpWitchPos = ScreenPos.x - transform.position.x; //자연스러운 이동을 위한 거리계산.
			
			b = true;
			m_bIsTouchupMove = false;
			SetMoveButton( false );
		}
		
		//묶인 Quad외 영역에 손을 최초로 댔는지
		if(!b) 
		{
			//게임이 진행중이지 않으면 무시.
			if( null == GameStageManager.Instance.Get_WaveManager ) { return; }
			
			if( null == GameStageManager.Instance.GetRoomManager ) { return; }
			
			GameObject target = gesture.pickedObject;
			
			// Fire touches take their world point at the touched object's depth, or at z 0 when
			// nothing was picked.
			if(null != gesture.pickedObject )
			{
				//z값을 찍은 적의 z값으로 고정하여 뽑는다.
				ScreenPos = gesture.GetTouchToWorldPoint(gesture.pickedObject.transform.position.z);
			}
			else
			{
				//z값을 고정하여 뽑는다.
				ScreenPos = gesture.GetTouchToWorldPoint(0);
			}
			
			// Only the first successful fire finger owns the beam; a second non-move finger is
			// tracked but does nothing. AutoAttack is reloaded from saved settings once firing
			// starts.
			if( m_nAutoAttackFinger == -1 && Attack( ScreenPos, target ) )
			{
				AutoAttack = GameDataSerializeManager.GetBool( "AutoAttack", false );
				
				m_nAutoAttackFinger = gesture.fingerIndex;
			}
		}
		
		// The finger is recorded even when Attack fails, so its later TouchDown and TouchUp events
		// are still matched.
		_dicTouchCheck.Add(index,b);
	}

	protected override void TouchDown(Gesture gesture)
	{
		if( IsPause ) { return; }
		
		//강제 종료가 됬으면 리턴
		if(null != GameStageManager.Instance && GameStageManager.Instance.BKillUpdate)
		{
			return;
		}
		
		if( !_dicTouchCheck.ContainsKey(gesture.fingerIndex))
		{
			return;
		}
		
		// Non-move fingers end inside this block; only the finger that owns the beam re-aims it.
		if( false == _dicTouchCheck[gesture.fingerIndex] )
		{
			if( m_nAutoAttackFinger == gesture.fingerIndex)
			{
				// Special mode, the player's own or, for a helper, the player actor's, suspends
				// the beam while the finger is held.
				if(IsSpecialMode())
				{
					EnableFire(false);
					if(null != m_goGunSoundObj)
					{
						m_goGunSoundObj.audio.Stop();
					}
					return;
				}
				
				if(IsHelperMode && Global.GetPlayerActor().IsSpecialMode())
				{
					EnableFire(false);
					if(null != m_goGunSoundObj)
					{
						m_goGunSoundObj.audio.Stop();
					}
					return;
				}
				
				// A finger whose beam has stopped resumes only with at least one second's worth of
				// charge, matching the check in Attack.
				if(!m_bFire && m_fCrntPartical < Charactor.Victoria_ForceTimeUse)
				{
					return;
				}
				
				// The aim point is taken at the depth of room layer object 1.
				Vector3 ScreenPos = gesture.GetTouchToWorldPoint(GameStageManager.Instance.GetRoomManager.GetLayerObject(1).transform.position.z);

				if(m_fCrntPartical <= 0)
				{
					EnableFire(false);
				}
				else
				{
					GameObject hitObj = GetPickeGameObject(gesture.position);
					// This assumes m_goGunEffect exists, since a fire finger is only recorded
					// after Attack succeeds.
					EffectDragonAttack effectAttack = m_goGunEffect.GetComponent<EffectDragonAttack>();
					if(null != effectAttack)
					{
						effectAttack.Init(hitObj);
					}
					
					Vector3 dirn = ScreenPos - transform.position;
						
					Quaternion hitDir = Quaternion.LookRotation(dirn);					
					// Unlike Attack, aiming with a held finger applies no pitch clamp.
					transform.rotation = hitDir;	
						
					if(!m_bFire )
					{
						EnableFire(true);
					}

					m_bFire = true;
				}
			}
			
			return;
		}
		
		//게임이 자동으로 Scroll중이면 Camera를 못움직이므로...
		MoveCamera moveCamera = Camera.main.gameObject.GetComponent<MoveCamera>();
		// Dragging moves nothing while the camera's bMoveme is off.
		if( null == moveCamera || false == moveCamera.bMoveme)
		{ //꺼져있으면 무시.
			return;
		}
		
		Vector3 TouchPos = gesture.GetTouchToWorldPoint(_petStartposition.z);
		Vector3 priorPos = transform.position;
		
		//move, limit
		{
			// The offset stored in TouchStart keeps the player from jumping under the finger; the
			// result is clamped between the camera's start and end markers.
			transform.position = new Vector3(TouchPos.x - _tmpWitchPos
				, transform.position.y
				, transform.position.z);
			
			GameObject StartPos = Global.FindChildObject(Camera.main.gameObject,"PlayerStartPosition");
			GameObject EndPos = Global.FindChildObject(Camera.main.gameObject,"PlayerEndPostion");

			if( transform.position.x < StartPos.transform.position.x )
			{
				transform.position = new Vector3( StartPos.transform.position.x
											   , transform.position.y
											   , transform.position.z );
			}
			else if( transform.position.x > EndPos.transform.position.x)
			{
				transform.position = new Vector3( EndPos.transform.position.x
											   , transform.position.y
											   , transform.position.z );
			}
		}
		
		//move camera
		{
			Vector3 vecCameraPos = Camera.main.transform.position;
			
			// The camera follows a fraction of the player's movement, e.g. a move of 2 with
			// _speedwitch 4 shifts it by 0.5, then clamps to the MoveCamera bounds.
			float delta = (transform.position.x - priorPos.x) / _speedwitch;
			
			vecCameraPos.x += delta;
			
			// moveCamera is not null here: a missing component returns earlier.
			if( vecCameraPos.x < moveCamera._minusPosition.x)
			{
				vecCameraPos.x = moveCamera._minusPosition.x;
			}
			else if( vecCameraPos.x > moveCamera._plusPosition.x)
			{
				vecCameraPos.x = moveCamera._plusPosition.x;
			}
			
			Camera.main.transform.position = vecCameraPos;
		}
		
		//animation
		if(null == anim) {return;}
		
		// Only a left or right swipe sets Dir and switches to the move animation; other gestures
		// keep the current state.
		if( EasyTouch.SwipeType.Left == gesture.swipe )
		{
			anim.SetFloat("Dir", -1);
		}
		else if( EasyTouch.SwipeType.Right == gesture.swipe )
		{
			anim.SetFloat("Dir", 1);
		}
		else
		{
			return;
		}
		
		SetAni( State.MOVE );
	}
	
	protected override void TouchUp(Gesture gesture)
	{
		
		if(GameStageManager.Instance.BKillUpdate)
		{
			return;
		}
		
		
		if( !_dicTouchCheck.ContainsKey(gesture.fingerIndex))
		{
			return;
		}

		// Lifting the move finger shows the move button again.
		if(_dicTouchCheck[gesture.fingerIndex])
		{
			SetMoveButton( true );
		}
		
		// Lifting the beam's finger stops firing and its sound and frees the beam for the next
		// touch.
		if( _dicTouchCheck[gesture.fingerIndex] == false && m_nAutoAttackFinger == gesture.fingerIndex )
		{
			AutoAttack = GameDataSerializeManager.GetBool( "AutoAttack", false );
			
			if( _dicTouchCheck[gesture.fingerIndex] == false )
				MakeCollider();
			
			EnableFire(false);
						
			if(null != m_goGunSoundObj)
			{
				m_goGunSoundObj.audio.Stop();
			}
			m_bFire = false;
			
			m_nAutoAttackFinger = -1;
		}
		
		_dicTouchCheck.Remove(gesture.fingerIndex);

		// Lifting any tracked finger returns the player to standing.
		Stand();
	}

	protected override void AutoTargeting()
	{
		// During the cooldown no target is kept; the cooldown is not counted down here.
		if(_autoTargetCoolTime > 0)
		{
			AutoTarget = null;
			return;
		}
		
		// RateInAutoTargeting works as a percent: at 30 the threshold is 3000, so rolls from 0 to
		// 3000 pass (3001 of 10000) and the rest stop the beam and set a cooldown of 1.
		int randRate = Random.Range( 0, 10000 );
		if(randRate > (RateInAutoTargeting * 100) )
		{
			_autoTargetCoolTime = 1;
			AutoTarget = null;
			EnableFire(false);
			return;
		}
		
		if(IsSpecialMode())
		{
			AutoTarget = null;
			EnableFire(false);
			return;
		}
		
		AutoTarget = GetTargetInScreen();
		// Auto attack starts on a new target only at half charge or more, e.g. 50 of 100, which
		// leaves time to recharge between targets.
		if(m_fCrntPartical < Charactor.Victoria_ForceMax / 2.0f)
		{
			// The target is let go too, so the next frame comes back here instead of firing.
			EnableFire(false);
			AutoTarget = null;
			return;
		}
		
		GameObject hitObj = GetTargetPart(AutoTarget);
		if(null != hitObj)
		{
			// A refused attack, from a rejected pick or too little charge, drops the target.
			if(!Attack(hitObj.transform.position, hitObj))
			{
				EnableFire(false);
				AutoTarget = null;
			}
		}
	}

	// Set when a touch-up ended a drag move.
	bool m_bIsTouchupMove = false;

	// Turns the move collider back on once the dragging finger lifted.
	void MakeCollider()
	{
		SetMoveButton(true);
	}
}
