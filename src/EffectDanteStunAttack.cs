/*
 * Shoots a stun bullet from the gun bone to a fixed point, then hits whatever TargetCharacterToX
 * is when it gets there. DoStartEffect spawns the muzzle particle, copies m_vDestination into
 * m_DefaultPos and faces it. Update walks toward m_DefaultPos, and once the position equals it,
 * Arrive deals damage, may stun a monster and despawns.
 */
using UnityEngine;

public class EffectDanteStunAttack : EffectBase
{
	private Vector3 m_DefaultPos;

	// Use this for initialization
	void Start ()
	{

	}
	
	// Update is called once per frame
	void Update ()
	{
		if (!bTarget)
			return;

		// Arrival is checked before moving, so the frame that snaps onto m_DefaultPos only places
		// the bullet and Arrive runs on the following frame.
		if (this.transform.position == m_DefaultPos)
		{
			Arrive ();
			return;
		}

		Vector3 sPos = this.transform.position;
		Vector3 diff = m_DefaultPos - sPos;
		Vector3 movePos = (diff.normalized * (Speed * Time.smoothDeltaTime));
		if (diff.magnitude <= movePos.magnitude)
		{
			this.transform.position = m_DefaultPos;
		} else
		{
			this.transform.position += movePos;
		}

	}

	public override void DoStartEffect (string effect)
	{
		GameObject Muzzle = Global.GetChild (TargetCharacter, "Bone_Gun_R_Shot");
		Vector3 sPos = this.transform.position;
		if (null != Muzzle)
		{
			sPos = Muzzle.transform.position;
		}
		GameClassParticleManager.Instance.CreateEffect (effect, sPos);
		Vector3 diff = m_vDestination - this.transform.position;
		m_DefaultPos = m_vDestination;
		this.transform.rotation = Quaternion.LookRotation (diff);
	}

	void Arrive ()
	{
		PlayerActor playerActor = TargetCharacter.GetComponent<PlayerActor> ();
		if (null == playerActor)
		{
			// With no PlayerActor on the shooter, the bullet goes back to the particle pool
			// without dealing damage.
			GameClassParticleManager.Instance.Despawner (this.gameObject);
			return;
		}

		GameObject target = TargetCharacterToX;
		if (null != target)
		{
			ActorPart actorPart = target.GetComponent<ActorPart> ();
			BossPartInfo bossPartInfo = target.GetComponent<BossPartInfo> ();

			Vector3 arrPos = this.transform.position;
			// Hit effects appear half a unit in front of the target on z, keeping the bullet's x
			// and y.
			arrPos.z = target.transform.position.z - 0.5f;
			if (null != actorPart)
			{
				// A shielded part takes the hit on its shield, and the monster gets no damage and
				// no stun roll.
				if (actorPart.bShield)
				{
					actorPart.ApplyDamage (playerActor);
					playerActor.HitEffect (target, arrPos);
				} else
				{
					GameActor monsterActor = actorPart.parentObject.GetComponent<GameActor> ();
					if (null != monsterActor)
					{
						NPCData npcData = monsterActor.GetNPCData ();
						GameSoundManager.Instance.PlayDelay (Global.CurrentPlayerAttribute.Char.Gethit_Sound, 0.2f);
						float attack = 1;
						if (null != npcData)
						{
							attack = playerActor.CalcDamage (npcData.EntityType, actorPart.bHead);
						}
						// A valid skill replaces the calculated damage instead of adding to it;
						// iSkillID 0 keeps CalcDamage's value, or 1 when the monster has no
						// NPCData.
						if (0 != iSkillID)
						{
							DBC_Attribute_Skill entity_Skill = DBC_Attribute_Skill.GetById (iSkillID);
							if (null != entity_Skill)
							{
								attack = playerActor.GetSkill ()
									.GetSkillFactorValue (
										(Type_SkillFactor)entity_Skill.Skill_Factor
										, (Type_Operator)entity_Skill.MainTarget_Oper
										, (float)entity_Skill.MainTarget_Dmg);
							}
						}
						playerActor.HitEffect (monsterActor.gameObject, arrPos);
						monsterActor.OnDamage (attack, arrPos, actorPart.bHead);

						// Range(0, 100000) yields 0 to 99999 and a roll equal to the chance still
						// stuns, so a MainTarget_StunChance of 25000 stuns on 25001 of 100000
						// rolls.
						int chance = UnityEngine.Random.Range (0, 100000);
						if (chance <= Global.CurrentPlayerAttribute.Char.MainTarget_StunChance)
						{
							monsterActor.HandleStun (Global.CurrentPlayerAttribute.Char.MainTarget_StunTime);
						}
					}
				}
			} else if (null != bossPartInfo)
			{
				// Bosses use the same damage rule but are not stunned here.
				BossActor bossActor = bossPartInfo.parentObject.GetComponent<BossActor> ();
				if (null != bossActor)
				{
					float attack = playerActor.CalcDamage ((Type_Entity)bossActor.Attribute_Boss.Entity_Type, bossPartInfo.bWeakPoint);
					if (0 != iSkillID)
					{
						DBC_Attribute_Skill entity_Skill = DBC_Attribute_Skill.GetById (iSkillID);
						if (null != entity_Skill)
						{
							attack = playerActor.GetSkill ()
								.GetSkillFactorValue (
									(Type_SkillFactor)entity_Skill.Skill_Factor
									, (Type_Operator)entity_Skill.MainTarget_Oper
									, (float)entity_Skill.MainTarget_Dmg);
						}
					}
					bossActor.OnHit (attack, arrPos, bossPartInfo.bWeakPoint);
					playerActor.HitEffect (bossActor.gameObject, arrPos);
				}
			}
		}
		Despawn ();
	}
	public override void OnStartEffect (string effect)
	{
		DoStartEffect (effect);
	}
}
