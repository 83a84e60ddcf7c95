/*
 * Moves a projectile each frame toward m_vDestination while bTarget is true. When the next step
 * would overshoot, it either despawns (no target) or attaches to the target. To attach, it snaps
 * onto the target's ActorPart or BossPartInfo, turns to -90 degrees about x, becomes a child of
 * the target and stops moving. OnDespawn later undoes the hit. It calls RecoverySlow on the
 * GameActor or BossActor that owns the part and re-enables the trail, and Despawn routes to the
 * same method.
 */
using UnityEngine;

public class EffectMonkAttack : EffectBase
{
	// Use this for initialization
	void Start()
	{
	
	}
	
	// Update is called once per frame
	void Update()
	{
		// bTarget is cleared once the projectile attaches, so a stuck projectile stops moving.
		if ((false == this.bTarget))
		{
			return;
		}

		Vector3 dir = this.m_vDestination - base.transform.position;
		// Step length is Speed times the smoothed frame time. For example, Speed 10 at 0.02 s
		// gives 0.2 units per frame.
		Vector3 diff = dir.normalized * this.Speed * Time.smoothDeltaTime;
		
		if ((diff.magnitude > dir.magnitude))
		{
			if ((null == this.TargetCharacterToX))
			{
				this.OnDespawn();
			}
			else
			{
				Vector3 pos = this.m_vDestination;
				pos.z -= 0.5f;
				ActorPart ap = this.TargetCharacterToX.GetComponent<ActorPart>();
				BossPartInfo bpi = this.TargetCharacterToX.GetComponent<BossPartInfo>();
				if ((null != ap))
				{
					// Regular actor parts place the projectile 0.25 lower in z than the part, and
					// boss parts place it 0.5 lower.
					pos = ap.transform.position;
					pos.z -= 0.25f;
				}
				else if ((null != bpi))
				{
					pos = bpi.transform.position;
					pos.z -= 0.5f;
				}
				else
				{
					// A target with neither component gets no attachment, so the projectile is
					// despawned instead.
					this.OnDespawn();
					return;
				}

				Quaternion q = Quaternion.identity;
				q.eulerAngles = new Vector3(-90.0f, 0.0f, 0.0f);
				base.transform.rotation = q;
				base.transform.position = pos;
				// Parenting makes the stuck projectile follow the part as the part moves.
				base.transform.parent = this.TargetCharacterToX.transform;
				this.bTarget = false;

				// The trail is hidden while stuck, so it draws no streak as the parent moves;
				// OnDespawn turns it back on.
				TrailRenderer tr1 = base.GetComponentInChildren<TrailRenderer>();
				if (null != tr1)
				{
					tr1.enabled = false;
				}
			}
		}
		else
		{
			base.transform.position += diff;
		}
	}

	public override void Init(GameObject target, Vector3 pick_pos)
	{
		base.Init(target, pick_pos);
		// With no target m_vDestination keeps whatever base.Init set.
		if ((null == target)) return;
		// pick_pos overrides the destination set by the base, so a targeted shot flies to the
		// picked point.
		this.m_vDestination = pick_pos;
	}

	public override void OnStartEffect(string effect)
	{
		GameObject part_start = Global.FindChildObject(this.TargetCharacter, "Bone_Gun_R_Shot");
		Vector3 pos = base.transform.position;
		if ((null != part_start))
		{
			pos = part_start.transform.position;
		}
		Quaternion q = Quaternion.identity;
		q.eulerAngles = new Vector3(-90.0f, 0.0f, 0.0f);
		GameClassParticleManager.Instance.CreateEffect(effect, pos, q);
	}
	
	public override void OnDespawn()
	{
		if (null != this.TargetCharacterToX)
		{
			// The slow is released on the owning actor, found through parentObject, and ActorPart
			// is checked before BossPartInfo.
			ActorPart ap = this.TargetCharacterToX.GetComponent<ActorPart>();
			if ((null != ap))
			{
				GameActor ga = ap.parentObject.GetComponent<GameActor>();
				if ((null != ga))
				{
					ga.RecoverySlow();
				}
			}
			else
			{
				BossPartInfo bpi = this.TargetCharacterToX.GetComponent<BossPartInfo>();
				if (null != bpi)
				{
					BossActor ba = bpi.parentObject.GetComponent<BossActor>();
					if ((null != ba))
					{
						ba.RecoverySlow();
					}
				}
			}
		}
	
		TrailRenderer tr = base.GetComponentInChildren<TrailRenderer>();
		if (null != tr)
		{
			tr.enabled = true;
		}
	
		// The base despawn runs last, after the slow release and the trail reset.
		base.OnDespawn();
	}

	public override void Despawn()
	{
		this.OnDespawn();
	}
}
