/*
 * Deals skill-scaled damage to whatever the trigger collider touches, then pauses the collider for
 * SendInterval seconds. DoInit caches the skill row for iSkillID. OnTriggerEnter turns the
 * collider off, applies the hit through OnTarget and schedules OnCollider, which switches it back
 * on through ColliderOn.
 */
using UnityEngine;

public class EffectDragonSpecialAttack : EffectBase
{
	private DBC_Attribute_Skill m_kSkill;
	public float SendInterval = 0.2f;

	// Use this for initialization
	void Start ()
	{

	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	
	public override void DoInit (GameObject target, Vector3 pick_pos)
	{
		base.DoInit (target, pick_pos);
		m_kSkill = DBC_Attribute_Skill.GetById (iSkillID);
	}
	
	public override void OnTriggerEnter (Collider other)
	{
		// Disabling the collider first stops further trigger hits until the scheduled re-enable,
		// so hits land at most once per SendInterval.
		collider.enabled = false;
		OnTarget (other.gameObject);
		Invoke ("OnCollider", SendInterval);
	}
	
	void OnTarget (GameObject victim)
	{
		PlayerActor playerActor = TargetCharacter.GetComponent<PlayerActor> ();
		if (null == playerActor)
			return;
		
		Vector3 victimPos = victim.transform.position;
		ActorPart actorPart = victim.GetComponent<ActorPart> ();
		BossPartInfo bossPartInfo = victim.GetComponent<BossPartInfo> ();
		
		Vector3 sPos = victimPos;
		sPos.z -= 0.5f;
		if (null != actorPart)
		{
			if (actorPart.bShield)
			{
				actorPart.ApplyDamage (playerActor);
				playerActor.HitEffect (victim, sPos);
			} else
			{
				GameActor monsterActor = actorPart.parentObject.GetComponent<GameActor> ();
				if (null != monsterActor)
				{
					NPCData npcData = monsterActor.GetNPCData ();
					GameSoundManager.Instance.PlayDelay (Global.CurrentPlayerAttribute.Char.Gethit_Sound, 0.2f);
					int attack = 1; // Normal Attack
					if (null != npcData)
					{
						attack = playerActor.CalcDamage (npcData.EntityType, actorPart.bHead);
					}
					// The int cast drops the fraction: a base of 37 with MainTarget_Dmg 1.5 gives
					// 55.5, stored as 55.
					attack = (int)(attack * m_kSkill.MainTarget_Dmg);
					monsterActor.OnDamage (attack, sPos, actorPart.bHead);
					playerActor.HitEffect (monsterActor.gameObject, sPos);
				}
			}
		} else if (null != bossPartInfo)
		{
			BossActor bossActor = bossPartInfo.parentObject.GetComponent<BossActor> ();
			if (null != bossActor)
			{
				// Boss parts take CalcDamage's value without the skill multiplier.
				int attack = playerActor.CalcDamage ((Type_Entity)bossActor.Attribute_Boss.Entity_Type, bossPartInfo.bWeakPoint);
				bossActor.OnHit (attack, sPos, bossPartInfo.bWeakPoint);
				playerActor.HitEffect (bossActor.gameObject, sPos);
			}
		}
	}

	public override void Despawn ()
	{
		// Cancelling the pending OnCollider stops a despawned instance from having its collider
		// switched on later.
		CancelInvoke ("OnCollider");
		base.Despawn ();
	}
	
	void ColliderOn ()
	{
		collider.enabled = true;
	}

	public override void Init (GameObject target, Vector3 pick_pos)
	{
		DoInit (target, pick_pos);
	}

	void SendDamage(GameObject victim)
	{
		OnTarget( victim );
	}
	void OnCollider ()
	{
		ColliderOn ();
	}
}
