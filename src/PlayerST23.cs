/*
 * Drives a player character that fires an attack effect at the touched point and reloads after
 * every shot. When a hit leaves a regular enemy at 0 HP or below, a point effect is placed above
 * it and kept for 10 seconds. While at least two points exist, one mover effect travels between
 * them, asking GetNextFence for each next point and bouncing back and forth along the list. Update
 * despawns points as they expire, and despawns everything at game end.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerST23 : PlayerActor {
	
	/// <summary>
	/// A placed point and the Time.time at which it expires.
	/// </summary>
	public struct Fence_Info
	{
		public GameObject point;
		public float time;
	}
	
	List<Fence_Info> fences = new List<Fence_Info>(); 
	/// <summary>
	/// Holds at most one mover at a time, as kept by UpdateFenceMover.
	/// </summary>
	List<GameObject> fenceMovers = new List<GameObject>();

	/// <summary>
	/// Direction of travel for GetNextFence; true walks toward the start of the list.
	/// </summary>
	bool backwardMove = false;

	void Start() {
	}

	protected override void Update()
	{
		if( !_backGround ) return;
		
		base.Update();

		if( fences.Count == 0 )
			return;

		if( GameStageManager.Instance.gameEnd )
		{
			// The loops run backward so RemoveAt does not shift entries still to be visited.
			for( int i=fences.Count-1; i>=0; i-- )
			{
				EffectBase eb = fences[i].point.GetComponent<EffectBase>();

				if( null != eb )
					eb.OnDespawn();
				else
					GameClassParticleManager.Instance.Despawner(fences[i].point);

				fences.RemoveAt(i);
			}

			for( int i=fenceMovers.Count-1; i>=0; i-- )
			{
				EffectBase eb = fenceMovers[i].GetComponent<EffectBase>();

				if( null != eb )
					eb.OnDespawn();
				else
					GameClassParticleManager.Instance.Despawner(fenceMovers[i]);

				fenceMovers.RemoveAt(i);
			}
		}
		else
		{
			for( int i=fences.Count-1; i>=0; i-- )
			{
				if( fences[i].time <= Time.time )
				{
					EffectBase eb = fences[i].point.GetComponent<EffectBase>();

					if( null != eb )
						eb.OnDespawn();
					else
						GameClassParticleManager.Instance.Despawner(fences[i].point);

					fences.RemoveAt(i);
					// A new mover may be needed after a point expires.
					UpdateFenceMover();
				}
			}
		}
	}

	public void OnFenceMoverEnd(GameObject obj)
	{
		int index = fenceMovers.FindIndex(d=>d == obj);

		if( index != -1 )
		{
			fenceMovers.RemoveAt(index);
		}

		UpdateFenceMover();
	}

	void UpdateFenceMover()
	{
		// Spawns a mover at the oldest point, headed for the second.
		if( fences.Count >= 2 && fenceMovers.Count == 0 )
		{
			GameObject obj = GameClassParticleManager.Instance.CreateEffect("Priest_FenceMover", fences[0].point.transform.position);

			EffectPriestFenceMover epfm = obj.GetComponent<EffectPriestFenceMover>();

			if( null != epfm )
			{
				epfm.TargetCharacter = this.gameObject;

				epfm.Init(fences[1].point, fences[1].point.transform.position);

				fenceMovers.Add(obj);
			}
		}
	}

	public override bool Attack(Vector3 pickPos, GameObject pickObj)
	{
		if( !base.Attack(pickPos, pickObj) ) return false;

		GameObject weaponFirePos = Global.FindChildObject( this.gameObject, "Bone_Gun_R_Shot");

		Vector3 fire_pos = this.transform.position;

		if( null != weaponFirePos )
		{
			fire_pos = weaponFirePos.transform.position;
		}

		GameObject effect_obj = GameClassParticleManager.Instance.CreateEffect(_weapon.Weapon_Effect, fire_pos);

		if( null != effect_obj )
		{
			GameSoundManager.Instance.PlaySFX(ref gun_sound, Charactor.Fire_Sound, false);

			Quaternion rot = Quaternion.identity;
			rot.eulerAngles = this.transform.rotation.eulerAngles;

			effect_obj.transform.rotation = rot;

			EffectPriestAttack eb = effect_obj.GetComponent<EffectPriestAttack>();

			if( null != eb )
			{
				eb.TargetCharacter = this.gameObject;
				eb.m_vDestination = pickPos;

				eb.Init(pickObj, pickPos);
				
				eb.OnStartEffect(_weapon.WeaponStart_Effect);
			}
		}
		
		// Reloads after each shot.
		Reload();


		return true;
	}

	/// <summary>
	/// Ping-pong walk: with points A, B, C, A gives B, B gives C, C gives B and sets backward, then
	/// B gives A. Unknown points, or fewer than two, give null.
	/// </summary>
	public GameObject GetNextFence(GameObject pre)
	{
		if( fences.Count <= 1 )
			return null;
		
		int index = fences.FindIndex(d=>d.point == pre);

		if( index == -1 )
			return null;

		if( index == 0  )
		{
			if( fences.Count == 1 )
				return null;

			backwardMove = false;

			return fences[index+1].point;
		}

		if( index == fences.Count-1 )
		{
			backwardMove = true;

			return fences[index-1].point;
		}

		if( backwardMove )
			return fences[index-1].point;

		return fences[index+1].point;
	}

	public override void OnDamage(float dmg)
	{
		if( GameStageManager.Instance.gameEnd )
			return;

		if( IsSpecialMode() )
			return;

		if( Global.bVibration )
			Handheld.Vibrate();

		// Each shield charge absorbs one whole hit.
		if( _sheildCount > 0 )
		{
			_sheildCount--;

			return;
		}
		
		SetAni(State.HIT);
		
		Invoke("Stand", 0.5f);
		
		GameObject particle_obj = Global.FindChildObject(Camera.main.gameObject, "Effect_Position");
		
		if( null != particle_obj )
		{
			GameParticleManager.Instance.Spawn("Character_Gethit", particle_obj.transform.position);
		}
		
		// Invulnerability skips the HP loss, but death is still checked.
		if( !imortal )
			Global.CurrentPlayerAttribute.SetHPPlus(-(int)dmg);
		
		if( Global.CurrentPlayerAttribute.CurrentCharHP <= 0 )
		{
			GameClearManager.Instance.OnPlayerDead();
		}
	}


	public override void SendDamage(GameObject victim, Vector3 hit_pos, int hit_type = 0)
	{
		base.SendDamage(victim, hit_pos, hit_type);

		ActorPart ap = victim.GetComponent<ActorPart>();
		
		if( null == ap )
		{
			return;
		}
		
		GameActor ga = ap.parentObject.GetComponent<GameActor>();
		
		if( null == ga )
		{
			return;
		}

		// Each hit that leaves the actor at 0 HP or below places a point 0.5 above it for 10
		// seconds.
		if( ga.HP <= 0 )
		{
			Vector3 pos = ga.transform.position;
			pos.y += 0.5f;

			GameObject obj = GameClassParticleManager.Instance.CreateEffect("Priest_Point", pos);

			Fence_Info fi;
			fi.point = obj;
			fi.time = Time.time + 10;

			fences.Add(fi);

			UpdateFenceMover();
		}
	}
	GameObject gun_sound = null;
}
