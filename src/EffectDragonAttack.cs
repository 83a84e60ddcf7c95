/*
 * Queues delayed hit effects on targets reached by a particle stream. SetTarget records each
 * accepted victim with the time the particles should reach it, and Update plays the hit effect
 * once that time has passed. DoInit clears the queue and the throttle timer so a reused instance
 * starts fresh.
 */
using UnityEngine;
using System.Collections.Generic;

public class EffectDragonAttack : EffectBase
{
	public struct Victim_Info
	{
		public GameObject target;
		public float time;
	};

	List<Victim_Info> lisTarget = new List<Victim_Info> ();

	private float m_OldSendTime;
	public float SendInterval = 0.2f;

	// Use this for initialization
	void Start ()
	{

	}
	
	// Update is called once per frame
	void Update ()
	{
		PlayerActor playerActor = TargetCharacter.GetComponent<PlayerActor> ();
		if (null == playerActor)
			return;

		// Walking the list backwards lets entries be removed inside the loop without skipping the
		// next one.
		for (int i = lisTarget.Count - 1; i >= 0; --i)
		{
			Victim_Info info = lisTarget [i];
			if (info.time <= Time.time)
			{
				Vector3 pos = info.target.transform.position;
				pos.z = info.target.transform.position.z - 0.5f;
				playerActor.HitEffect (info.target, pos, 0);
				lisTarget.RemoveAt (i);
			}
		}
	}

	public override void DoInit (GameObject target, Vector3 pick_pos)
	{
		bTarget = true;
		lisTarget.Clear ();
		m_OldSendTime = 0;
		SetTarget (target);
	}
	
	public void SetTarget (GameObject target)
	{
		if (null != target && target.layer == LayerMask.NameToLayer ("Wall"))
			return;

		if (null != target)
		{
			// A zero m_OldSendTime means nothing has been sent since DoInit, so the first target
			// skips the interval check.
			if (m_OldSendTime != 0)
			{
				float t = Time.time - m_OldSendTime;
				if (t < SendInterval)
					return;
			}
			m_OldSendTime = Time.time;

			Victim_Info info = new Victim_Info ();
			info.target = target;
			float diff = Mathf.Abs (Vector3.Distance (target.transform.position, transform.position));
			// The delay reduces to distance divided by the particle start speed: 10 units at
			// startSpeed 40 gives 20/40 = 0.5, and 10/20 × 0.5 = 0.25 s.
			float speed = 20.0f / particleSystem.startSpeed;
			float fTime = diff / 20.0f * speed;
			info.time = Time.time + fTime;

			lisTarget.Add (info);
		}
	}

	public override void Init (GameObject target, Vector3 pick_pos)
	{
		DoInit (target, pick_pos);
	}
}
