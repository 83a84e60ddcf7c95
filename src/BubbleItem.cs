/*
 * Drives a pooled bubble that carries an in-game item. Init gives it a target point, and Update
 * flies it there. It then rides on a pooled "Dummy" carrier until it rises past y = 2 or is taken.
 * A taken bubble either plays a looting effect placed through the GUI camera or fires a player
 * skill. DeSpawn then returns the carrier, the touch hint and the bubble to the main pool.
 * Vector3.zero in CloseTargetPos means "no target", and mMoving gates all per-frame work.
 */
using UnityEngine;


public class BubbleItem : UnityEngine.MonoBehaviour
{

	//-----------------------------------------------
		// World Obj //
	//-----------------------------------------------
	
	//Move Speed of Item
	private float 					mSpeed 				= 9.0f;

	//Flag of status moving //
	private bool 					mMoving 			= false;
	
	//Effect indicate that user can acquire item
	private GameObject 			mTouchIndicate;

	//Item can chase object //
	private GameObject 			mTempObj;
	
	
	
	//-----------------------------------------------
		// Target Pos & Velocity //
	//-----------------------------------------------
	
	//So close to Location of player //
	private Vector3 				CloseTargetPos		= Vector3.zero;


	//-----------------------------------------------
	// DBC_Attribute_IngameItem

	public DBC_Attribute_IngameItem 	Item
	{
		get { return	_Item;	}
		set { _Item		=	value;	}
	}

	private DBC_Attribute_IngameItem 	_Item;

	private void Awake()
	{
		Refresh_Shader(this.gameObject);
	}
	
	/// <summary>
	/// Replaces each renderer's shader, inactive children included, with the one Shader.Find
	/// returns for the same name. It writes through sharedMaterial, so every object using that
	/// material changes too.
	/// </summary>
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

	void Start()
	{
	}

	void Update()
	{
		if(!mMoving)	return;

		// While the slow-speed check is on, the carrier's animation is frozen; it resumes at
		// normal speed once the check clears.
		if(GameStageManager.Instance.Get_WaveManager != null && GameStageManager.Instance.Get_WaveManager.actorMng != null && null != mTempObj)
		{
			Animator animator = mTempObj.GetComponent<Animator>();
			if(null != animator)
			{
				if( GameStageManager.Instance.Get_WaveManager.actorMng.Check_SlowSpeedAtive() == true )
				{
					animator.speed = 0.0f;
				}
				else
				{
					animator.speed = 1.0f;
				}
			}
		}


		// A target of exactly Vector3.zero can never be flown to, since zero marks arrival.
		if( CloseTargetPos != Vector3.zero)
		{
			Vector3 dir			=	(CloseTargetPos - this.transform.position);
			Vector3 mov			=	(dir.normalized)*mSpeed * Time.deltaTime;
			
			// Snaps instead of overshooting when this frame's step reaches the remaining distance;
			// a 0.18 step against 0.1 left lands exactly on the target.
			if( mov.magnitude >= dir.magnitude )
			{
				this.transform.position 	= CloseTargetPos;
				// The target is cleared before the pool check, so with no pool the bubble stops
				// here and later frames fall to the height check below.
				CloseTargetPos 				= Vector3.zero;

				if(null == GamePoolManager.Instance.MainPool)	return;
				
				Transform tempTransform		=	GamePoolManager.Instance.MainPool.Spawn( "Dummy" );
				
				if(null != tempTransform)
				{
					mTempObj	=	tempTransform.gameObject;
					mTempObj.transform.position	=	this.transform.position;


					Animator animator	=	mTempObj.GetComponent<Animator>();
					animator.SetBool( "Move" , true);
					animator.SetFloat( "Dir" , 0.0f );
					

					// Parenting makes the bubble follow the carrier's movement from now on.
					this.transform.parent = mTempObj.transform;

					// The touch hint appears only on maps of level 5 or below, offset 0.5 left and
					// 0.2 down, and parented so it moves with the bubble.
					if(	GameClearManager.Instance.Stage.Map_Level <= 5 )
					{
						//Summon effect np place of item
						Transform tempTransform1 = GamePoolManager.Instance.MainPool.Spawn( "TouchIndicate" );
						if(null != tempTransform1)
						{
							mTouchIndicate = tempTransform1.gameObject;

							Vector3 TempPos			=	this.transform.position;
							TempPos.x -= 0.5f;
							TempPos.y -= 0.2f;
							mTouchIndicate.transform.position	=	TempPos;

							mTouchIndicate.transform.parent	= this.transform;
						}
					}
				}
			}
			else
			{
				this.transform.position	+=	mov;
			}
			
		}
		else
		{
			// After arrival, the bubble leaves once it climbs above world height 2.
			if(this.transform.position.y > 2)
			{
				DeSpawn();
			}
		}
	}

	
	public void Init(DBC_Attribute_IngameItem att,  Vector3 target_pos )
	{
		Item			=	att;
		CloseTargetPos		=	target_pos;
		this.collider.enabled		=	true;
		mMoving			=	true;
		// Only drops the reference; an indicator left from an earlier use is not returned to the
		// pool here.
		mTouchIndicate		=	null;
	}

	
	//-----------------------------------------------
		// Trigger Events 
	//-----------------------------------------------
	
	public void DeleteIndicate()
	{
		if(null != mTouchIndicate)
		{
			GamePoolManager.Instance.MainPool.Despawn( mTouchIndicate.transform );
			mTouchIndicate = null;
		}
	}
	
	public void OnTakeItem()
	{
		GameParticleManager.Instance.Spawn( Item.Get_Effect , this.transform.position );
		GameSoundManager.Instance.PlaySFX( Item.Get_Sound , false );
		
		// These five item types go through the looting effect; every other type fires the item's
		// skill at the bubble's position.
		if(Item.Item_Type == 7 ||
			Item.Item_Type == 23 ||
			Item.Item_Type == 25 ||
			Item.Item_Type == 27 ||
			Item.Item_Type == 30 )
		{
			OnItemLooting();
		}
		else
		{
			Global.GetPlayerActor().GetSkill().OnSkill(Item.SkillID , this.transform.position );
		}
		
		DeSpawn();
		
	}

	void OnDespawn()
	{		
		DeSpawn();
	}

	/// <summary>
	/// Stops movement and collision first, then returns the touch hint, the carrier and finally the
	/// bubble to the main pool. Each reference is nulled, so a repeat call does not despawn them
	/// twice.
	/// </summary>
	void DeSpawn()
	{
		mMoving		=	false;
		this.collider.enabled	=	false;

		if( null != mTouchIndicate )
		{
			GamePoolManager.Instance.MainPool.Despawn( mTouchIndicate.transform );
			mTouchIndicate = null;
		}

		if(null != mTempObj)
		{
			GamePoolManager.Instance.MainPool.Despawn( mTempObj.transform );
			mTempObj		=	null;
		}

		GamePoolManager.Instance.MainPool.Despawn( this.gameObject.transform);

	}

	void OnItemLooting()
	{
		if((Item) != null && (Item.Get_Sound).Length > 0)
		{
			GameSoundManager.Instance.PlaySFX(Item.Get_Sound, false);
		}

		// Maps the world position to viewport coordinates with the main camera, then back to world
		// space with the GUI camera. The effect thus shows at the same screen spot in the UI, at
		// depth 2.
		Vector3 vTargetPos = Camera.main.WorldToViewportPoint(this.transform.position);
		Camera cam = NGUITools.FindCameraForLayer(LayerMask.NameToLayer("GUI"));
		vTargetPos = cam.ViewportToWorldPoint(vTargetPos);
		vTargetPos.z = 2.0f;

		GameObject effect = null;
		// Types 23 and 25 share the score effect; 27 and any other type use the rune effect.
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

		// Unless the spawned effect exists and carries UGoldGetEffect, neither the item's own
		// effect nor the UI effect's Init runs.
		if(null == effect)	return;

		UGoldGetEffect getEffect = effect.GetComponent<UGoldGetEffect>();
		if(null == getEffect)	return;

		if(((Item) != null && (Item.Get_Effect).Length > 0))
		{
			GameParticleManager.Instance.Spawn(Item.Get_Effect, this.transform.position);
		}
		getEffect.Init(Item);
	}

	/// <summary>Bursts the bubble: the item and its carrier go back to the pool.</summary>
	public void DestroyMe()
	{
		DeSpawn();
	}

	/// <summary>The bubble tutorial holds the item still where the hint points at it.</summary>
	public void OnTutorial()
	{
		// Only Update stops; the collider, carrier and hint stay as they are.
		mMoving = false;
	}
}
