/*
 * Chooses one of three elemental shots at random on each attack that the base class allows, after
 * playing the fire sound. Ice and fire spawn a projectile effect named after the weapon effect
 * plus a suffix and roll a stun chance for it. Electricity spawns a main bolt and then chains
 * sub-bolts from the struck actor through nearby actors. It applies damage itself: the main target
 * takes the hit type, and each later sub-target takes the previous amount scaled again.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class PlayerEyeless : PlayerActor
{
	public enum Type_Hermion_Attack
	{
		Electricity,
		Ice,
		Fire,
	}

	public override bool Attack( Vector3 pickPos, GameObject pickObj )
	{
		if ( ! base.Attack( pickPos, pickObj ) )
			return false;

		// Range with int arguments excludes the upper bound, so 0 to 2 are drawn with equal odds
		// and the enum order must end with Fire.
		Type_Hermion_Attack attackType = (Type_Hermion_Attack)UnityEngine.Random.Range( 0, (int)Type_Hermion_Attack.Fire + 1 );
		GameSoundManager.Instance.PlaySFX( Charactor.Fire_Sound, false );

		switch ( attackType )
		{
			case Type_Hermion_Attack.Electricity:
				ShootElectricity( pickPos, pickObj );
				break;

			case Type_Hermion_Attack.Ice:
				ShootIce( pickPos, pickObj );
				break;

			case Type_Hermion_Attack.Fire:
				ShootFire( pickPos, pickObj );
				break;
		}

		return true;
	}

	private void ShootIce( Vector3 pickPos, GameObject pickObj )
	{
		GameObject Bone_Shot = Global.FindChild( gameObject, "Bone_Gun_R_Shot" );

		Vector3 pos = transform.position;
		if ( null != Bone_Shot )
		{
			pos = Bone_Shot.transform.position;
		}

		Quaternion qua = Quaternion.identity;
		qua.eulerAngles = new Vector3( -90.0f, 0.0f, 0.0f );
		// The start effect is created only when its name is non-empty.
		if ( _weapon.WeaponStart_Effect.Length > 0 )
			GameClassParticleManager.Instance.CreateEffect( _weapon.WeaponStart_Effect,
															pos, qua );

		Vector3 dir = transform.position - pickPos;
		qua.SetLookRotation( dir );

		// Effect name is the weapon effect followed by "Ice", for example "ShotIce" for a weapon
		// effect "Shot".
		string str = string.Format( "{0}Ice", _weapon.Weapon_Effect );
		GameObject effect = GameClassParticleManager.Instance.CreateEffect( str, pos, qua );
		if ( null != effect )
		{
			EffectHermionIceAttack ec = effect.GetComponent<EffectHermionIceAttack>();
			ec.stunTime = false;
			// The roll is 0 to 99999, so a StunChance of 25000 succeeds on 25001 of 100000
			// outcomes; ice uses MainTarget_Slowtime as the interval while fire uses
			// MainTarget_StunTime.
			int chance = UnityEngine.Random.Range( 0, 100000 );
			if ( chance <= Charactor.MainTarget_StunChance )
			{
				ec.stunTime = true;
				ec.stunInterval = Charactor.MainTarget_Slowtime;
			}

			ec.TargetCharacter = gameObject;

			ec.Init( pickObj, pickPos );
		}
	}

	private void ShootFire( Vector3 pickPos, GameObject pickObj )
	{
		GameObject Bone_Shot = Global.FindChild( gameObject, "Bone_Gun_R_Shot" );

		Vector3 pos = transform.position;
		if ( null != Bone_Shot )
		{
			pos = Bone_Shot.transform.position;
		}

		Quaternion qua = Quaternion.identity;
		Vector3 dir = transform.position - pickPos;
		qua.SetLookRotation( dir );

		string str = string.Format( "{0}Fire", _weapon.Weapon_Effect );
		GameObject effect = GameClassParticleManager.Instance.CreateEffect( str, pos, qua );
		if ( null != effect )
		{
			EffectHermionFireAttack ec = effect.GetComponent<EffectHermionFireAttack>();
			ec.stunTime = false;
			int chance = UnityEngine.Random.Range( 0, 100000 );
			if ( chance <= Charactor.MainTarget_StunChance )
			{
				ec.stunTime = true;
				ec.stunInterval = Charactor.MainTarget_StunTime;
			}

			ec.TargetCharacter = gameObject;

			ec.Init( pickObj, pickPos );
		}
	}

	private void ShootElectricity( Vector3 pickPos, GameObject pickObj )
	{
		GameObject Bone_Shot = Global.FindChild( gameObject, "Bone_Gun_R_Shot" );

		Vector3 pos = transform.position;
		if ( null != Bone_Shot )
		{
			pos = Bone_Shot.transform.position;
		}

		Quaternion qua = Quaternion.identity;
		Vector3 dir = transform.position - pickPos;
		qua.SetLookRotation( dir );

		string effectName = string.Format( "{0}Electricity", _weapon.Weapon_Effect );

		GameObject effectObj = GameClassParticleManager.Instance.CreateEffect( effectName, pos, qua );
		if ( effectObj != null )
		{
			EffectBustersAttack ec = effectObj.GetComponent<EffectBustersAttack>();
			// The same effect asset may carry either component, so the sub component is removed
			// and the main one added if missing, leaving only main-bolt behaviour.
			EffectBustersAttackSub ec_sub = effectObj.GetComponent<EffectBustersAttackSub>();
			if ( null != ec_sub )
			{
				GameObject.Destroy( ec_sub );
			}

			if ( null == ec )
			{
				ec = effectObj.AddComponent<EffectBustersAttack>();
			}

			if ( ec != null )
			{
				ec.TargetCharacter = gameObject;
				ec.TargetCharacterToX = pickObj;
				ec.shotPos = gameObject.transform.position;
				ec.m_vDestination = pickPos;

				ec.OnStartEffect( _weapon.WeaponStart_Effect );
			}
		}

		// Damage only happens when the picked object is an ActorPart whose parentObject holds a
		// GameActor.
		if ( null == pickObj )
			return;

		ActorPart ap = pickObj.GetComponent<ActorPart>();
		if ( null == ap )
			return;

		GameActor ga = ap.parentObject.GetComponent<GameActor>();
		if ( null == ga )
			return;

		//Main 외의 타겟을 구한다.
		List<GameActor> TargetActors = new List<GameActor>();
		// GetTargets fills the list from the main target's position.
		GetTargets( ga.transform.position, ref TargetActors );

		//서브 타겟 정리...
		List<GameActor> rndTargetList = new List<GameActor>();
		if ( TargetActors.Count > 0 )
		{
			int iCount = 0;
			foreach ( GameActor target in TargetActors )
			{
				rndTargetList.Add( target );

				iCount++;

				// Keeps the first SubTarget_MaxCount actors in list order.
				if ( iCount == Charactor.SubTarget_MaxCount )
					break;
			}
		}

		//이펙트 출력하기.
		GameObject currentTargetObject = pickObj;
		// Each sub-bolt runs from the previous target to the next: main to A, A to B, B to C.
		foreach ( GameActor actorObj in rndTargetList )
		{
			GameObject sub_effectObj = GameClassParticleManager.Instance.CreateEffect( effectName, transform.position );
			if ( sub_effectObj != null )
			{
				EffectBustersAttack ec = sub_effectObj.GetComponent<EffectBustersAttack>();
				if ( null != ec )
				{
					// Reversed from the main bolt: the main component is removed so the sub one
					// drives this effect.
					GameObject.Destroy( ec );
				}

				EffectBustersAttackSub sub_ec = sub_effectObj.GetComponent<EffectBustersAttackSub>();
				if ( null == sub_ec )
				{
					sub_ec = sub_effectObj.AddComponent<EffectBustersAttackSub>();
				}

				if ( sub_ec != null )
				{
					sub_ec.TargetCharacter = currentTargetObject;
					sub_ec.TargetCharacterToX = actorObj.gameObject;

					sub_ec.OnStartEffect( _weapon.WeaponStart_Effect );
				}
			}

			currentTargetObject = actorObj.gameObject;
		}

		//실질적으로 데미지입히고 효과처리
		NPCData npcData = ga.GetNPCData();
		// Without NPC data the hit type stays 1, the head value.
		int nHitType = 1;
		if ( null != npcData )
		{
			nHitType = GetHitType( npcData.EntityType, ap.bHead );
		}
		ga.OnDamage( nHitType, pickPos, ap.bHead );

		//맞은 적도 데미지 처리
		HitEffect( ga.gameObject, pickPos, 0 );

		int iDamage = CalcDamage();
		foreach ( GameActor target in rndTargetList )
		{
			// The damage compounds: 100 at a factor of 0.5 gives 50 for the first sub-target, 25
			// for the second and 12 for the third, truncated by the int cast.
			iDamage = (int)( (float)iDamage * Charactor.SubTarget_Damage );
			target.OnDamage( iDamage, target.transform.position, false );

			HitEffect( target.gameObject, target.transform.position, 0 );
		}
	}

	private void Attack_Ice( Vector3 pickPos, GameObject pickObj )
	{
		this.ShootIce( pickPos, pickObj );
	}

	private void Attack_Fire( Vector3 pickPos, GameObject pickObj )
	{
		this.ShootFire( pickPos, pickObj );
	}

	private void Attack_Electricity( Vector3 pickPos, GameObject pickObj )
	{
		this.ShootElectricity( pickPos, pickObj );
	}
	// Hit type 1 marks a head hit, 0 a body hit.
	int GetHitType( Type_Entity entity, bool bHead )
	{
		return bHead ? 1 : 0;
	}
}
