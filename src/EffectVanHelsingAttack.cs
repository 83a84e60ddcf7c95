/*
 * Fires a bullet that either homes on a part of its target or, with no target, flies straight
 * along its forward axis until z passes 1.0. TargetCharacterToX must be set before Init, which may
 * swap it for one of its parts and marks the choice with a Target particle. Arrival, by reaching
 * the part or by trigger, rolls a stun, disables the collider and despawns, which also removes the
 * marker. Frame time is Time.deltaTime in the tutorial's TutoStart state and RealTime.deltaTime
 * otherwise.
 */
using UnityEngine;

public class EffectVanHelsingAttack : EffectBase
{
	/// <summary>
	/// This value is out of 100000: OnArrive stuns when a roll in [0, 100000) is at most this
	/// value. For example, 5000 gives about a 5% chance.
	/// </summary>
	int StunChance = 0;
	int StunTime = 0;
	GameObject TargetParticle = null;

	// Use this for initialization
	void Start()
	{
	
	}
	
	// Update is called once per frame
	void Update()
	{
		if ((this.gameObject == null))
		{
			return;
		}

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
				// bTarget is cleared before OnArrive, so no further Update moves the bullet.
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
			// Untargeted shots follow the transform's forward vector, so their aim comes from the
			// rotation they already have.
			Vector3 diff = base.transform.forward * this.Speed * dt;
			base.transform.position += diff;
			if (base.transform.position.z > 1.0f)
			{
				this.OnDespawn();
			}
		}
	}

	public void	Init(float dmgRate, int stunChance, int stunTime)
	{
		TargetParticle = null;
		StunChance = stunChance;
		StunTime = stunTime;
		bTarget = true;

		// With no target, the trigger collider detects hits; with a target, the collider stays off
		// and Update decides arrival by distance.
		if (TargetCharacterToX == null)
		{
			base.collider.enabled = true;	
		}
		else
		{
			base.collider.enabled = false;
			// One roll drives both part choices below. With chance 700, a roll of 0 to 700 favors
			// heads and higher rolls favor other parts. A RescueActor target gets 1000, which
			// every roll from 0 to 999 satisfies.
			int randVal = UnityEngine.Random.Range(0, 1000);
			RescueActor pa = TargetCharacterToX.GetComponent<RescueActor>();
			ActorPart[] parts = TargetCharacterToX.GetComponentsInChildren<ActorPart>();
			int chance = 700;
			if (null != pa)
			{
				chance = 1000;
			}

			// A single part is taken as is, regardless of the roll.
			if (parts.Length == 1)
			{
				TargetCharacterToX = parts[0].gameObject;
			}
			else
			{
				foreach (ActorPart p in parts)
				{
					// An enabled shield part is taken at once and ends the search, overriding any
					// part picked before it.
					if (p.bShield && p.collider.enabled)
					{
						TargetCharacterToX = p.gameObject;
						break;
					}

					// Without a shield, the last matching part in child order wins, because later
					// matches overwrite earlier ones; if none match, the target is unchanged.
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

			// Boss parts are searched under the object chosen above, using the same roll but a
			// strict < comparison.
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

		if (null != TargetCharacterToX)
		{
			Vector3 pos = TargetCharacterToX.transform.position;
			pos.z -= 0.5f;
			// The marker is parented to the part so it tracks it, and OnDespawn hands it back to
			// GameParticleManager.
			TargetParticle = GameParticleManager.Instance.Spawn("Target", pos);
			TargetParticle.transform.parent = TargetCharacterToX.transform;
		}
	}

	public override void OnStartEffect(string effect)
	{
		GameObject part_start = Global.FindChildObject(TargetCharacter, "Bone_Gun_R_Shot");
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

		// The object entered becomes the target, so OnArrive looks on that object for an actor or
		// boss part.
		TargetCharacterToX = other.gameObject;
		bTarget = false;

		OnArrive();
	}
	
	protected override void OnArrive()
	{
		base.OnArrive();
		int randVal = UnityEngine.Random.Range(0, 100000);

		ActorPart ap = TargetCharacterToX.GetComponent<ActorPart>();
		if ((null != ap))
		{
			GameActor ga = ap.parentObject.GetComponent<GameActor>();
			if ((null != ga))
			{
				if (randVal <= StunChance)
				{
					ga.HandleStun(StunTime);
				}
			}
		}
		BossPartInfo bpi = TargetCharacterToX.GetComponent<BossPartInfo>();
		if ((null != bpi))
		{
			BossActor ba = bpi.parentObject.GetComponent<BossActor>();
			if ((null != ba))
			{
				if (randVal <= StunChance)
				{
					ba.OnStun(StunTime);
				}
			}
		}

		if ((null != base.collider))
		{
			base.collider.enabled = false;
		}
		bTarget = false;
		this.OnDespawn();
	}

	public override void OnDespawn()
	{
		base.OnDespawn();

		if (null != TargetParticle)
		{
			// The field is cleared after despawning, so a second OnDespawn does not despawn the
			// same marker again.
			GameParticleManager.Instance.Despawn(TargetParticle);
			TargetParticle = null;
		}
	}
	
	public override void Despawn()
	{
		this.OnDespawn();
	}
}
