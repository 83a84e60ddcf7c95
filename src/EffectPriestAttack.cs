/*
 * Moves toward the fixed point m_vDestination, snaps to it when the next step would reach or pass
 * it, then runs the base arrival logic and despawns. The launch particle appears at the caster's
 * Bone_Gun_R_Shot child, or at the projectile itself if that child is missing.
 */
using UnityEngine;

public class EffectPriestAttack : EffectBase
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

		Vector3 dir = this.m_vDestination - base.transform.position;
		Vector3 diff = dir.normalized * this.Speed * Time.smoothDeltaTime;

		// The >= also covers a remaining distance of zero, so a projectile already at its
		// destination still arrives.
		if ((diff.magnitude >= dir.magnitude))
		{
			base.transform.position = this.m_vDestination;
			this.OnArrive();
		}
		else
		{
			base.transform.position += diff;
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

	protected override void OnArrive()
	{
		base.OnArrive();
		this.bTarget = false;
		this.Despawn();
	}
}
