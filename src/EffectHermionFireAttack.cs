/*
 * Flies a projectile to its destination at Speed units per second, then plays hit effect 2 on
 * TargetCharacterToX half a unit in front of it. When stunTime is set, it also calls HandleStun
 * with stunInterval on the GameActor that owns the hit part. SendDamage runs on arrival in Update,
 * and OnArrive can also call it.
 */
using UnityEngine;

public class EffectHermionFireAttack : EffectBase
{

	private bool m_StunTime;
	public bool stunTime
	{
		get
		{
			return m_StunTime;
		}
		set
		{
			m_StunTime = value;
		}
	}

	private int m_Time;
	public int stunInterval
	{
		get
		{
			return m_Time;
		}
		set
		{
			m_Time = value;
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
		
		Vector3 diff = m_vDestination - this.transform.position;
		Vector3 movePos = (diff.normalized * Time.deltaTime) * Speed;
		// Arrival is the first frame whose step is at least the remaining distance, so the
		// projectile snaps onto the destination instead of passing it.
		if (movePos.magnitude >= diff.magnitude)
		{
			this.transform.position = m_vDestination;
			SendDamage ();
			Despawn ();
		} else
		{
			this.transform.position += movePos;
		}
	}
	
	protected override void SendDamage ()
	{
		if (null == TargetCharacterToX)
			return;
		
		PlayerActor playerActor = TargetCharacter.GetComponent<PlayerActor> ();
		if (null == playerActor)
			return;

		Vector3 attachPos = this.transform.position;
		attachPos.z = TargetCharacterToX.transform.position.z - 0.5f;
		playerActor.HitEffect (TargetCharacterToX, attachPos, 2);
		if (m_StunTime)
		{
			ActorPart actorPart = TargetCharacterToX.GetComponent<ActorPart> ();
			// A target without an ActorPart, or whose parent has no GameActor, still gets the hit
			// effect but no stun.
			if (null == actorPart)
				return;
			GameActor gameActor = actorPart.parentObject.GetComponent<GameActor> ();
			if (null == gameActor)
				return;
			gameActor.HandleStun (m_Time);
		}
	}

	protected override void OnArrive ()
	{
		SendDamage ();
	}
}
