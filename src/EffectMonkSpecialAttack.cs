/*
 * Flies in a straight line fixed at Init, from the spawn position toward m_vDestination and past
 * it. It damages actor or boss parts whose colliders it enters and despawns once z passes 2.0.
 * After each hit its own collider is switched off, and Invoke switches it back on 0.3 s later,
 * which spaces hits apart.
 */
using UnityEngine;

public class EffectMonkSpecialAttack : EffectBase
{
	Vector3 Direction;

	public override void OnTriggerEnter(Collider other)
	{
		PlayerActor pa = this.TargetCharacter.GetComponent<PlayerActor>();
		if ((null == pa)) return;
		
		DBC_Attribute_Skill attr = DBC_Attribute_Skill.GetById(this.iSkillID);
		if ((null == attr)) return;
		
		// Damage comes from the caster's skill, using the skill record's factor, operator and
		// main-target value.
		float dmg = pa.GetSkill().GetSkillFactorValue(
			(Type_SkillFactor)attr.Skill_Factor,
			(Type_Operator)attr.MainTarget_Oper,
			attr.MainTarget_Dmg);
		
		// Damage goes to the collider that was entered.
		ActorPart ap = other.gameObject.GetComponent<ActorPart>();
		if ((null != ap))
		{
			GameActor ga = ap.parentObject.GetComponent<GameActor>();
			if ((null != ga))
			{
				ga.OnDamage(dmg, base.transform.position, ap.bHead);
			}
		}
		BossPartInfo bpi = other.gameObject.GetComponent<BossPartInfo>();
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

		this.Invoke("OnColliderOn", 0.3f);
	}
	
	void OnColliderOn()
	{
		if ((null != base.collider))
		{
			base.collider.enabled = true;
		}
	}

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

		Vector3 diff = this.Direction.normalized * this.Speed * Time.smoothDeltaTime;

		base.transform.position += diff;

		if (base.transform.position.z > 2.0f)
		{
			this.OnDespawn();
		}
	}

	public override void Init(GameObject target, Vector3 pick_pos)
	{
		base.Init(target, pick_pos);
		// Direction is captured once, so the shot keeps going past m_vDestination instead of
		// stopping there.
		this.Direction = this.m_vDestination - base.transform.position;
	}
}
