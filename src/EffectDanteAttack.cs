using UnityEngine;

public class EffectDanteAttack : EffectBase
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

		// The step is capped against the remaining distance below, so a fast shot or a long frame
		// snaps onto targetPos instead of overshooting and oscillating.
		Vector3 movePos = (diff.normalized * Speed) * Time.smoothDeltaTime;
		if (diff.magnitude <= movePos.magnitude)
		{
			this.transform.position = m_vDestination;
			SendDamage ();
			// Damage is sent before Despawn so the shot still holds its victim and owner when the
			// hit is applied.
			Despawn ();
		} else
		{
			this.transform.position += movePos;
		}

	}

	public override void DoInit (GameObject target, Vector3 pick_pos)
	{
		base.DoInit (target, pick_pos);
		// Rotation is set after base.DoInit because targetPos is only known once the base has
		// stored it.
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
		// The muzzle flash spawns at the gun bone when found, otherwise at the shot's own
		// position.
		GameClassParticleManager.Instance.CreateEffect (effect, sPos);
	}

	public override void Init (GameObject target, Vector3 pick_pos)
	{
		DoInit (target, pick_pos);
	}

	public override void OnStartEffect (string effect)
	{
		DoStartEffect (effect);
	}
}
