/*
 * A player character whose shots attach timed effects, called charms here, to enemy parts and boss
 * parts, pausing the enemies' animators and slowing bosses. Attack aims the character, enforces
 * the shot interval, spawns the weapon effect and records a charm in AttachedList when the target
 * is alive; after BulletCount shots it calls Reload. Each frame Update drops charms whose owner
 * has died and keeps charmed enemies paused. Once any charm expires, it detonates them all through
 * ExplodeAllCharms, which damages every charmed part with a bonus that grows with the charm count.
 * Auto-attack runs Update → AutoTargeting → Attack and is throttled by AutoAttackDelay.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerZaha : PlayerActor
{
	/// <summary>
	/// Minimum seconds between shots in Attack; after an auto-attack shot, the next one waits twice
	/// this.
	/// </summary>
	public float ShotInterval = 0.3f;
	/// <summary>
	/// Rate passed to BossActor.OnSlow when a live boss part is hit.
	/// </summary>
	public float SlowRate = 0.25f;

	/// <summary>
	/// One charm: the part it sits on, its effect, and the absolute Time.time at which it expires.
	/// </summary>
	public struct Attached_Object_Info
	{
		public GameObject Target;
		public EffectBase Effect	;
		public float ExpireTime;
	};
	/// <summary>
	/// Several entries may share a target; entries are removed only by the clear, explode and death
	/// checks below.
	/// </summary>
	List<Attached_Object_Info> AttachedList = new List<Attached_Object_Info>();
	/// <summary>
	/// Shots since the last reload; zero marks the start of a burst for AutoTargeting.
	/// </summary>
	private int ShotCount = 0;
	/// <summary>
	/// Zero means no shot yet, so the first shot skips the interval check.
	/// </summary>
	private float LastShotTime = 0;
	private float AutoAttackDelay = 0;
	private GameObject SpecialEffect = null;

	void Start ()
	{

	}

	override public void Destory ()
	{
		ClearCharms ();
	}

	public void ClearCharms ()
	{
		// Walks backwards so RemoveAt never shifts an unvisited entry.
		for (int i = AttachedList.Count - 1; i >= 0; i--) {
			AttachedList [i].Effect.Despawn ();
			AttachedList.RemoveAt (i);
		}
	}

	public void ClearCharmsOn (GameObject obj)
	{
		// obj must carry a GameActor; charms are matched against every ActorPart beneath it, so
		// boss parts are not handled here.
		GameActor Actor = obj.GetComponent<GameActor> ();
		if (null != Actor) {
			ActorPart[] Parts = Actor.GetComponentsInChildren<ActorPart> ();
			for (int i = 0;i < Parts.Length;i++) {
				GameObject PartObject = Parts [i].gameObject;
				// FindAll returns a separate list, so removing from AttachedList inside the
				// foreach is allowed.
				List<Attached_Object_Info> value = AttachedList.FindAll (d => d.Target == PartObject);
				foreach (Attached_Object_Info info in value) {
					info.Effect.Despawn ();
					AttachedList.Remove (info);
				}
			}
		}
	}

	override protected void Update ()
	{
		// Nothing runs, including charm expiry, while _backGround is false.
		if (!_backGround) {
			return;
		}
		base.Update ();

		if (AutoAttack) {
			AutoTargeting ();
			AutoTarget = null;
		}

		AutoAttackDelay -= Time.deltaTime;

		// Backward walk, because dead-owner entries are removed in place.
		for (int i = AttachedList.Count - 1; i >= 0; i--) {
			Attached_Object_Info info2 = AttachedList [i];
			ActorPart Part = info2.Target.GetComponent<ActorPart> ();
			if (null != Part) {
				GameActor ga = Part.parentObject.GetComponent<GameActor> ();
				if (null != ga) {
					if (ga.HP <= 0) {
						info2.Effect.Despawn ();
						AttachedList.RemoveAt (i);
						continue;
					} else if (!ga.bStopAni) {
						// Re-pauses every frame while the charm lives, in case something resumed
						// the animator.
						ga.PauseAnimator ();
					}
				}
			}
			BossPartInfo Part2 = info2.Target.GetComponent<BossPartInfo> ();
			if (null != Part2) {
				BossActor ba = Part2.parentObject.GetComponent<BossActor> ();
				if (null != ba && ba.Boss_HP <= 0f) {
					info2.Effect.Despawn ();
					AttachedList.RemoveAt (i);
					continue;
				}
			}
			// The first expired charm detonates every charm; the return is needed because
			// ExplodeAllCharms empties the list mid-loop.
			if (info2.ExpireTime <= Time.time) {
				ExplodeAllCharms ();
				return;
			} 
		}
	}

	override public void Init (bool relay = false)
	{
		base.Init (relay);

		AutoAttackDelay = 0.0f;
	}

	override public bool Attack (Vector3 pickPos, GameObject pickObj)
	{
		if (_igonre_Skill_point) {
			return false;
		}

		if (IsHelperMode && Global.GetPlayerActor ()._igonre_Skill_point) {
			return false;
		}

		Vector3 diff = pickPos - gameObject.transform.position;
		Quaternion rotation = Quaternion.LookRotation (diff);
		Vector3 eulerAngle = rotation.eulerAngles;
		// Clamps pitch to ±15 degrees around level. Example: x = 300 becomes -15 and x = 40
		// becomes 15; values in 345..360 or 0..15 stay unchanged.
		if (eulerAngle.x < 0) {
			eulerAngle.x = 360 + eulerAngle.x;
		}
		if (270 <= eulerAngle.x && eulerAngle.x < 345) {
			eulerAngle.x = -15;
		} else if (15 < eulerAngle.x && eulerAngle.x <= 90) {
			eulerAngle.x = 15;
		}
		rotation.eulerAngles = eulerAngle;
		// The turn is applied before the reload and interval checks, so a rejected shot still
		// turns the character.
		gameObject.transform.rotation = rotation;

		float RemainTime = 0;
		if (IsReload (ref RemainTime)) {
			return false;
		}

		// Rate limit: with ShotInterval 0.3, a second call 0.2 s after the last shot returns
		// false.
		if (LastShotTime != 0f && (Time.time - LastShotTime < ShotInterval)) {
			return false;
		}

		SetAni (PlayerActor.State.ATTACK);
		// Returns to the Stand state 0.5 s after the attack animation starts.
		Invoke ("Stand", 0.5f);

		GameObject shotpos = Global.FindChildObject (gameObject, "Bone_Gun_R_Shot");
		Vector3 pos = gameObject.transform.position;
		if (null != shotpos) {
			pos = shotpos.transform.position;
		}
		rotation = Quaternion.identity;
		// The projectile effect always starts with a fixed -25 degree pitch, independent of the
		// aim above.
		rotation.eulerAngles = new Vector3 (-25f, 0f, 0f);

		Vector3 targetPos = pickPos;
		targetPos.z -= 0.5f;

		GameParticleManager.Instance.Spawn ("Target03", targetPos);

		GameObject effectobj = GameClassParticleManager.Instance.CreateEffect (_weapon.Weapon_Effect, pos, rotation);

		EffectBase Special = effectobj.GetComponent<EffectBase> ();
		if (null != Special) {
			GameSoundManager.Instance.PlaySFX (Charactor.Fire_Sound, false);
		
			Special.TargetCharacter = gameObject;
			Special.Init (pickObj, pickPos);
			Special.OnStartEffect (_weapon.WeaponStart_Effect);
		}
		ShotCount++;
		ShotCountReload (ShotCount);

		if (null != pickObj) {
			bool bHit = false;
			ActorPart Part = pickObj.GetComponent<ActorPart> ();
			if (null != Part) {
				GameActor ga = Part.parentObject.GetComponent<GameActor> ();
				// A target counts as hit only while it has HP left; its animator is paused at
				// once.
				if (null != ga && ga.HP > 0) {
					bHit = true;
					ga.PauseAnimator ();
				}
				// The tutorial is notified for any enemy-part click, even on a dead enemy.
				GameTutorialManager.Get.SetSpawnActorClick (pickObj);
			} else {
				BossPartInfo BossPart = pickObj.GetComponent<BossPartInfo> ();
				if (null != BossPart) {
					BossActor ba = BossPart.parentObject.GetComponent<BossActor> ();
					if (null != ba && ba.Boss_HP > 0) {
						bHit = true;
						ba.OnSlow (SlowRate);
					}
				}
			}
		
			// Only a live target gets a charm, expiring Charm_ContinueTime milliseconds from now;
			// on a miss the effect's TargetCharacterToX is cleared.
			if (bHit) {
				Attached_Object_Info Info = new Attached_Object_Info ();
				Info.Target = pickObj; Info.Effect = Special;
				// Example: Charm_ContinueTime 3000 gives an expiry 3 s after Time.time.
				Info.ExpireTime = Time.time + Charactor.Charm_ContinueTime / 1000f;
				AttachedList.Add (Info);
			} else {
				if (null != Special) {
					Special.TargetCharacterToX = null;
				}
			}
		}
		// After BulletCount shots _MyStateMachine is called and the counter restarts at 0.
		if (ShotCount >= Charactor.BulletCount) {
			Reload ();

			ShotCount = 0;
		}

		LastShotTime = Time.time;
		return true;
	}

	/// <summary>
	/// Removes charms on obj and on every other part of the same enemy or boss, then hits obj once
	/// with that count. Example: charms on an enemy's head and body, with obj the head, gives a
	/// count of 2.
	/// </summary>
	void ExplodeCharm (GameObject obj)
	{
		int AliveCount = 0;
		ActorPart Part = obj.GetComponent<ActorPart> ();
		BossPartInfo Part2 = obj.GetComponent<BossPartInfo> ();
		for (int i = AttachedList.Count - 1; i >= 0; i--) {
			if (AttachedList [i].Target == obj) {
				AliveCount++;
				AttachedList [i].Effect.Despawn ();
				AttachedList.RemoveAt (i);
				continue;
			} else {
				ActorPart OtherPart = AttachedList [i].Target.GetComponent<ActorPart> ();
				if (null != OtherPart && null != Part && OtherPart.parentObject == Part.parentObject) {
					AliveCount++;
					AttachedList [i].Effect.Despawn ();
					AttachedList.RemoveAt (i);
					continue;
				} else {
					BossPartInfo Part3 = AttachedList [i].Target.GetComponent<BossPartInfo> ();
					if (null != Part3 && null != Part2 &&
				    Part3.parentObject == Part2.parentObject) {
						AliveCount++;
						AttachedList [i].Effect.Despawn ();
						AttachedList.RemoveAt (i);
						continue;
					}
				}
			}
		}
		SendDamage (obj, obj.transform.position, AliveCount);
	}

	public void ExplodeAllCharms ()
	{
		int AliveCount = 0;
		// Only charms on an ActorPart or BossPartInfo are counted.
		foreach (Attached_Object_Info info in AttachedList) {
			ActorPart Part = info.Target.GetComponent<ActorPart> ();
			if (null != Part) {
				AliveCount++;
			} else {
				BossPartInfo Part2 = info.Target.GetComponent<BossPartInfo> ();
				if (null != Part2) {
					AliveCount++;
				}	
			}
		}

		for (int i = AttachedList.Count - 1; i >= 0; i--) {
			Attached_Object_Info info = AttachedList [i];
		
			// Each charm hits its own part with the number of other charms. Example: 3 charms →
			// each hit uses count 2; a lone charm gets no bonus.
			SendDamage (info.Target, info.Effect.transform.position, AliveCount - 1); 
			info.Effect.Despawn ();
			AttachedList.RemoveAt (i);
		}	

		GameSoundManager.Instance.PlaySFX (Charactor.Gethit_Sound, false);
	}

	/// <summary>
	/// True if a charm sits on any part sharing obj's parent (enemy or boss), or on the same pet
	/// object; null and any other object give false.
	/// </summary>
	bool HasCharmOn (GameObject obj)
	{
		if (null == obj) {
			return false;
		}

		ActorPart Part = obj.GetComponent<ActorPart> ();
		if (null != Part) {
			foreach (Attached_Object_Info info in AttachedList) {
				ActorPart Part2 = info.Target.GetComponent<ActorPart> ();
				if (null != Part2 && Part2.parentObject == Part.parentObject) {
					return true;
				}
			}
			return false;
		} else {
			PetActor Pet = obj.GetComponent<PetActor> ();
			if (null != Pet) {
				foreach (Attached_Object_Info info in AttachedList) {
					PetActor Part2 = info.Target.GetComponent<PetActor> ();
					if (null != Part2 && Part2.gameObject == Pet.gameObject) {
						return true;
					}
				}
				return false;
			} else {
				BossPartInfo BossPart = obj.GetComponent<BossPartInfo> ();
				if (null != BossPart) {
					foreach (Attached_Object_Info info in AttachedList) {
						BossPartInfo Part3 = info.Target.GetComponent<BossPartInfo> ();
						if (null != Part3 && Part3.parentObject == BossPart.parentObject) {
							return true;
						}
					}
				}
			}
		}
		return false;
	}

	override public void SendDamage (GameObject victim, Vector3 hit_pos, int count)
	{	
		// The charm bonus counts at most 3 other charms.
		count = Mathf.Min (3, count);
		// Default damage, replaced below when NPC data or a boss is found.
		int Damage = CalcDamage ();
		ActorPart info = victim.GetComponent<ActorPart> ();
		BossPartInfo info2 = victim.GetComponent<BossPartInfo> ();
		if (null != info) {
			GameActor actor = info.parentObject.GetComponent<GameActor> ();
			NPCData data = actor.GetNPCData ();
			if (data != null) {
				Damage = CalcDamage (data.EntityType, info.bHead);
			}
		} else if (null != info2) {
			BossActor actor2 = info2.parentObject.GetComponent<BossActor> ();
			Damage = CalcDamage ((Type_Entity)actor2.Attribute_Boss.Entity_Type,
			           					info2.bWeakPoint);
		}
		// The cast truncates before multiplying, so the bonus comes in whole multiples. Example:
		// count 2 with bonus 0.3 → (int)0.6 = 0 → no bonus; with bonus 0.5 → 1 → damage doubles.
		Damage += Damage * (int)((float)count * Charactor.MainTarget_Synch_Bonus);
		Vector3 pos = hit_pos;
		// Hit position is set 1 unit lower on z than the victim.
		pos.z = victim.transform.position.z - 1f;
		
		if (null != info) {
			// A shielded part takes OnDamage instead; the computed Damage is not applied.
			if (info.bShield) {
				info.OnDamage (this);
				HitEffect (victim, pos, 0);
			} else {
				GameActor ga = info.parentObject.GetComponent<GameActor> ();
				if (null != ga) {
					ga.ApplyDamage (Damage, pos, info.bHead);
					HitEffect (ga.gameObject, pos, 0);
				}
			}
		} else if (null != info2) {
			BossActor ba = info2.parentObject.GetComponent<BossActor> ();
			if (null != ba) {
				HitEffect (ba.gameObject, pos, 0);
				ba.OnHit (Damage, pos, info2.bWeakPoint);
			}
		}
		
	}

	override public void HitEffect (GameObject victim, Vector3 pos, int hit_type = 0)
	{
		Vector3 pos2 = pos;

		// Maps the world hit point through viewport space onto the GUI camera, so the hit effect
		// appears on the GUI layer at z 0.
		Vector3 world_clickpos = Camera.main.WorldToViewportPoint (pos2);
		Camera gui_camera = NGUITools.FindCameraForLayer (LayerMask.NameToLayer ("GUI"));
		world_clickpos = gui_camera.ViewportToWorldPoint (world_clickpos);
		world_clickpos.z = 0f;
		
		GameClassParticleManager.Instance.CreateEffect (Charactor.Gethit_Effect, world_clickpos);
	}

	/// <summary>
	/// While on, shows an effect attached to the main camera's Effect_Position child and pauses
	/// wave spawning; turning it off despawns the effect and resumes waves.
	/// </summary>
	override public void SetSpecialMode (bool b)
	{
		base.SetSpecialMode (b);

		if (b) {
			GameObject obj = Global.FindChildObject (Camera.main.gameObject, "Effect_Position");
			if (null != obj) {
				SpecialEffect = GameClassParticleManager.Instance.CreateEffect ("Monk_Special", obj.transform.position);
				if (null != SpecialEffect) {
					SpecialEffect.transform.parent = obj.transform;
				}
			}
		} else {
			if (null != SpecialEffect) {
				GameClassParticleManager.Instance.Despawner (SpecialEffect);
				SpecialEffect = null;
			}
		}

		if (null != GameStageManager.Instance.Get_WaveManager) {
			GameStageManager.Instance.Get_WaveManager.IsPause = b;
		}
	}
	
	override protected void AutoTargeting ()
	{
		// AutoAttackDelay counts down in Update, so this blocks auto shots for ShotInterval × 2
		// after each one.
		if (AutoAttackDelay > 0.0f) {
			return;
		}

		// The random auto-target roll happens only at the start of a burst; RateInAutoTargeting is
		// a percentage compared against a 0..9999 roll, and a failed roll sets _autoTargetCoolTime to 1.
		if (ShotCount == 0) {
			if (_autoTargetCoolTime > 0.0f) {
				AutoTarget = null;
				return;
			}
			int RandNum = UnityEngine.Random.Range (0, 10000);
			// Example: RateInAutoTargeting 30 gives 3000, so rolls 0..3000 pass, about 30% of the
			// time.
			if (RandNum > RateInAutoTargeting * 100) {
				_autoTargetCoolTime = 1f;
				AutoTarget = null;
				return;
			}
		}

		if (_igonre_Skill_point) {
			AutoTarget = null;
			return;
		}		
		// Update clears AutoTarget right after this returns, so it holds only for this call.
		AutoTarget = GetTargetInScreen ();
		
		GameObject Target = GetTargetPart (AutoTarget);
		if (null!=Target)
		{
			Attack (Target.transform.position, Target);
			AutoAttackDelay = ShotInterval * 2;
		}
	}


	public void RemoveAllCharm ()
	{
		ClearCharms();
	}

	public void RemoveCharm (GameObject obj)
	{
		ClearCharmsOn(obj);
	}


	/// <summary>
	/// Private alias for ExplodeCharm.
	/// </summary>
	void ExplosionCharm (GameObject obj)
	{
		ExplodeCharm(obj);
	}

	/// <summary>
	/// Public alias that detonates every charm.
	/// </summary>
	public void ExplosionCharm ()
	{
		ExplodeAllCharms();
	}




}
