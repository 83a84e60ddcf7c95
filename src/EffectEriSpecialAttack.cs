/*
 * Runs a timed special attack that carries a pooled "Dummy" object back and forth between a target
 * point and the shooter, hitting whatever it touches. Init sizes the first leg, sets the end time
 * from the skill and parents the effect to the dummy. Update moves the dummy and swaps legs until
 * time runs out, OnTarget applies hits and pauses the collider, and Despawn returns the dummy to
 * the pool.
 */
using UnityEngine;

public class EffectEriSpecialAttack : EffectBase
{
	private float m_TotalTime;

	bool m_IsStep;
	GameObject m_TransObj;

	public float coliderInterval = 0.5f;
	private DBC_Attribute_Skill cur_Skill;
	public DBC_Attribute_Skill curSkill
	{
		get
		{
			return cur_Skill;
		}
		set
		{
			cur_Skill = value;
		}
	}


	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (!bTarget)
			return;

		// A zero m_TotalTime means no end time, and resetting it to zero keeps Despawn from
		// running again.
		if (m_TotalTime != 0.0f && m_TotalTime <= Time.time)
		{
			Despawn ();
			m_TotalTime = 0;
			return;
		}

		Vector3 targetPos = this.m_vDestination;
		if (m_IsStep)
		{
			targetPos = TargetCharacter.transform.position;
		}
		Vector3 diff = targetPos - this.transform.position;
		Vector3 movePos = (diff.normalized * Time.smoothDeltaTime) * Speed;
		if (movePos.magnitude >= diff.magnitude)
		{
			// After the first arrival, every leg runs at a fixed 10 units per second.
			Speed = 10;
			m_TransObj.transform.position = targetPos;
			if (m_IsStep)
			{
				m_IsStep = false;
			} else
			{
				m_IsStep = true;
			}
		} else
		{
			// The dummy moves rather than the effect; the effect was parented to it at the same
			// spot, so it follows.
			m_TransObj.transform.position += movePos;
		}

	}

	public void Init (Vector3 target_pos)
	{
		this.m_vDestination = target_pos;
		// The first leg lasts half a second: a point 6 units away gives Speed 12.
		this.Speed = (m_vDestination - this.transform.position).magnitude / 0.5f; 
		this.bTarget = true;
		this.collider.enabled = true;
		// Skill_ContinueTime is in milliseconds, so 3000 keeps the attack alive for 3 s.
		m_TotalTime = Time.time + (float)curSkill.Skill_ContinueTime / 1000.0f;
		m_IsStep = false;
		Transform pool = GamePoolManager.Instance.MainPool.Spawn ("Dummy");
		if (null != pool)
		{
			pool.transform.position = this.transform.position;
			Animator ani = pool.GetComponent<Animator> ();
			if (null != ani)
			{
				ani.SetBool ("Attack2", true);
			}
			this.transform.parent = pool;
			m_TransObj = pool.gameObject;
		}
	}
	
	public override void OnTriggerEnter (Collider other)
	{
		OnTarget (other.gameObject);
	}
	
	void OnTarget (GameObject victim)
	{
		PlayerActor playerActor = TargetCharacter.GetComponent<PlayerActor> ();
		if (null == playerActor)
			return;
		
		if (null == victim)
			return;

		ActorPart actorPart = victim.GetComponent<ActorPart> ();
		BossPartInfo bossPartInfo = victim.GetComponent<BossPartInfo> ();
		
		Vector3 arrPos = this.transform.position;
		arrPos.z = victim.transform.position.z - 0.5f;
		if (null != actorPart)
		{
			GameActor monsterActor = actorPart.parentObject.GetComponent<GameActor> ();
			if (null != monsterActor)
			{
				NPCData npcData = monsterActor.GetNPCData ();
				GameSoundManager.Instance.PlaySFX (playerActor.Charactor.Gethit_Sound);
				int attack = 1; // Normal Attack
				if (null != npcData)
				{
					attack = playerActor.CalcDamage (npcData.EntityType, actorPart.bHead);
				}
				// Monster damage is scaled by the skill and truncated, so 20 × 1.25 gives 25; boss
				// hits are not scaled.
				attack = (int)(attack * curSkill.MainTarget_Dmg);
				monsterActor.OnDamage (attack, arrPos, actorPart.bHead);
				playerActor.HitEffect (monsterActor.gameObject, arrPos);
			}
		} else if (null != bossPartInfo)
		{
			BossActor bossActor = bossPartInfo.parentObject.GetComponent<BossActor> ();
			if (null != bossActor)
			{
				int attack = playerActor.CalcDamage ((Type_Entity)bossActor.Attribute_Boss.Entity_Type, bossPartInfo.bWeakPoint);
				bossActor.OnHit (attack, arrPos, bossPartInfo.bWeakPoint);
				playerActor.HitEffect (bossActor.gameObject, arrPos);
			}
		}
		// Each processed contact disables the collider for coliderInterval seconds, which limits
		// how often hits land.
		this.collider.enabled = false;
		Invoke ("ColliderOn", coliderInterval);
	}
	
	void ColliderOn ()
	{
		this.collider.enabled = true;
	}

	public override void Despawn ()
	{
		if (null != m_TransObj)
		{
			// Clearing m_TransObj keeps a second Despawn from returning the same dummy to the pool
			// again.
			GamePoolManager.Instance.MainPool.Despawn (m_TransObj.transform);
			m_TransObj = null;
		}
		base.Despawn();
	}

	void OnDamage( GameObject victim )
	{
		OnTarget( victim );
	}
}
