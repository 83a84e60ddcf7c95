/*
 * Flies a projectile to its destination at Speed units per second, then plays hit effect 1 on
 * TargetCharacterToX half a unit in front of it. When stunTime is set, it also calls SetStunTime
 * with stunInterval and true on the GameActor that owns the hit part. SendDamage runs on arrival
 * in Update, and OnArrive can also call it.
 */
using UnityEngine;

public class EffectHermionIceAttack : EffectBase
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
		// With Speed 8 and a 0.025 s frame the step is 0.2 units, so 0.15 units left counts as
		// arrival.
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
		playerActor.HitEffect (TargetCharacterToX, attachPos, 1);
		if (m_StunTime)
		{
			ActorPart actorPart = TargetCharacterToX.GetComponent<ActorPart> ();
			// A target without an ActorPart, or whose parent has no GameActor, gets only the hit
			// effect.
			if (null == actorPart)
				return;
			GameActor gameActor = actorPart.parentObject.GetComponent<GameActor> ();
			if (null == gameActor)
				return;
			gameActor.SetStunTime (m_Time, true);
		}
	}

	protected override void OnArrive ()
	{
		SendDamage ();
	}
}
