/*
 * Drives a ranged player character that fires on its own. Each frame Update calls AutoPickup,
 * which paces shots by fire_interval (or by pre_pick_time in special mode) and aims at the nearest
 * living, attackable actor in range. With no such actor it aims at the base object, with x moved
 * to the player's x. Attack plays the attack pose, counts shots toward a reload and spawns a
 * projectile effect turned toward the point. Update, AutoPickup and Destory share one "Target"
 * particle marker, which is despawned whenever AutoPickup returns false.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerVanHelsingky : PlayerActor
{
	/// <summary>
	/// Time of the last special-mode pick, compared against pre_pick_time.
	/// </summary>
	private float pick_time;//목표물을 계속 추적할 필요는 없게..

	private float last_fire_time;
	private int fire_count;

	private GameObject m_TargetEffect;
	/// <summary>
	/// Counts down every frame; while it is positive the marker stays where the last shot put it,
	/// and once it reaches zero the marker goes back to the base point.
	/// </summary>
	private float m_ShowEffectTime;

	public float pre_pick_time = 0.2f;//선발사 판정에 필요한 선행적 타이밍.. 항상 우선 체크.. 
	public float next_pick_time = 3;
	public float fire_interval = 0.3f;// 연사 간격..
	void Start()
	{

	}
	protected override void Update()
	{
		if(!_backGround)
		{
			return;
		}
		base.Update();

		// A false result comes only from the guards (no stage, game over, player or helper owner
		// down), so the marker is removed instead of lingering.
		if(!AutoPickup())
		{
			RemoveTargetEffect();
		}
	}
	public override void Destory()
	{
		RemoveTargetEffect();
	}
	void RemoveTargetEffect()
	{
		if (null != m_TargetEffect)
		{
			GameParticleManager.Instance.Despawn(m_TargetEffect);
			m_TargetEffect = null;
		}
	}
	bool AutoPickup()
	{
		if(null == GameStageManager.Instance)
		{
			return false;
		}
		if (null == GameStageManager.Instance.Get_WaveManager)
		{
			return false;
		}
		if (null == GameStageManager.Instance.Get_WaveManager.actorMng)
		{
			return false;
		}
		if (GameStageManager.Instance.IsGameEnd)
		{
			return false;
		}
		if (IsDown)
		{
			return false;
		}

		if (IsHelperMode)
		{
			if (Global.GetPlayerActor().IsDown)
			{
				return false;
			}
		}	

		float fire_interval_current = this.fire_interval;
		bool bPick = false;
		float dist = 0.0f;

		// Special mode is paced by pre_pick_time (0.2s by default) and does not look at reload
		// state.
		if(IsSpecialMode())
		{
			if(Time.time - pick_time >= pre_pick_time)
			{
				pick_time = Time.time;

				bPick = true;
			}
		}
		else
		{
			//예외 발생시 즉시 새로운 픽업을 시도할 수 있도록..
			if (!IsReload(ref dist))
			{
				// Normal mode fires only when not reloading and fire_interval (0.3s by default)
				// has passed since the last shot; last_fire_time moves only when a shot is taken.
				if (Time.time - last_fire_time >= fire_interval_current)
				{
					bPick = true;

					last_fire_time = Time.time;
				}
			}
		}
		// Fallback aim point is the base object's position with the player's x, e.g. player x=2
		// and base (0,1,5) give (2,1,5), so the shot goes straight ahead.
		GameObject baseObj = GameStageManager.Instance.GetRoomManager.GetMainObject(1);
		Vector3 pred_target_pos = baseObj.transform.position;

		pred_target_pos.x = this.transform.position.x;

		m_ShowEffectTime -= Time.deltaTime;
		if(bPick)
		{
			float pickup_dist = next_pick_time;

			if (IsSpecialMode())
			{
				// next_pick_time is used here as a search radius; special mode triples it, so the
				// default 3 becomes 9.
				pickup_dist = next_pick_time * 3.0f;
			}

			List<GameObject> actorCol = GameStageManager.Instance.Get_WaveManager.actorMng.GetActorsInSight(transform.position, pickup_dist);

			if (actorCol.Count == 0)
			{
				//기지 위치 타게팅..
				Attack(pred_target_pos);

				if (null == m_TargetEffect)
				{
					m_TargetEffect = GameParticleManager.Instance.Spawn("Target", pred_target_pos);
				}
				// On the base the marker is pulled 2 units toward -z; on an actor it is raised 0.6
				// and pulled 1 toward -z instead.
				pred_target_pos.z -= 2.0f;
				m_TargetEffect.transform.position = pred_target_pos;
				m_ShowEffectTime = 0.3f;
			}
			else
			{
				GameObject opt_target = null;
				// Starts high so the first valid actor in range is taken; with <= a later actor at
				// an equal distance wins. Objects that carry neither BossActor nor GameActor are
				// accepted as they are.
				float dist2 = 10000.0f;

				foreach (GameObject col in actorCol)
				{
					float this_dist = Mathf.Abs(Vector3.Distance(col.transform.position, transform.position));

					if (this_dist <= dist2)
					{
						BossActor boss = col.GetComponent<BossActor>();
						
						if (null != boss)
						{
							if (boss.Boss_HP <= 0.0f || false == boss.IsTransparentAttack)
							{
								continue;
							}
						}

						GameActor actor = col.GetComponent<GameActor>();

						if (null != actor)
						{
							if (actor.HP <= 0 || false == actor.bCanAttacked)
							{
								continue;
							}
						}
						opt_target = col;
						dist2 = this_dist;
					}
				}
				//조건에 만족하는게 없으면 기지를 타게팅한다.
				if (null != opt_target)
				{
					if (null == m_TargetEffect)
					{
						m_TargetEffect = GameParticleManager.Instance.Spawn("Target", opt_target.transform.position);

					}
					pred_target_pos = opt_target.transform.position;
					pred_target_pos.y += 0.6f;
					pred_target_pos.z--;
					
					m_TargetEffect.transform.position = pred_target_pos;

					Attack(opt_target.transform.position, opt_target);

					m_ShowEffectTime = 0.3f;
				}
				else
				{
					Attack(pred_target_pos);

					if (null == m_TargetEffect)
					{
						m_TargetEffect = GameParticleManager.Instance.Spawn("Target", pred_target_pos);
					}
					pred_target_pos.z -= 2.0f;
					m_TargetEffect.transform.position = pred_target_pos;
					m_ShowEffectTime = 0.3f;
				}
			}
		}
		else
		{
			// With no shot this frame, once the 0.3s show time runs out the marker snaps back to
			// the base point.
			if(m_ShowEffectTime <= 0.0f)
			{
				//기지 위치 타게팅..
				if (null == m_TargetEffect)
				{
					m_TargetEffect = GameParticleManager.Instance.Spawn("Target", pred_target_pos);
				}
				pred_target_pos.z -= 2.0f;
				m_TargetEffect.transform.position = pred_target_pos;

			}
		}
		// True even when no shot was fired this frame, so the marker is kept.
		return true;
	}
	public override void Init(bool realy = false)
	{
		base.Init(realy);

		m_TargetEffect = null;
		m_ShowEffectTime = 0.0f;
	}
	public override bool Attack(Vector3 pickPos, GameObject pickObj = null)
	{
		// Restarting the Stand timer keeps the attack pose until fire_interval - 0.1 seconds after
		// the latest shot (0.2s at the default).
		if (IsInvoking("Stand"))
		{
			CancelInvoke("Stand");
		}
		this.SetAni(State.ATTACK);
		Invoke("Stand", fire_interval - 0.1f);

		// After BulletCount shots Reload is called and the count resets, e.g. with BulletCount 6
		// the sixth shot passes 0 to ShotCountReload.
		fire_count++;
		if (fire_count >= Charactor.BulletCount)
		{
			Reload();
			fire_count = 0;
		}
		ShotCountReload(fire_count);

		// Shots start at the gun bone when it exists, otherwise at the character's origin.
		GameObject shotMuzzle = Global.FindChildObject(this.gameObject, "Bone_Gun_R_Shot");
		Vector3 shot_start = this.transform.position;
		if(null != shotMuzzle)
		{
			shot_start = shotMuzzle.transform.position;
		}
		Vector3 v = pickPos - shot_start;
		Quaternion dir = Quaternion.LookRotation(v);

		GameObject magic = null;
		if (IsSpecialMode())
		{
			magic = GameClassParticleManager.Instance.CreateEffect("VinHelsing_Special", shot_start);
		}
		else
		{
			magic = GameClassParticleManager.Instance.CreateEffect(_weapon.Weapon_Effect, shot_start);
		}
		Vector3 euler = dir.eulerAngles;
		Quaternion correction_dir = Quaternion.identity;
		correction_dir.eulerAngles = euler;
		if (null != magic)
		{
			magic.transform.rotation = correction_dir;

			GameSoundManager.Instance.PlaySFX(Charactor.Fire_Sound);

			EffectBase effectBase = magic.GetComponent<EffectBase>();
			if (null != effectBase)
			{
				effectBase.TargetCharacter = this.gameObject;
				effectBase.origin_pos = this.gameObject.transform.position;

				if (IsSpecialMode())
				{
					effectBase.user_skill = Charactor.Special_Skill;
					effectBase.Init(pickObj, pickPos);
				}
				else
				{
					// In normal mode the component is cast to EffectVanHelsingAttack, so a weapon
					// effect without that component throws InvalidCastException here.
					effectBase.Init(pickObj, pickPos);
					((EffectVanHelsingAttack)effectBase).Init(1.0f, Charactor.MainTarget_StunChance, Charactor.MainTarget_StunTime);
				}
				effectBase.OnStartEffect(_weapon.WeaponStart_Effect);
			}
		}

		return true;
	}
	protected override void TouchStart(Gesture gesture)
	{
		//터치 시작..
		if(IsInputLocked)
		{
			return;
		}
		// New touches are ignored while two fingers are registered, or when the same finger is
		// already registered.
		if (_dicTouchCheck.Count == 2)
		{
			return;
		}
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

		Vector3 pick3dPos = gesture.GetTouchToWorldPoint(_petStartposition.z, true);
		// A touch on the move collider starts a drag only if no other finger is already dragging;
		// it stores the x offset between the touch and the player.
		if(null != gesture.pickedObject && gesture.pickedObject.layer == LayerMask.NameToLayer("MoveCollider") )
		{
			foreach (KeyValuePair<int, bool> data in _dicTouchCheck)
			{
				if (data.Value)
				{
					return;
				}
			}

			_tmpWitchPos = pick3dPos.x - this.transform.position.x;
			bMove = true;

			_ismove = false;
			SetMoveButton(false);
		}
		if(false == bMove )
		{
			Global.CurrentPlayerAttribute.CheckPickItem(gesture.pickedObject);
		}
		// Each accepted finger is recorded with whether it is a move touch.
		_dicTouchCheck.Add(index, bMove);
	}
}
