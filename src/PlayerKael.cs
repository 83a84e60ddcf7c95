/*
 * Drives one player character's shooting and its special attack. Each frame, Update keeps the
 * inherited AutoTarget valid, locks onto one of its parts and fires through ShotAction. ShotAction
 * enforces the reload and the shot interval. Touches reach Attack through TouchStart, and Attack
 * counts taps toward a stronger stun shot. SetSpecialMode(true) starts a phased sequence that
 * Update steps through instead of shooting: READY moves the player and camera forward, FIRE spins
 * the player, and SetSpecialMode(false) starts RETURN, which brings both back. The shot counters
 * are shared between Update's auto fire, ShotAction and TouchUp.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerKael : PlayerActor {
	/// <summary>
	/// Time.time of the last shot ShotAction fired; 0 means none yet, so the interval check is
	/// skipped. It is reset to 0 when the special attack starts and ends.
	/// </summary>
	float last_shot_time = 0;
	/// <summary>
	/// Shots fired since the last reload. Once it reaches Charactor.BulletCount, Update, TouchUp or
	/// the next ShotAction call reloads and sets it back to 0.
	/// </summary>
	int last_shot_count = 0;
	/// <summary>
	/// Counts taps toward the stun shot; cleared when the stun shot fires, when an armed stun is
	/// dropped at touch up, and when the special attack starts or ends.
	/// </summary>
	int temp_bullet_count = 0;
	/// <summary>
	/// When set, ShotAction fires the power bullet instead of the weapon effect. Attack sets it on
	/// the stun tap, and ShotAction does not clear it; TouchUp outside the special attack and both
	/// ends of the special attack do.
	/// </summary>
	bool geote_stun = false;
	/// <summary>
	/// The specific part object being aimed at. The inherited AutoTarget holds the actor or boss
	/// that owns it.
	/// </summary>
	GameObject autoTarget = null;
	/// <summary>
	/// Lock-on marker, created once and moved onto autoTarget each frame. With no lock it is hidden
	/// rather than removed, and only RemoveTargetEffect releases it.
	/// </summary>
	GameObject target_effect = null;

	/// <summary>
	/// Minimum seconds between shots, checked both by Update's auto fire and by ShotAction.
	/// </summary>
	public float normal_shot_interval = 0.3f;

	/// <summary>
	/// Phase order: NONE, then READY from SetSpecialMode(true), then FIRE when the player reaches
	/// end_move_vec, then RETURN from SetSpecialMode(false), and back to NONE when the player is
	/// home again.
	/// </summary>
	enum KAEL_SPECIAL_MODE
	{
		NONE,
		READY,
		FIRE,
		RETURN,
	}

	KAEL_SPECIAL_MODE special_mode = KAEL_SPECIAL_MODE.NONE;

	Vector3 end_move_vec = Vector3.zero;
	/// <summary>
	/// Units per second for the READY move; special_vec_speed2 is the rate for RETURN.
	/// </summary>
	float special_vec_speed = 0;
	Vector3 start_move_vec = Vector3.zero;
	float special_vec_speed2 = 0;

	/// <summary>
	/// Camera pose saved when the special attack starts, together with the zoomed pose it moves to;
	/// RETURN lerps back to the saved pose.
	/// </summary>
	Vector3 cam_start_pos = Vector3.zero;
	Quaternion cam_start_rot = Quaternion.identity;
	Vector3 cam_end_pos = Vector3.zero;
	Quaternion cam_end_rot = Quaternion.identity;

	/// <summary>
	/// Lerp fraction for the camera. Vector3.Lerp and Quaternion.Lerp clamp it to 0..1, so extra
	/// growth past 1 just holds the end pose.
	/// </summary>
	float cam_lerp_time = 0;

	public override void RemoveTargetEffect()
	{
		// Clearing the reference lets Update create a fresh marker on the next lock.
		if( null != target_effect )
		{
			GameClassParticleManager.Instance.Despawner(target_effect);
			target_effect = null;
		}
	}

	public override void Init(bool realy = false)
	{
		temp_bullet_count = 0;

		base.Init(realy);

		autoTarget = null;

		special_mode = KAEL_SPECIAL_MODE.NONE;
		
		move_pos_z = 0;
	}

	protected override void Update()
	{
		// While _backGround tests false, the whole update, base.Update included, is skipped.
		if( !_backGround ) return;

		base.Update();

		// Drops an owner that has died, run out of HP or stopped accepting attacks, so that
		// AutoTargeting picks a new one further down.
		if( AutoAttack )
		{
			if( null != AutoTarget )
			{
				GameActor aa = AutoTarget.GetComponent<GameActor>();

				if( null != aa )
				{
					if( aa.IsDead() || aa.HP <= 0 || !aa.isAttackEnabled )
						AutoTarget = null;
				}
				else
				{
					BossActor ba = AutoTarget.GetComponent<BossActor>();

					if( null != ba )
					{
						if( ba.IsEnd || ba.Boss_HP <= 0 || !ba.IsTransparentAttack )
							AutoTarget = null;
					}
				}
			}
		}
		

		// During the special attack only the phase step runs; targeting and auto fire wait until
		// this returns false.
		if( IsSpecialMode() )
		{
			switch( special_mode )
			{
				case KAEL_SPECIAL_MODE.READY:
				{
					SpecialSkillReady();
					break;
				}
				case KAEL_SPECIAL_MODE.FIRE:
				{
					SpecialSkillFire();
					break;
				}
				case KAEL_SPECIAL_MODE.RETURN:
				{
					SpecialSkillReturn();
					break;
				}
			}
			
			return;
		}


		if( AutoAttack && null == AutoTarget )
		{
			AutoTargeting();
		}

		// A part is chosen only when none is locked and no tutorial pattern move is running.
		if( AutoAttack && null != AutoTarget && null == autoTarget && !GameTutorialManager.Get.IsTutorialPatternMove )
		{
			autoTarget = GetTargetPart(AutoTarget);
		}

		if( null != autoTarget )
		{
			if( null == target_effect )
				target_effect = GameClassParticleManager.Instance.CreateEffect("KaelLockTarget", autoTarget.transform.position);

			// Offset by -0.5 in z, the same offset ShotAction gives the hit particle.
			Vector3 v = autoTarget.transform.position;
			v.z -= 0.5f;

			target_effect.transform.position = v;

			// Needed because the no-lock branch at the bottom hides the marker instead of
			// despawning it.
			if( !target_effect.particleSystem.renderer.enabled )
			{
				target_effect.particleSystem.renderer.enabled = true;
			}

			float min_interval = normal_shot_interval;

			float remainTime = 0;
			// A true result stops auto fire for this frame.
			if( IsPossibleBullet(out remainTime) )
			{
				return;
			}


			// For example, with an interval of 0.3, a last shot at 10.0 and Time.time at 10.2, the
			// 0.2 s gap is too short and nothing fires.
			if( last_shot_time != 0 )
			{
				if( Time.time - last_shot_time < min_interval )
					return;
			}

			// A value in 0..999. Below 500 the head or weak point is preferred, otherwise a
			// non-head part; a rescue actor forces 0, so its head is always preferred.
			int rnd = UnityEngine.Random.Range(0, 1000);

			ActorPart ap = autoTarget.GetComponent<ActorPart>();

			if( null != ap )
			{
				GameActor ga = ap.parentObject.GetComponent<GameActor>();
				RescueActor ra = ap.parentObject.GetComponent<RescueActor>();

				if( null != ga )
				{
					if( ga.HP <= 0 || ga.enabled == false || ga.IsDead() || ga.isAttackEnabled == false )
					{
						autoTarget = null;
						return;
					}
					if( null != ra )
					{
						rnd = 0;
					}

					// A shield part with an enabled collider wins and ends the loop. Otherwise
					// each matching part overwrites the lock, so the last match in child order is
					// kept, and a later shield still overrides it. With no match the lock is
					// unchanged.
					ActorPart[] parts = ga.GetComponentsInChildren<ActorPart>();

					for( int i=0; i<parts.Length; i++ )
					{
						if( parts[i].bShield && parts[i].collider.enabled )  
						{
							autoTarget = parts[i].gameObject;
							break;
						}

						if( rnd < 500 )
						{
							if( parts[i].bHead )
							{
								autoTarget = parts[i].gameObject;
							}
						}
						else if( !parts[i].bHead )
						{
							autoTarget = parts[i].gameObject;
						}
					}
				}
			}

			// Read from the possibly replaced lock. For a boss, the first weak point (rnd below
			// 500) or the first non-weak part wins.
			BossPartInfo bp = autoTarget.GetComponent<BossPartInfo>();

			if( null != bp )
			{
				BossActor ba = bp.parentObject.GetComponent<BossActor>();

				if( null != ba )
				{
					if( ba.Boss_HP <= 0 || !ba.IsTransparentAttack )
					{
						autoTarget = null;
						return;
					}

					BossPartInfo[] parts = ba.GetComponentsInChildren<BossPartInfo>();
					
					for( int i=0; i<parts.Length; i++ )
					{
						if( rnd < 500 )
						{
							if( parts[i].bWeakPoint )
							{
								autoTarget = parts[i].gameObject;
								break;
							}
						}
						else if( !parts[i].bWeakPoint )
						{
							autoTarget = parts[i].gameObject;
							break;
						}
					}
				}
			}

			// ShotAction may still decline to fire, for example on a reload or an interval that
			// has not passed.
			ShotAction(autoTarget, autoTarget.transform.position);

			// Reloads right after the magazine's last shot. A boss lock is dropped so the next
			// frame picks a part, and rolls the random choice, again.
			if( last_shot_count >= Charactor.BulletCount )
			{
				last_shot_count = 0;

				Reload();

				if( null != bp )
					autoTarget = null;

				return;
			}
		}
		else if( null != target_effect )
		{
			// No lock: the marker is hidden but kept for reuse.
			target_effect.particleSystem.renderer.enabled = false;
		}
	}

	public override bool Attack(Vector3 pickPos, GameObject pickObj)
	{
		// A picked part of a live actor or boss becomes the lock, and its owner becomes
		// AutoTarget. A dead owner clears pickObj, so the shot goes to the point only.
		if( null != pickObj )
		{
			ActorPart entityPart = pickObj.GetComponent<ActorPart>();
			BossPartInfo bossPart = pickObj.GetComponent<BossPartInfo>();
	
			if( null != entityPart )
			{
				GameActor entity = entityPart.parentObject.GetComponent<GameActor>();

				if( null != entity )
				{
					if( entity.HP <= 0 )
					{
						pickObj = null;
					}
					else
					{
						AutoTarget = entity.gameObject;
						autoTarget = entityPart.gameObject;
					}
				}
			}

			if( null != bossPart )
			{
				BossActor boss = bossPart.parentObject.GetComponent<BossActor>();

				if( null != boss )
				{
					if( boss.Boss_HP <= 0 )
					{
						pickObj = null;
					}
					else
					{
						AutoTarget = boss.gameObject;
						autoTarget = bossPart.gameObject;
					}
				}
			}
		}

		if( !base.Attack(pickPos, pickObj) ) return false;

		temp_bullet_count++;

		// A zero Geote_StunCount turns stun shots off. With 5, tap 4 plays the prepare sound and
		// tap 5 arms the stun, and the ShotAction call below fires it in the same call and resets
		// the count to 0.
		if( Charactor.Geote_StunCount != 0 )
		{
			if( temp_bullet_count == Charactor.Geote_StunCount - 1 )
			{
				PrepareStunShot();
			}
			else if( temp_bullet_count == Charactor.Geote_StunCount )
			{
				geote_stun = true;
			}
		}

		ShotAction(pickObj, pickPos);


		return true;
	}

	public override void SetSpecialMode(bool b)
	{
		if( b )
		{
			// A pending Stand call would otherwise change the animation in the middle of the
			// sequence.
			if( IsInvoking("Stand") )
				CancelInvoke("Stand");

			autoTarget = null;

			start_move_vec = this.transform.position;

			end_move_vec = this.transform.position;
			end_move_vec.z += 7;

			// Always 7, since the end point is the start moved 7 in z. That gives
			// special_vec_speed 7/0.7 = 10 and special_vec_speed2 7/0.5 = 14; at the 0.5 time
			// scale READY takes about 1.4 real seconds.
			float fDist = Mathf.Abs(Vector3.Distance(end_move_vec, this.transform.position));
			
			special_vec_speed = (fDist / 0.7f);
			special_vec_speed2 = (fDist / 0.5f);

			SetAni(State.SKILL_READY);
			Time.timeScale = 0.5f;
			special_mode = KAEL_SPECIAL_MODE.READY;
			_isSpecial = true;
			
			// Detached so the player's world movement is not carried along by the camera;
			// SpecialSkillReturn parents it back to the camera.
			this.transform.parent = null;

			cam_start_pos = Camera.main.transform.position;
			cam_start_rot = Camera.main.transform.rotation;

			// The zoomed view sits 3 up and 10 back from the end point and is pitched 5 degrees
			// more.
			cam_end_pos = end_move_vec + new Vector3(0, 3, -10);
			cam_end_rot = Camera.main.transform.rotation;
			cam_end_rot.eulerAngles += new Vector3(5, 0, 0);

			cam_lerp_time = 0;

			transform.rotation = Quaternion.identity;

			imortal = true;
			ImortalTime = 10000;
		}
		else
		{
			// Only starts RETURN and returns early, so the stun and shot resets below and
			// base.SetSpecialMode are skipped; SpecialSkillReturn does those resets on arrival.
			Time.timeScale = 0.5f;

			SetAni(State.SKILL_RETURN);
			special_mode = KAEL_SPECIAL_MODE.RETURN;

			cam_lerp_time = 0;
			return;
		}

		geote_stun = false;
		temp_bullet_count = 0;
		last_shot_time = 0;

		base.SetSpecialMode(b);

	}

	void SpecialSkillReady()
	{
		// Grows by scaled deltaTime, so the camera would need 1 s to finish, but the player
		// arrives in 0.7 s. The arrival branch snaps the camera to the end pose for that reason.
		cam_lerp_time += Time.deltaTime;

		Vector3 cur = Vector3.Lerp(cam_start_pos, cam_end_pos, cam_lerp_time);
		
		Camera.main.transform.position = cur;

		Quaternion cur_rot = Quaternion.Lerp(cam_start_rot, cam_end_rot, cam_lerp_time);
		
		Camera.main.transform.rotation = cur_rot;

		Vector3 dir = end_move_vec - this.transform.position;
		Vector3 vec = dir.normalized * Time.deltaTime * special_vec_speed;

		// Arrival is when this frame's step would reach or pass the end, or the player is already
		// there. Without that test, a step could overshoot and oscillate.
		if( vec.magnitude >= dir.magnitude || dir == Vector3.zero )
		{
			this.transform.position = end_move_vec;
			
			special_mode = KAEL_SPECIAL_MODE.FIRE;

			SetAni(State.SKILL_FIRE);

			Time.timeScale = 1;
			Camera.main.transform.position = cam_end_pos;
			Camera.main.transform.rotation = cam_end_rot;
		}
		else
		{
			this.transform.position += vec;
		}
	}
	
	void SpecialSkillFire()
	{
		// Spins about y at 180 degrees per scaled second until SetSpecialMode(false). RETURN
		// resets the rotation each frame.
		transform.Rotate( new Vector3(0, (360*Time.deltaTime)*0.5f, 0) );
	}

	void SpecialSkillReturn()
	{
		// Scaled by 14, so the camera is back within about 0.07 scaled seconds while the player
		// takes 0.5.
		cam_lerp_time += Time.deltaTime * special_vec_speed2;

		Vector3 cur = Vector3.Lerp(cam_end_pos, cam_start_pos, cam_lerp_time);
		
		Camera.main.transform.position = cur;

		Quaternion cur_rot = Quaternion.Lerp(cam_end_rot, cam_start_rot, cam_lerp_time);
		
		Camera.main.transform.rotation = cur_rot;

		transform.rotation = Quaternion.identity;

		Vector3 dir = start_move_vec - this.transform.position;
		Vector3 vec = dir.normalized * Time.deltaTime * special_vec_speed2;

		// On arrival every special-attack change is undone: stun and shot state, time scale, the
		// parent and the camera pose. A 2-unit immortal window follows.
		if( vec.magnitude >= dir.magnitude || dir == Vector3.zero )
		{
			special_mode = KAEL_SPECIAL_MODE.NONE;
			geote_stun = false;

			temp_bullet_count = 0;
			last_shot_time = 0;
			IsZoom = false;
			this.transform.position = start_move_vec;

			SetAni(State.STAND);

			Time.timeScale = 1;

			_isSpecial = false;

			this.transform.parent = Camera.main.transform;

			Camera.main.transform.position = cam_start_pos;
			Camera.main.transform.rotation = cam_start_rot;

			imortal = true;
			ImortalTime = 2;
		}
		else
		{
			this.transform.position += vec;
		}
	}

	void SpecialShotEvent(AnimEvents e)
	{
		// Fires from the right gun bone if it exists, otherwise from the player's position, the
		// same fallback ShotAction uses.
		GameObject weaponFirePos = Global.FindChildObject( this.gameObject, "Bone_Gun_R_Shot");

		Vector3 fire_pos = this.transform.position;

		if( null != weaponFirePos )
		{
			fire_pos = weaponFirePos.transform.position;
		}

		RaycastHit hit = new RaycastHit();
		LayerMask ray_mask = new LayerMask();
		// A mask holding only the Ghost layer's bit.
		ray_mask |= (1 << LayerMask.NameToLayer("Ghost"));
		GameObject ray_obj = null;

		// A radius-5 sphere swept 30 units forward. Its first hit becomes the effect's target;
		// with no hit, the effect aims at a point 20 units ahead of the muzzle.
		if( Physics.SphereCast(this.transform.position, 5, this.transform.forward, out hit, 30, ray_mask) )
		{
			ray_obj = hit.collider.gameObject;
		}

		DBC_Attribute_Skill special_skill =  DBC_Attribute_Skill.GetById(Charactor.Special_Skill);

		GameSoundManager.Instance.PlaySFX(ref gun_sound, Charactor.Fire_Sound, false);
		
		GameObject effect_obj = GameClassParticleManager.Instance.CreateEffect(special_skill.Skill_Main_Effect, fire_pos);

		if( null != effect_obj )
		{
			EffectBase eb = effect_obj.GetComponent<EffectBase>();

			if( null != eb )
			{
				eb.TargetCharacter = this.gameObject;
				eb.shotPos = this.gameObject.transform.position;
				eb.magnify = Charactor.Special_Skill;

				if( null != ray_obj )
				{
					eb.Init(ray_obj, ray_obj.transform.position);
				}
				else
				{
					Vector3 target = fire_pos + this.transform.forward * 20;

					eb.Init(null, target);
				}
				eb.OnStartEffect(_weapon.WeaponStart_Effect);
			}
		}
	}

	void PrepareStunShot()
	{
		// Only plays the warning sound; arming happens in Attack.
		GameSoundManager.Instance.PlaySFX(ref gun_sound, Charactor.PowerBullet_PrepareSound, false);
	}

	void ShotAction(GameObject victim, Vector3 hit_pos)
	{
		// The guards run in this order: dead, battle map while the game is enabled, special
		// attack, IsPossibleBullet, empty magazine and interval. Every guard that trips leaves the
		// counters and the timestamp untouched, except the empty-magazine one. With BulletCount 6,
		// a seventh call reloads without firing.
		if( IsDie() ) return;

		if( IsBattleMapActor && GameClearManager.Instance.IsEnableGame )
			return;

		if( IsSpecialMode() )
		{
			return;
		}
		
		float min_interval = normal_shot_interval;
		
		float remainTime = 0;
		if( IsPossibleBullet(out remainTime) )
		{
			return;
		}

		if( last_shot_count >= Charactor.BulletCount )
		{
			last_shot_count = 0;

			Reload();

			return;
		}

		if( last_shot_time != 0 )
		{
			if( Time.time - last_shot_time < min_interval )
				return;
		}

		Vector3 parPos = hit_pos;

		parPos.z -= 0.5f;
		last_shot_count++;

		ShotCountReload(last_shot_count);

		GameParticleManager.Instance.Spawn("Target03", parPos);

		last_shot_time = Time.time;

		GameObject weaponFirePos = Global.FindChildObject( this.gameObject, "Bone_Gun_R_Shot");

		Vector3 fire_pos = this.transform.position;

		if( null != weaponFirePos )
		{
			fire_pos = weaponFirePos.transform.position;
		}

		if( geote_stun )
		{
			// Firing the stun clears the tap count so the next run of taps starts from 1. The
			// power bullet's effect gets magnify 0.
			temp_bullet_count = 0;

			GameSoundManager.Instance.PlaySFX(ref gun_sound, Charactor.PowerBullet_ShotSound, false);

			GameObject obj = GameClassParticleManager.Instance.CreateEffect(Charactor.PowerBullet_Effect, fire_pos);

			if( null != obj )
			{
				EffectBase eb = obj.GetComponent<EffectBase>();

				if( null != eb )
				{
					eb.TargetCharacter = this.gameObject;
					eb.shotPos = this.gameObject.transform.position;
					eb.magnify = 0;

					eb.Init(victim, hit_pos);
					eb.OnStartEffect(Charactor.PowerBullet_Start_Effect);
				}
			}
		}
		else
		{
	
			GameSoundManager.Instance.PlaySFX(ref gun_sound, Charactor.Fire_Sound, false);

			GameObject effect_obj = GameClassParticleManager.Instance.CreateEffect(_weapon.Weapon_Effect, fire_pos);

			if( null != effect_obj )
			{
				EffectBase eb = effect_obj.GetComponent<EffectBase>();

				if( null != eb )
				{
					eb.TargetCharacter = this.gameObject;
					eb.shotPos = this.gameObject.transform.position;
					eb.magnify = Charactor.Special_Skill;

					eb.Init(victim, hit_pos);
					eb.OnStartEffect(_weapon.WeaponStart_Effect);
				}
			}
		}
		GameTutorialManager.Get.SetSpawnActorClick(victim);
	}

	protected override void TouchStart(Gesture gesture)
	{
		// While cam_mover is set, a touch in the special attack only goes to the pick check, and
		// no finger is recorded.
		if( cam_mover )
		{
			if( IsSpecialMode() )
				Global.CurrentPlayerAttribute.CheckPickItem(gesture.pickObject);

			return;
		}

		LogHelper.Log("TouchStart" + gesture.fingerIndex);
	
		// Taps, a third finger and a finger that is already recorded are all ignored.
		if( gesture.isTap )
			return;

		if( _dicTouchCheck.Count == 2 )
			return;

		if( _dicTouchCheck.ContainsKey(gesture.fingerIndex) )
			return;

		if( null != GameStageManager.Instance && GameStageManager.Instance.gameEnd )
			return;

		int fi = gesture.fingerIndex;
		
		bool isMoveJoyStick = false;

		Vector3 wp = gesture.GetTouchToWorldPoint(cam_cur_pos.z);
		
		// A touch on the move collider becomes the joystick unless another finger already holds
		// it, and only the x offset to the touch is kept.
		if( null != gesture.pickObject && gesture.pickObject.layer == LayerMask.NameToLayer("MoveCollider") )
		{
			foreach( KeyValuePair<int, bool> kvp in _dicTouchCheck )
			{
				if( kvp.Value )
					return;
			}

			vAttDir.x = wp.x - this.transform.position.x;
			isMoveJoyStick = true;
			isShowMoveButton = false;
			SetMoveButton(false);
		}

		if( !isMoveJoyStick )
		{
			GameObject pickObj = gesture.pickObject;
			
			// Aim depth is the picked object's z, or 0 without a pick.
			wp = gesture.GetTouchToWorldPoint(0);
			
			if( gesture.pickObject )
			{
				wp = gesture.GetTouchToWorldPoint(gesture.pickObject.transform.position.z);
			}
			
			if( Global.CurrentPlayerAttribute.CheckPickItem(pickObj) )
			{
				Attack(wp, pickObj);
			}
		}
		
		// Recorded with whether it is the joystick, so TouchUp knows to show the move button
		// again.
		_dicTouchCheck.Add(fi, isMoveJoyStick);
	}

	protected override void TouchUp(Gesture gesture)
	{
		if( null != GameStageManager.Instance && GameStageManager.Instance.gameEnd )
			return;

		if( cam_mover )
			return;// 업데이트에서 처리;
		
		int fi = gesture.fingerIndex;
		
		// Only fingers that TouchStart recorded are released here.
		if( !_dicTouchCheck.ContainsKey(fi) )
			return;

		if( _dicTouchCheck[fi] )  // moving joy stick
		{
			SetMoveButton(true);
		}

		_dicTouchCheck.Remove(fi);

		if( !IsSpecialMode() )	
		{
			// An armed stun dropped here takes its tap count with it, so the next taps can arm it again.
			if( geote_stun )
				temp_bullet_count = 0;
			geote_stun = false;
		}

		// Reloads when the magazine emptied during this touch, so the next press starts full.
		if( Charactor.BulletCount == last_shot_count )
		{
			last_shot_count = 0;
			
			Reload();
		}

		SetMoveButton(true);

		IsZoom = false;

		SetCurStance((uint)State.STAND);
	}

	/// <summary>
	/// Attacking through Attack means auto-targeted shots also count toward the stun taps.
	/// </summary>
	protected override void AutoTargeting()
	{
		base.AutoTargeting();
		
		if( GameTutorialManager.Get.IsTutorialPatternMove )
			return;

		GameObject obj = GetTargetPart(AutoTarget);

		if( null != obj )
		{
			Attack(obj.transform.position, obj);
		}
	}

	public override void Destory()
	{
		RemoveTargetEffect();
	}
	// Set while the special attack moves the camera; touches then only serve the special attack.
	bool cam_mover = false;
	// Camera position the special attack started from; touches are projected at its depth.
	Vector3 cam_cur_pos = Vector3.zero;
	// Depth the special attack moved the player by.
	float move_pos_z = 0;
	// Direction from the player to the last aimed point.
	Vector3 vAttDir = Vector3.zero;
	// The special attack's zoomed view is on.
	bool IsZoom = false;
	bool isShowMoveButton = true;
	// Set on the battle map preview, where shots are not fired while the game runs.
	bool IsBattleMapActor = false;
	/// <summary>
	/// Passed by ref to every PlaySFX call, so all of this actor's gun sounds share it.
	/// </summary>
	GameObject gun_sound = null;

	void SetCurStance(uint state)
	{
		// Casts the uint stance back to State for SetAni.
		SetAni((State)state);
	}
}
