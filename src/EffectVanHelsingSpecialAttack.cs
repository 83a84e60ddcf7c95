/*
 * Uses the same homing-or-straight flight and tutorial-dependent frame time as the regular
 * VanHelsing bullet, but deals skill damage instead of a stun and has no target marker. Init picks
 * the part to hit from one roll out of 1000 against a threshold of 800. OnArrive reads the
 * caster's PlayerActor and skill record and adds the artifact bonus for special skill damage. It
 * then applies the damage to the struck actor or boss part, disables the collider and despawns.
 */
using UnityEngine;

public class EffectVanHelsingSpecialAttack : EffectBase
{
	// Use this for initialization
	void Start()
	{
	
	}
	
	// Update is called once per frame
	void Update()
	{
		if ((false == this.bTarget))
		{
			return;
		}

		float dt = Time.deltaTime;
		if ((Type_Tutorial.TutoStart != GameTutorialManager.Get.GetCurrentState()))
		{
			dt = RealTime.deltaTime;
		}

		if (TargetCharacterToX != null)
		{
			Vector3 dir = this.TargetCharacterToX.transform.position - base.transform.position;
			Vector3 diff = dir.normalized * this.Speed * dt;
			
			if ((diff.magnitude >= dir.magnitude))
			{
				base.transform.position = this.TargetCharacterToX.transform.position;
				bTarget = false;
				this.OnArrive();
			}
			else
			{
				base.transform.position += diff;
			}
		}
		else
		{	
			Vector3 diff = base.transform.forward * this.Speed * dt;
			base.transform.position += diff;
			// Straight shots that hit nothing despawn once z passes 1.0.
			if (base.transform.position.z > 1.0f)
			{
				this.OnDespawn();
			}
		}
	}

	public override void Init(GameObject target, Vector3 pick_pos)
	{
		// base.Init is not called; only bTarget and TargetCharacterToX are set here.
		bTarget = true;
		TargetCharacterToX = target;

		if (TargetCharacterToX == null)
		{
			// Untargeted shots rely on the trigger collider; targeted shots keep it off and let
			// Update decide arrival by distance.
			base.collider.enabled = true;	
		}
		else
		{
			base.collider.enabled = false;
			// For example, among several ActorParts a roll of 650 (at most 800) picks the last
			// head in child order, and a roll of 900 picks the last non-head part. A RescueActor
			// target raises the threshold to 1000, which every roll meets.
			int randVal = UnityEngine.Random.Range(0, 1000);
			RescueActor pa = TargetCharacterToX.GetComponent<RescueActor>();
			ActorPart[] parts = TargetCharacterToX.GetComponentsInChildren<ActorPart>();
			int chance = 800;
			if (null != pa)
			{
				chance = 1000;
			}

			// There is no shield check here, so a shield part never takes precedence.
			if (parts.Length == 1)
			{
				TargetCharacterToX = parts[0].gameObject;
			}
			else
			{
				foreach (ActorPart p in parts)
				{
					if (randVal <= chance)
					{
						if (p.bHead)
						{
							TargetCharacterToX = p.gameObject;
						}
					}
					else
					{
						if (!p.bHead)
						{
							TargetCharacterToX = p.gameObject;
						}
					}
				}
			}

			// Boss parts use the same roll with a strict <, so a roll of exactly 800 counts as a
			// head hit for actors but not as a weak-point hit for bosses.
			BossPartInfo[] parts2 = TargetCharacterToX.GetComponentsInChildren<BossPartInfo>();
			foreach (BossPartInfo p in parts2)
			{
				if (randVal < chance)
				{
					if (p.bWeakPoint)
					{
						TargetCharacterToX = p.gameObject;
					}
				}
				else
				{
					if (!p.bWeakPoint)
					{
						TargetCharacterToX = p.gameObject;
					}
				}
			}
		}
	}

	public override void OnStartEffect(string effect)
	{
		GameObject part_start = Global.FindChildObject(this.TargetCharacter, "Bone_Gun_R_Shot");
		Vector3 pos = base.transform.position;
		if ((null != part_start))
		{
			pos = part_start.transform.position;
		}
		GameClassParticleManager.Instance.CreateEffect(effect, pos);
	}

	public override void OnTriggerEnter(Collider other)
	{
		if (null == other.gameObject)	return;

		TargetCharacterToX = other.gameObject;
		bTarget = false;

		OnArrive();
	}
	
	protected override void OnArrive()
	{
		PlayerActor pa = this.TargetCharacter.GetComponent<PlayerActor>();
		// Returning early leaves the effect alive with bTarget already false.
		if ((null == pa)) return;

		DBC_Attribute_Skill attr = DBC_Attribute_Skill.GetById(this.iSkillID);
		if ((null == attr)) return;
		
		float dmg = pa.GetSkill().GetSkillFactorValue(
			(Type_SkillFactor)attr.Skill_Factor,
			(Type_Operator)attr.MainTarget_Oper,
			attr.MainTarget_Dmg);

		// The artifact bonus is computed from the base damage and added to it, rather than
		// replacing it.
		float sub = PlayerArtifact.GetValue(
			Type_Entity.None,
			Type_Artifact_SkillFactor.SpecialSkillDamage,
			dmg);
		dmg += sub;

		ActorPart ap = TargetCharacterToX.GetComponent<ActorPart>();
		if ((null != ap))
		{
			GameActor ga = ap.parentObject.GetComponent<GameActor>();
			if ((null != ga))
			{
				// Damage is applied at the bullet's position, which Update has already snapped
				// onto the part for a homing arrival.
				ga.OnDamage(dmg, base.transform.position, ap.bHead);
			}
		}
		BossPartInfo bpi = TargetCharacterToX.GetComponent<BossPartInfo>();
		if ((null != bpi))
		{
			BossActor ba = bpi.parentObject.GetComponent<BossActor>();
			if ((null != ba))
			{
				ba.OnHit(dmg, base.transform.position, bpi.bWeakPoint);
			}
		}

		if ((null != base.collider))
		{
			base.collider.enabled = false;
		}
		bTarget = false;
		this.OnDespawn();
	}
}
