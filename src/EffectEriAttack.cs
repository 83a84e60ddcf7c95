/*
 * Drives a bullet that shuttles between the shooter's gun bone and enemies: it flies out, hits,
 * comes back to the muzzle, and fires again on its own whenever the player is not reloading.
 * Update picks each leg's destination from m_IsReady and targetObj. Trigger contacts and OnDamage
 * send hits into SendDamage, and the isAttached flag with the ColliderOn timer allows one hit per
 * contact window.
 */
using UnityEngine;

public class EffectEriAttack : EffectBase
{
	/// <summary>
	/// True while the bullet is returning to or waiting at the muzzle, and false while it flies
	/// out.
	/// </summary>
	bool m_IsReady;

	public GameObject targetObj;

	public float coliderInterval = 0.2f;

	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (!bTarget)
			return;

		// On the way back the destination is refreshed every frame so the bullet follows the
		// moving gun bone; a live targetObj then overrides it so an outgoing shot homes in.
		if (m_IsReady)
		{
			GameObject Muzzle = Global.GetChild (TargetCharacter, "Bone_Gun_R_Shot");
			Vector3 arrPos = this.transform.position;
			if (null != Muzzle)
			{
				arrPos = Muzzle.transform.position;
			}
			m_vDestination = arrPos;
		}

		if (null != targetObj)
			m_vDestination = targetObj.transform.position;

		if (null == TargetCharacter)
			return;

		PlayerActor playerActor = TargetCharacter.GetComponent<PlayerActor> ();
		if (null == playerActor)
			return;

		// A stopped effect parks the bullet on the muzzle and marks it as outgoing.
		if (playerActor.isStopEffect)
		{
			GameObject Muzzle = Global.GetChild (TargetCharacter, "Bone_Gun_R_Shot");
			transform.position = Muzzle.transform.position;
			m_vDestination = Muzzle.transform.position;
			m_IsReady = false;
			return;
		}

		if (playerActor.isStopPlayer && Global.CurrentPlayerAttribute.playerActor.isStopEffect)
		{
			return;
		}


		Vector3 sPos = this.transform.position;
		Vector3 diff = m_vDestination - sPos;
		Vector3 movePos = (diff.normalized * Speed) * Time.deltaTime;

		if (movePos.magnitude >= diff.magnitude)
		{
			targetObj = null;
			this.transform.position = m_vDestination;
			// Reaching the muzzle fires a new shot unless the player is reloading; while reloading
			// m_IsReady stays true and the check repeats each frame.
			if (m_IsReady)
			{
				float fRand = 0;
				if (!playerActor.IsReload (ref fRand))
				{
					if (GameStageManager.Instance.CurrentStage == null)
						return;


					GameObject role = GameStageManager.Instance.GetRoomManager.Getrole (0);
					
					// The default shot goes straight ahead, at the same x, 0.3 higher and at the
					// depth of room role 0; an enemy found at the muzzle replaces it as a homing
					// target.
					Vector3 temp = this.transform.position;
					temp.z = role.transform.position.z;
					temp.y += 0.3f;

					m_vDestination = temp;
					m_IsReady = false;

					playerActor.ResetTime ();

					// mouse down position에서 coill shpere cast
					GameObject enemyObject = GameStageManager.Instance.CurrentStage.actorMng.GetEnemyAtPosition (this.transform.position);
					if (null != enemyObject)
					{
						m_vDestination = enemyObject.transform.position;
						targetObj = enemyObject;
					}

					GameSoundManager.Instance.PlaySFX (playerActor.Charactor.Fire_Sound);
				}

			} else
			{
				m_IsReady = true;
			}
		} else
		{
			this.transform.position += movePos;
		}
	}
	
	public override void DoInit (GameObject target, Vector3 pick_pos)
	{
		base.DoInit (target, pick_pos);
		ColliderOn ();
		GameSoundManager.Instance.PlaySFX (Global.CurrentPlayerAttribute.playerActor.Charactor.Fire_Sound);
		isAttached = false;
	}

	public override void OnTriggerEnter (Collider other)
	{
		if (null != this.collider)
			this.collider.enabled = false;
		this.TargetCharacterToX = other.gameObject;
		SendDamage ();
		// Cancelling before re-invoking keeps only one re-enable pending, so the interval counts
		// from the latest hit.
		if (IsInvoking ("ColliderOn"))
			CancelInvoke ("ColliderOn");
		Invoke ("ColliderOn", coliderInterval);
	}

	void OnDamage (GameObject obj)
	{
		GameActor gameActor = obj.GetComponent<GameActor> ();
		if (null != gameActor)
		{
			ActorPart[] actorParts = gameActor.GetComponentsInChildren<ActorPart> ();
			if (actorParts.Length > 0)
			{
				TargetCharacterToX = actorParts [0].gameObject;
				SendDamage ();
				if (null != this.collider)
					this.collider.enabled = false;
				if (IsInvoking ("ColliderOn"))
					CancelInvoke ("ColliderOn");
				Invoke ("ColliderOn", coliderInterval);
			}
		}
	}

	protected override void SendDamage ()
	{
		if (isAttached)
		{
			return;
		}
		isAttached = true;
		
		ActorPart actorPart = TargetCharacterToX.GetComponent<ActorPart> ();
		
		// Range(0, 1000) gives 0 to 999, so values below 700 aim at the head 70% of the time;
		// rescue actors are always hit in the head.
		int rand = UnityEngine.Random.Range (0, 1000);
		bool getHead = false;
		if (rand < 700)
		{
			getHead = true;
		}
		if (null != actorPart)
		{
			RescueActor rescue = actorPart.parentObject.GetComponent<RescueActor> ();
			if( null != rescue )
			{
				getHead = true;
			}

			ActorPart[] actorParts = actorPart.parentObject.GetComponentsInChildren<ActorPart> ();
			foreach (ActorPart part in actorParts)
			{
				if (getHead)
				{
					if (part.bHead)
					{
						TargetCharacterToX = part.gameObject;
						break;
					}
				} else
				{
					if (false == part.bHead)
					{
						TargetCharacterToX = part.gameObject;
						break;
					}
				}
			}
		}

		BossPartInfo bossPartInfo = TargetCharacterToX.GetComponent<BossPartInfo> ();
		if (null != bossPartInfo)
		{
			BossActor bossActor = bossPartInfo.parentObject.GetComponent<BossActor> ();
			// A dead boss ends the call with isAttached still set, so no further hit lands until
			// ColliderOn runs.
			if (bossActor != null && bossActor.Boss_HP <= 0)
			{
				return;
			}

			BossPartInfo[] bossPartInfos = bossPartInfo.parentObject.GetComponentsInChildren<BossPartInfo> ();
			foreach (BossPartInfo part in bossPartInfos)
			{
				if (getHead)
				{
					if (part.bWeakPoint)
					{
						TargetCharacterToX = part.gameObject;
						break;
					}
				} else
				{
					if (false == part.bWeakPoint)
					{
						TargetCharacterToX = part.gameObject;
						break;
					}
				}
			}
		}

		// The base call gets the first part that matches the head or weak-point choice, or the
		// original object when no part matches.
		base.SendDamage ();
	}

	void ColliderOn ()
	{
		this.collider.enabled = true;
		isAttached = false;
	}
	
	public override void Init (GameObject target, Vector3 pick_pos)
	{
		DoInit (target, pick_pos);
	}
		
	protected override void OnArrive()
	{
		SendDamage();
	}
	// Set by the first contact so one launch deals damage once; cleared when the collider turns on.
	private bool isAttached = false;
}
