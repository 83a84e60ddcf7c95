/*
 * Runs a mover along a chain of fence objects, with Update chasing the current TargetCharacterToX.
 * Each arrival asks the caster's PlayerST23 for the next fence. If there is one, the mover
 * retargets to it; if not, it reports the end and despawns. While moving, its trigger damages
 * actor or boss parts it passes, using the caster's damage calculation.
 */
using UnityEngine;

public class EffectPriestFenceMover : EffectBase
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

		// Direction is recomputed from the fence's live position each frame, so the mover follows
		// the fence if it moves.
		Vector3 dir = this.TargetCharacterToX.transform.position - base.transform.position;
		Vector3 diff = dir.normalized * this.Speed * Time.smoothDeltaTime;
		
		if ((diff.magnitude >= dir.magnitude))
		{
			base.transform.position = this.TargetCharacterToX.transform.position;
			this.OnArrive();
		}
		else
		{
			base.transform.position += diff;
		}
	}

	public override void Init(GameObject target, Vector3 pick_pos)
	{
		// base.Init is not called, so the target, destination, bTarget, collider and a fixed Speed
		// of 10 are all set here.
		this.TargetCharacterToX = target;
		this.m_vDestination = pick_pos;
		this.bTarget = true;
		if ((null != base.collider))
		{
			base.collider.enabled = true;
		}
		this.Speed = 10.0f;
	}

	protected override void OnArrive()
	{
		PlayerST23 ps = this.TargetCharacter.GetComponent<PlayerST23>();
		if ((null != ps))
		{
			// Retargeting leaves bTarget true, so the next Update moves toward the new fence right
			// away.
			GameObject fence = ps.GetNextFence(this.TargetCharacterToX);
			if ((null == fence))
			{
				ps.OnFenceMoverEnd(base.gameObject);
				this.Despawn();
			}
			else
			{
				this.TargetCharacterToX = fence;
			}
		}
	}

	public override void OnTriggerEnter(Collider other)
	{
		PlayerActor pa = this.TargetCharacter.GetComponent<PlayerActor>();

		Vector3 pos = base.transform.position;
		if ((null != pa))
		{
			ActorPart ap = other.gameObject.GetComponent<ActorPart>();
			BossPartInfo bpi = other.gameObject.GetComponent<BossPartInfo>();
			Vector3 hit_pos = pos;
			// The hit point keeps the mover's x and y but sits 0.5 in front of the struck part in
			// z.
			hit_pos.z = other.gameObject.transform.position.z - 0.5f;
			if ((null != ap))
			{
				GameActor ga = ap.parentObject.GetComponent<GameActor>();
				if ((null != ga))
				{
					NPCData nd = ga.GetNPCData();
					GameSoundManager.Instance.PlayDelay(pa.Charactor.Gethit_Sound, 0.2f, false);
					// Damage defaults to 1 when the actor has no NPC data.
					int reduce = 1;
					if ((null != nd))
					{
						reduce = pa.CalcDamage(nd.EntityType, ap.bHead);
					}
					ga.OnDamage(reduce, hit_pos, ap.bHead);
					pa.HitEffect(ga.gameObject, hit_pos);
				}
			}
			else if ((null != bpi))
			{
				BossActor ba = bpi.parentObject.GetComponent<BossActor>();
				if ((null != ba))
				{
					int reduce = pa.CalcDamage((Type_Entity)ba.Attribute_Boss.Entity_Type, bpi.bWeakPoint);
					ba.OnHit(reduce, hit_pos, bpi.bWeakPoint);
					pa.HitEffect(ba.gameObject, hit_pos);
				}
			}
		}
	}
}
