/*
 * Moves in FixedUpdate using the smoothed frame time, with bFindMouth selecting which leg is
 * active. Init aims at the barrier point and derives Speed if it is zero. The first arrival turns
 * the shot toward m_vDestination, and the second arrival despawns it. m_vDestination must already
 * be set when Init runs, because Init reads it. After each trigger hit the collider is off for 0.5
 * s, and OnDespawn cancels a pending re-enable.
 */
using UnityEngine;

/// <summary>
/// Two-leg shot: first to a point in front of the target's x (the barrier), then turned toward m_vDestination
/// and on to it, hitting what it passes.
/// </summary>
public class EffectVictoriaSpecialAttack : EffectBase
{
	Vector3 ToBarrier;
	/// <summary>
	/// True during the first leg toward ToBarrier and false for the second leg toward
	/// m_vDestination.
	/// </summary>
	bool bFindMouth = true;

	// Use this for initialization
	void Start()
	{

	}
	
	void FixedUpdate()
	{
		if ((false == this.bTarget))
		{
			return;
		}

		Vector3 Goal = m_vDestination;
		if (bFindMouth)
		{
			Goal = ToBarrier;
		}

		Vector3 dir = Goal - base.transform.position;
		Vector3 diff = dir.normalized * this.Speed * Time.smoothDeltaTime;

		if ((diff.magnitude >= dir.magnitude))
		{
			base.transform.position = Goal;
			if (bFindMouth)
			{
				bFindMouth = false;
				Vector3 vDir = m_vDestination - base.transform.position;
				Quaternion q = Quaternion.identity;
				// Movement follows the goal direction rather than the rotation, so this turn only
				// changes orientation.
				q.SetLookRotation(vDir);
				base.transform.rotation = q;
			}
			else
			{
				this.OnDespawn();
			}
		}
		else
		{
			base.transform.position += diff;
		}
	}

	public void Init(int target_door)
	{
		// Barrier point: same height and depth as the start, plus 0.5 in y and z, but at m_vDestination's x.
		ToBarrier = base.transform.position;
		ToBarrier.x = m_vDestination.x;
		ToBarrier.y += 0.5f;
		ToBarrier.z += 0.5f;
		// A Speed of zero is derived from the first leg so that leg takes Travel_Time; for
		// example, a leg of length 3 with Travel_Time 0.5 gives Speed 6. Both legs then use that
		// speed.
		if (this.Speed == 0.0f)
		{
			this.Speed = (ToBarrier - base.transform.position).magnitude / this.Travel_Time;
		}

		Vector3 dir = ToBarrier - base.transform.position;
		Quaternion q = Quaternion.identity;
		q.SetLookRotation(dir);
		base.transform.rotation = q;
		
		this.bTarget = true;
		// Resetting the flag lets Init restart from the first leg on an instance that has already
		// flown.
		this.bFindMouth = true;
		if (null != base.collider)
		{
			base.collider.enabled = true;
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
		PlayerActor pa = this.TargetCharacter.GetComponent<PlayerActor>();
		if ((null == pa)) return;
		
		DBC_Attribute_Skill attr = DBC_Attribute_Skill.GetById(this.iSkillID);
		if ((null == attr)) return;
		
		float dmg = pa.GetSkill().GetSkillFactorValue(
			(Type_SkillFactor)attr.Skill_Factor,
			(Type_Operator)attr.MainTarget_Oper,
			attr.MainTarget_Dmg);
		
		float sub = PlayerArtifact.GetValue(
			Type_Entity.None,
			Type_Artifact_SkillFactor.SpecialSkillDamage,
			dmg);
		dmg += sub;

		ActorPart ap = other.gameObject.GetComponent<ActorPart>();
		if ((null != ap))
		{
			// Shields take damage through ApplyDamage with the caster instead of the computed
			// skill damage.
			if (ap.bShield)
			{
				ap.ApplyDamage(pa);
				pa.HitEffect(other.gameObject, base.transform.position);
			}
			else
			{
				GameActor ga = ap.parentObject.GetComponent<GameActor>();
				if ((null != ga))
				{
					ga.OnDamage(dmg, base.transform.position, ap.bHead);
					pa.HitEffect(ga.gameObject, base.transform.position);
				}
			}
		}
		BossPartInfo bpi = other.gameObject.GetComponent<BossPartInfo>();
		if ((null != bpi))
		{
			BossActor ba = bpi.parentObject.GetComponent<BossActor>();
			if ((null != ba))
			{
				pa.HitEffect(ba.gameObject, base.transform.position);
				ba.OnHit(dmg, base.transform.position, bpi.bWeakPoint);
			}
		}
		
		if ((null != base.collider))
		{
			base.collider.enabled = false;

			// The re-enable is scheduled only when a collider exists, because OnCollider uses the
			// collider without a check.
			this.Invoke("OnCollider", 0.5f);
		}
	}
	
	void OnCollider()
	{
		base.collider.enabled = true;
	}
	
	public override void OnDespawn()
	{
		// Cancelling stops OnCollider from turning the collider back on after the effect has
		// despawned.
		if (this.IsInvoking("OnCollider"))
		{
			this.CancelInvoke("OnCollider");
		}
		
		base.OnDespawn();
	}

	public override void Despawn()
	{
		this.OnDespawn();
	}
	// Where the shot starts on the rail; Init aims from here.
	public Vector3 m_vStartPosition
	{
		get { return base.transform.position; }
		set { base.transform.position = value; }
	}
}
