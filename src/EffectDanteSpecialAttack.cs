/*
 * Fires a projectile from the shooter's right gun bone toward a stored destination and, on
 * arrival, deals one hit whose damage adds the player's base damage, a skill-table factor and an
 * artifact bonus. DoInit faces the destination once the base has stored it, and Update steps
 * toward it each frame. On arrival SendDamage runs, and OnArrive can also call it; SendDamage then
 * disables the collider and clears bTarget so movement stops.
 */
using UnityEngine;

public class EffectDanteSpecialAttack : EffectBase
{
	// Use this for initialization
	void Start ()
	{

	}
	
	// Update is called once per frame
	void Update ()
	{

		if (!bTarget)
			return;

		Vector3 sPos = this.transform.position;
		Vector3 diff = m_vDestination - sPos;

		// The step is Speed units per second: with Speed 10 and a 0.02 s frame it is 0.2 units, so
		// when 0.15 units remain the projectile snaps onto the destination instead of
		// overshooting.
		Vector3 movePos = (diff.normalized * Speed) * Time.smoothDeltaTime;
		if (diff.magnitude <= movePos.magnitude)
		{
			this.transform.position = m_vDestination;
			SendDamage ();
			Despawn ();
		} else
		{
			this.transform.position += movePos;
		}

	}
	
	public override void DoInit (GameObject target, Vector3 pick_pos)
	{
		base.DoInit (target, pick_pos);
		Vector3 diff = m_vDestination - this.transform.position;
		this.transform.rotation = Quaternion.LookRotation (diff);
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
	}
	
	protected override void SendDamage ()
	{
		PlayerActor playerActor = TargetCharacter.GetComponent<PlayerActor> ();
		if (null == playerActor)
			return;

		if (null != TargetCharacterToX)
		{
			DBC_Attribute_Skill entity_Skill = DBC_Attribute_Skill.GetById (iSkillID);
			// An unknown skill id leaves without dealing damage and before the collider and
			// bTarget reset at the end.
			if (null == entity_Skill)
				return;
			float attack = playerActor.CalcDamage ();
			attack += playerActor.GetSkill ()
				.GetSkillFactorValue (
					(Type_SkillFactor)entity_Skill.Skill_Factor
					, (Type_Operator)entity_Skill.MainTarget_Oper
					, (float)entity_Skill.MainTarget_Dmg);
			float value = PlayerArtifact.GetValue (Type_Entity.None, Type_Artifact_SkillFactor.SpecialSkillDamage, attack);
			attack += value;

			// The ActorPart and BossPartInfo checks are independent, so an object carrying both
			// takes the same damage through each.
			ActorPart actorPart = TargetCharacterToX.GetComponent<ActorPart> ();
			if (null != actorPart)
			{
				GameActor monsterActor = actorPart.parentObject.GetComponent<GameActor> ();
				if (null != monsterActor)
				{
					monsterActor.OnDamage (attack, transform.position, actorPart.bHead);
				}
			}
			
			BossPartInfo bossPartInfo = TargetCharacterToX.GetComponent<BossPartInfo> ();
			if (null != bossPartInfo)
			{
				BossActor bossActor = bossPartInfo.parentObject.GetComponent<BossActor> ();
				if (null != bossActor)
				{
					bossActor.OnHit (attack, transform.position, bossPartInfo.bWeakPoint);
				}
			}
		}

		if (null != this.collider)
			this.collider.enabled = false;
		bTarget = false;
	}
	
	public override void Init (GameObject target, Vector3 pick_pos)
	{
		DoInit (target, pick_pos);
	}

	public override void OnStartEffect (string effect)
	{
		DoStartEffect (effect);
	}

	protected override void OnArrive ()
	{
		SendDamage ();
	}
}
