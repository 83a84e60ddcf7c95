/*
 * Implements a gun-wielding player character that fires a chained shot and drags sideways across
 * the screen. Attack runs after the base checks pass: it spawns a main shot effect toward the
 * picked point, collects nearby actors through GetTargets, and draws a chain of sub-effects from
 * the picked object through each of them in turn. It then damages and may stun the picked part's
 * owner, and passes reduced damage down the chain. TouchDown moves the character along x between
 * two camera child markers and pans the camera by a fraction of that move.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerAilee : PlayerActor
{

	// Use this for initialization
	void Start()
	{
	}

	/// <summary>
	/// Returns false if the base attack refuses, if special mode is on, or if nothing was picked;
	/// in the last case the shot effect and attack animation have already played.
	/// </summary>
	public override bool Attack(Vector3 pickPos, GameObject pickObject)
	{
		if(false == base.Attack(pickPos, pickObject) )
		{
			return false;
		}

		if (true == IsSpecialMode ())
		{
			return false;
		}
		
		// The effect starts at the right gun's muzzle bone when it exists, otherwise at the
		// character's own position.
		GameObject shot_pos = Global.GetChild(this.gameObject, "Bone_Gun_R_Shot");

		Vector3 start_pos = transform.position;
		if (null != shot_pos)
		{
			start_pos = shot_pos.transform.position;
		}

		Quaternion eAngle=Quaternion.identity;

		Vector3 attack_dir = transform.position - pickPos;
		eAngle.SetLookRotation (attack_dir);

		SetAni (State.ATTACK);

		// The same prefab serves both the main shot and the chain links, so the Sub component is
		// stripped here and the main component is ensured, and the reverse is done below.
		GameObject victory_attack_effect = GameClassParticleManager.Instance.CreateEffect (this._weapon.Weapon_Effect, start_pos, eAngle);
		if (null != victory_attack_effect) {
			EffectBustersAttack c_effectBusters = victory_attack_effect.GetComponent<EffectBustersAttack>();
			EffectBustersAttackSub subEffectBusters = victory_attack_effect.GetComponent<EffectBustersAttackSub>();
			if( null != subEffectBusters)
			{
				Destroy(subEffectBusters);
			}
			if (null == c_effectBusters) {
				c_effectBusters = victory_attack_effect.AddComponent<EffectBustersAttack> ();
			}
			if ( null != c_effectBusters)
			{
				c_effectBusters.TargetCharacter = this.gameObject;	// 공격자
				c_effectBusters.TargetCharacterToX = pickObject;	// 공격대상
				c_effectBusters.shotPos = this.gameObject.transform.position;	// 이펙트 시작 포지션, 공격하는 것의 포지션
				c_effectBusters.m_vDestination = pickPos;	// 이펙트 종료 포지션, 공격 대상의 포지션

				c_effectBusters.OnStartEffect (_weapon.WeaponStart_Effect);
			} 
		}

		// With no picked object there are no targets to chain, so only a hit effect at the picked
		// point is shown.
		if( null == pickObject)
		{
			GameClassParticleManager.Instance.CreateEffect(Charactor.Gethit_Effect, pickPos);

			return false;
		}

		List<GameActor> vec_actor = new List<GameActor>();
		GetTargets(pickObject.transform.position, ref vec_actor);

		List<GameActor> vec_sub_targets = new List<GameActor>();
		if( vec_actor.Count > 0 )
		{
			int temp_count = 0;
			// The list is cut at SubTarget_MaxCount; the chain and damage below walk only these.
			foreach(GameActor a in vec_actor)
			{
				vec_sub_targets.Add (a);
				
				temp_count++;
				if(temp_count == Charactor.SubTarget_MaxCount)
				{
					break;
				}
			}
		}

		// Each link starts at the previous target, so the sub-effects form a chain pickObject →
		// first target → second target and so on.
		GameObject prev_target_hit_object = pickObject;
		foreach(GameActor target in vec_sub_targets)
		{
			GameObject weapon_hit_effect = GameClassParticleManager.Instance.CreateEffect (this._weapon.Weapon_Effect, this.transform.position);
			if (null != weapon_hit_effect) {
				EffectBustersAttack c_effectBusters = weapon_hit_effect.GetComponent<EffectBustersAttack>();
				if( null != c_effectBusters)
				{
					Destroy(c_effectBusters);
				}
				EffectBustersAttackSub subEffectBusters = weapon_hit_effect.GetComponent<EffectBustersAttackSub>();
				if (null == subEffectBusters) {
					subEffectBusters = weapon_hit_effect.AddComponent<EffectBustersAttackSub> ();
				}
				if ( null != subEffectBusters)
				{
					subEffectBusters.TargetCharacter = prev_target_hit_object;	// 공격자
					subEffectBusters.TargetCharacterToX = target.gameObject;	// 공격대상

					subEffectBusters.OnStartEffect (_weapon.WeaponStart_Effect);
				} 
			}
			prev_target_hit_object = target.gameObject;
		}

		// Stun chances are out of 100000: Range(0, 100000) gives 0..99999, and a chance of 25000
		// stuns on about a quarter of attacks.
		int random_value = UnityEngine.Random.Range (0, 100000);
		bool apply_stun = false;
		if (random_value <= Charactor.MainTarget_StunChance)
		{
			apply_stun = true;
		}

		ActorPart attack_part_info = pickObject.GetComponent<ActorPart>();
		if (null != attack_part_info)
		{
			// A shield part takes the hit itself, so its owner gets neither damage nor a stun.
			if( attack_part_info.bShield )
			{
				attack_part_info.ApplyDamage (this);
				HitEffect (pickObject, pickPos, 0);
			}
			else
			{
				GameActor a = attack_part_info.parentObject.GetComponent<GameActor>();
				if( null != a )
				{
					NPCData data = a.GetNPCData();
					// When the owner has no NPC data, the damage falls back to 1 and the head flag
					// still reaches ApplyDamage.
					int attack_point = 1;
					if(data != null)
					{
						Type_Entity entity_type = data.EntityType;
						attack_point = CalcDamage(entity_type, attack_part_info.bHead );
					}
					a.ApplyDamage(attack_point, pickPos, attack_part_info.bHead);
					HitEffect (a.gameObject, pickPos, 0);

					if (true == apply_stun)
					{
						a.HandleStun (Charactor.MainTarget_StunTime);
					}
				}
			}
		}

		// Boss parts only get sound and hit effects here; no damage is applied to the boss in this
		// method.
		BossPartInfo attack_boss_info = pickObject.GetComponent<BossPartInfo>();
		if (null != attack_boss_info)
		{
			BossActor atk_bos = attack_boss_info.parentObject.GetComponent<BossActor>();
			if (null != atk_bos)
			{
				Create_Hit_SFX (pickObject, pickPos, 0);
				HitEffect (atk_bos.gameObject, pickPos, 0);
			} 
		}

		//제일 첫 타겟(일단 제일 가까운 놈)부터 줄을 타고 데미지가 붙음.
		int dmg = UnityEngine.Random.Range(Charactor.Damage * (500-10)/1000, Charactor.Damage * (500 + 10)/1000);
		// The damage shrinks at each link because it is multiplied again every pass. Example: with
		// Damage 1000 the base roll lies in 490..509; at 490 with SubTarget_Damage 0.8 the first
		// target takes 392 and the second takes 313 after truncation.
		foreach (GameActor target in vec_sub_targets)
		{
			dmg = (int)((float)dmg * Charactor.SubTarget_Damage);
			target.ApplyDamage(dmg, target.transform.position, false);
			HitEffect (target.gameObject, target.transform.position, 0);

			// Each chained target rolls its own stun independently, using the sub-target chance
			// and duration.
			random_value = UnityEngine.Random.Range (0, 100000);
			apply_stun = false;
			if (random_value <= Charactor.SubTarget_StunChance)
			{
				apply_stun = true;
			}

			if( apply_stun == true)
			{
				target.HandleStun (Charactor.SubTarget_StunTime);
			}
		}

		GameSoundManager.Instance.PlayDelay(Global.CurrentPlayerAttribute.Char.Gethit_Sound, 0.1f, false);

		return true;
	}

	protected override void TouchDown(Gesture gesture)
	{
        if(true == IsInputLocked)
        {
			return;
        }

		if (false == _dicTouchCheck.ContainsKey (gesture.fingerIndex)) {
			return;
		}

		// In special mode, a touch on a finger flagged false only turns the character to face the
		// touched world point, and it does not move.
		if ((false == _dicTouchCheck [gesture.fingerIndex]) && (true == IsSpecialMode ())) {
			Vector3 drag_rel_positon = gesture.GetTouchToWorldPoint (0f, true);
			Vector3 real_pick_pos = drag_rel_positon - this.gameObject.transform.position;
			this.gameObject.transform.rotation = Quaternion.LookRotation (real_pick_pos);
			return;
		}

		// Dragging needs the finger to be flagged true, wave and room managers to exist, and the
		// main camera's MoveCamera to allow movement.
		if (false == _dicTouchCheck[gesture.fingerIndex])
		{
			return;
		}

		if (null == GameStageManager.Instance.Get_WaveManager)
		{
			return;
		}
		if (null == GameStageManager.Instance.GetRoomManager)
		{
			return;
		}

		MoveCamera moveCamera = Camera.main.gameObject.GetComponent<MoveCamera>();
		if ((null == moveCamera) || (moveCamera.bMoveme == false))
		{
			return;
		}

		Vector3 drag_position = gesture.GetTouchToWorldPoint(gesture.pickedObject.transform.position.z, true);

		Vector3 prev_position = this.gameObject.transform.position;
		Vector3 character_position = this.gameObject.transform.position;
		// _tmpWitchPos keeps the offset between the finger and the character, so the character
		// does not jump under the finger.
		character_position.x = drag_position.x - _tmpWitchPos;
		
		GameObject position_first = Global.GetChild(Camera.main.gameObject, "PlayerStartPosition");
		GameObject position_last = Global.GetChild(Camera.main.gameObject, "PlayerEndPostion");
		// The x position is clamped between the camera's PlayerStartPosition and PlayerEndPostion
		// children. Both children are dereferenced without a null check.
		if(character_position.x < position_first.transform.position.x)
		{
			character_position.x = position_first.transform.position.x;
		}
		else if (character_position.x > position_last.transform.position.x)
		{
			character_position.x = position_last.transform.position.x;
		}
		
		this.gameObject.transform.position = character_position;
		
		Vector3 camera_position = Camera.main.transform.position;   // 카메라의 시작위치
		// The delta uses the clamped position, so the camera stops panning when the character is
		// held at an edge. Example: a 4-unit move with _speedwitch 4 pans the camera by 1.
		float delta = (this.gameObject.transform.position.x - prev_position.x)
				/ _speedwitch;	// 캐릭터가 1x 만큼 움직이면 배경은 1/4y 만큼 이동

		camera_position.x += delta;
		// The camera is clamped independently to the MoveCamera limits.
		if (camera_position.x < moveCamera._minusPosition.x)
		{
			camera_position.x = moveCamera._minusPosition.x;
		}
		else if (camera_position.x > moveCamera._plusPosition.x)
		{
			camera_position.x = moveCamera._plusPosition.x;
		}
		Camera.main.transform.position = camera_position;

		if (null == this.anim)
		{
			return;
		}

		switch (gesture.swipe)
		{
		case EasyTouch.SwipeType.Left:
			this.anim.SetFloat("Dir", -1.0f);
			break;
		case EasyTouch.SwipeType.Right:
			this.anim.SetFloat("Dir", 1.0f);
			break;
		// A drag with no left or right swipe still moves the character, but it leaves the
		// animation unchanged.
		default:
			return;
		}
		
		this.SetAni(PlayerActor.State.MOVE);
		return;
		
	}

	// Hit sound on a boss part.
	void Create_Hit_SFX( GameObject victim, Vector3 pos, int hit_type )
	{
		GameSoundManager.Instance.PlaySFX( Charactor.Gethit_Sound, false );
	}
}
