/*
 * Moves a pooled loot drop in two phases. SetItemAttriubte starts a 0.3 s arced flight from the
 * current position to a target point. The item then drifts toward the player's start line and is
 * pulled to the player's head once within a flat looting radius. Touching the player triggers the
 * looting effects and returns the item to the pool, and drifting 5 units behind the player on z
 * also despawns it. MagneticSpeed starts at 0, so neither drift nor pull moves the item until it
 * is set.
 */
using UnityEngine;


public class LootItemInfo : UnityEngine.MonoBehaviour
{
	//-----------------------------------------------
		// World Obj //
	//-----------------------------------------------
	
	//Move Speed of Item
	private float 					mSpeed 				= 0.3f;

	//Flag of status moving //
	private bool 					mMoving 			= false;
	
	//-----------------------------------------------
		// Target Pos & Velocity //
	//-----------------------------------------------
	
	//So close to Location of player //
	private Vector3 				CloseTargetPos		= Vector3.zero;

	//Position when start move
	private Vector3					StartMovingPos		= Vector3.zero;
	/// <summary>
	/// Set on landing and used for drift. Its z is forced to -1 after normalizing, so it is not a
	/// unit vector.
	/// </summary>
	private Vector3 				CurMovingVec		= Vector3.zero;
	
	// Gold looitng distance
	private float					LootingDistance		= 5.0f;


	//Moving Time
	private float					mCurTime			= 0.0f;

	//-----------------------------------------------
	// DBC_Attribute_IngameItem
	private DBC_Attribute_IngameItem	_Item;

	private float _MagneticSpeed = 0;

	public float MagneticSpeed
	{
		get { return _MagneticSpeed; }
		set { _MagneticSpeed	= value; }
	}

	public DBC_Attribute_IngameItem Item
	{
		get { return _Item; }
		set { _Item = value; }
	}

	void Awake()
	{
		Refresh_Shader(this.gameObject);
	}
	
	void Refresh_Shader(GameObject go)
	{
		Renderer[] renderers = go.GetComponentsInChildren<Renderer>(true);
		for(int i=0; i<renderers.Length; i++)
		{
		
			Material mat					= renderers[i].sharedMaterial;
			
			if (mat != null && (mat.shader) != null)
			{
				string strShaderName = (mat.shader).name;
				Shader newShader			= Shader.Find(strShaderName);
				if (newShader != null)
				{
					renderers[i].sharedMaterial.shader	= newShader;
				}
			}
		}
	}

	void Update()
	{
		if(!mMoving)	return;

		if(CloseTargetPos != Vector3.zero)
		{			
			mCurTime	+=	Time.smoothDeltaTime;

			// After mSpeed seconds the item snaps to the target. The drift direction then points
			// at the target's x, 0.5 above the PlayerStartPosition object under the main camera
			// and level with its z.
			if(mCurTime >= mSpeed)
			{
				transform.position = CloseTargetPos;

				//Update start pos;
				GameObject PlayerStartPos	=	Global.GetChildObject( Camera.main.gameObject,  "PlayerStartPosition");
				Vector3 v = Vector3.zero;
				v.x = CloseTargetPos.x;
				v.y = PlayerStartPos.transform.position.y + 0.5f;
				v.z = PlayerStartPos.transform.position.z;
				CurMovingVec	=	( v - transform.position ).normalized;
				CurMovingVec.z	=	-1.0f;

				CloseTargetPos 		= Vector3.zero;
			}					
			else
			{
				// The lerp follows a straight line while sin(t·π) lifts y, peaking halfway.
				// Vector3.up.x is 0, so x gets no offset. At 0.15 s, t = 0.5 and y is raised 0.5.
				Vector3 NewPos	=	Vector3.Lerp( StartMovingPos ,  CloseTargetPos , mCurTime/mSpeed );
				//Give arc track movement
				NewPos.x		+=	Vector3.up.x*Mathf.Sin( Mathf.Clamp01( mCurTime/mSpeed ) *Mathf.PI);
				NewPos.y		+=	Vector3.up.y*Mathf.Sin( Mathf.Clamp01( mCurTime/mSpeed ) *Mathf.PI) / 2.0f;

				transform.position	=	NewPos;
			}			
		}
		else
		{
			PlayerActor tPlayer = Global.GetPlayerActor();
			if (null == tPlayer)	return;

			GameObject headDummy = Global.GetChildObject(tPlayer.gameObject, "HeadDummy");

			Vector3 vTargetPos		=	tPlayer.transform.position;

			if (null != headDummy)
			{
				vTargetPos = headDummy.transform.position;
			}			

			// Distance is measured on the XZ plane, so height differences do not affect the
			// looting radius.
			Vector3 vFlatTargetPos	=	vTargetPos;
			Vector3 vItemPos		=	this.transform.position;
			vFlatTargetPos.y		=	0;
			vItemPos.y				=	0;

			float distance			=	Mathf.Abs( Vector3.Distance( vFlatTargetPos , vItemPos) );
			
			if( distance <= LootingDistance )
			{	
				if(this.collider.enabled == false)
					this.collider.enabled = true;

				Vector3 dirhForward	=	(vTargetPos - this.transform.position);
				// Inside the radius the item flies to the head dummy, or the player root if there
				// is none, at twice MagneticSpeed. It snaps there when the step reaches the flat
				// distance.
				Vector3 mov			=	(dirhForward.normalized)*(MagneticSpeed*2.0f)*Time.deltaTime;
				
				if( mov.magnitude >= distance )
				{
					this.transform.position	= vTargetPos;
				}
				else
				{
					this.transform.position	+=	mov;
				}
			}
			else
			{
				if(GameStageManager.Instance.Get_WaveManager != null && GameStageManager.Instance.Get_WaveManager.actorMng != null)
				{
					if(GameStageManager.Instance.Get_WaveManager.actorMng.Check_SlowSpeedAtive() == true)
					{
						// Drift halts entirely while the slow-speed check is on.
						return;
					}
				}

				Vector3 mov			=	CurMovingVec*MagneticSpeed*Time.deltaTime;
				this.transform.position	+=	mov;
				
				if(null == tPlayer)
				{
					OnDespawn();				
				}
				else
				{				
					// Despawns once the item is 5 units behind the player on z; with the player at
					// z 10, an item at z 4.9 goes.
					float zdelth = (tPlayer.transform.position.z - 5);
					if(zdelth > transform.position.z)
					{
						OnDespawn();
					}
				}

			}

		}
		
	}

	/// <summary>
	/// Call after the object is placed, since the current position becomes the arc's start. A
	/// player actor must exist for the magnet buff lookup.
	/// </summary>
	public void SetItemAttriubte( DBC_Attribute_IngameItem item , Vector3 target_pos  )
	{
		Item				=	item;
		CloseTargetPos			=	target_pos;
		StartMovingPos			=	transform.position;
		collider.enabled		=	true;

		LootingDistance			=	Global.GetPlayerActor().GetSkill().buff_info.CategoryBuffResult(Type_SkillFactor.Magnet);
		// A zero magnet buff falls back to a 1.5 radius. The artifact bonus is computed from that
		// base and added, so a bonus of 0.5 would give 2.0.
		if(LootingDistance == 0)
			LootingDistance = 1.5f;
		
		float extra_distance	=	PlayerArtifact.GetValue( Type_Entity.None , Type_Artifact_SkillFactor.Magnet , LootingDistance );
		LootingDistance			+=	extra_distance;
		

		//Reset Moving Alpha
		mCurTime = 0;


		mMoving = true;
	}

	public void OnDespawn()
	{
		mMoving		=	false;
		collider.enabled	=	false;

		// Without a main pool the item just stops and stays in the scene.
		if(null == GamePoolManager.Instance.MainPool)	return;		
		GamePoolManager.Instance.MainPool.Despawn( gameObject.transform);
	}
	
	
	void OnTriggerEnter(Collider other)
	{
		if(null == other.gameObject)	return;
		
		PlayerActor tActor		=	other.gameObject.GetComponent<PlayerActor>();
		
		if(null == tActor)	return;
		
		// Consumer-class players in special mode pass through without looting.
		if((tActor).Charactor.Class == (int)MET_CLASS.CLASS_CONSUMER && (tActor).IsSpecialMode())
		{
			return;
		}

		OnItemLooting();
		OnDespawn();
	}
	
	void OnItemLooting()
	{
		if((Item) != null && (Item.Get_Sound).Length > 0)
		{
			GameSoundManager.Instance.PlaySFX(Item.Get_Sound, false);
		}

		Vector3 vTargetPos = Camera.main.WorldToViewportPoint(this.transform.position);
		Camera cam = NGUITools.FindCameraForLayer(LayerMask.NameToLayer("GUI"));
		vTargetPos = cam.ViewportToWorldPoint(vTargetPos);
		vTargetPos.z = 2.0f;

		GameObject effect = null;
		if(Item.Item_Type == 7)
		{
			effect = GameParticleManager.Instance.Spawn("AllGhost_Death_Gold", vTargetPos );
		}
		else if(Item.Item_Type == 23)
		{
			effect = GameParticleManager.Instance.Spawn("AllGhost_Death_Score", vTargetPos );
		}
		else if(Item.Item_Type == 25)
		{
			effect = GameParticleManager.Instance.Spawn("AllGhost_Death_Score", vTargetPos );
		}		
		else if(Item.Item_Type == 27)
		{
			effect = GameParticleManager.Instance.Spawn("AllGhost_Death_Rune", vTargetPos );
		}
		else
		{
			effect = GameParticleManager.Instance.Spawn("AllGhost_Death_Rune", vTargetPos );		
		}

		if(null == effect)	return;

		UGoldGetEffect getEffect = effect.GetComponent<UGoldGetEffect>();
		if(null == getEffect)	return;

		if( this.Item != null && (Item.Get_Effect).Length > 0)
		{
			float curTime = Global.GetPlayerActor().m_fLastGetItemEffectTime;
			// Shows the item's own effect at most once per 0.5 s across all loot items, using a
			// time kept on the player; 0 means none shown yet.
			if( (curTime == 0.0f) ||  ((Time.time - curTime) >= 0.5f) )
			{
				GameParticleManager.Instance.Spawn(Item.Get_Effect, this.transform.position);
				Global.GetPlayerActor().m_fLastGetItemEffectTime = Time.time;
			}
		}
		getEffect.Init(Item);
	}

	/// <summary>The stage the item dropped in, and its name.</summary>
	public DBC_Attribute_Stage m_Owner = null;
	public string StageName = string.Empty;
}
