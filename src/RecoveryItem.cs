/*
 * Drops a recovery item straight down, pausing while the slow-speed check is on. Once it sinks
 * below 0.3 above the ground it bursts with a crash particle. When taken, it plays the item's
 * effect and sound and fires its skill. Every exit goes through DeSpawn, which acts once per Init
 * because it checks and clears mMoving.
 */
using UnityEngine;

public class RecoveryItem : UnityEngine.MonoBehaviour
{
	//-----------------------------------------------
		// World Obj //
	//-----------------------------------------------
	
	//Move Speed of Item
	public float 					Speed 				= 2.0f;

	/// <summary>
	/// Straight down; with Speed 2 and a 0.016 s frame the item sinks 0.032 units.
	/// </summary>
	private Vector3 				Velo		 		= new Vector3(0, -1.0f , 0);
	
	//Flag of status moving //
	private bool 					mMoving 			= false;
	
	//-----------------------------------------------
		// Target Pos & Velocity //
	//-----------------------------------------------

	private DBC_Attribute_IngameItem 	mItemTable	= null;
	
	//Effect indicate that user can acquire item
	private GameObject 			mTouchIndicate;

	void Start()
	{
	}
	
	void Update()
	{
		if(!mMoving)	return;

		if(GameStageManager.Instance.Get_WaveManager != null && GameStageManager.Instance.Get_WaveManager.actorMng != null)
		{
			if(GameStageManager.Instance.Get_WaveManager.actorMng.Check_SlowSpeedAtive() == true)
			{
				return;
			}
		}

		Vector3 mov					=	Speed*Velo*Time.smoothDeltaTime;
		this.transform.position		+=	mov;

		float des					=	Global.GetGroundHeight( this.transform.position );
		if(this.transform.position.y < des+0.3f)
		{
			OnGround();
		}
	}

	
	public void Init(DBC_Attribute_IngameItem data)
	{
		mItemTable					=	data;
		mMoving							= true;
		collider.enabled 				= true;
		
		// The touch hint is shown only up to map level 5, offset 0.5 left and 0.2 down and
		// parented to the item.
		if( GameClearManager.Instance.Stage.Map_Level <= 5 )
		{

			//Summon effect no place of item
			Transform tempTransform = GamePoolManager.Instance.MainPool.Spawn( "TouchIndicate" );
			if(null != tempTransform)
			{
				mTouchIndicate = tempTransform.gameObject;

				Vector3 TempPos			=	this.transform.position;
				TempPos.x -= 0.5f;
				TempPos.y -= 0.2f;
				mTouchIndicate.transform.position	=	TempPos;

				mTouchIndicate.transform.parent	= this.transform;
			}
		}
		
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
	
	void OnGround()
	{
		// Break off recovery item.
		Quaternion rotation = new Quaternion();
		// Pitches the crash particle by -90 degrees about x.
		rotation.eulerAngles = new Vector3(-90, 0, 0);
		
		GameParticleManager.Instance.Spawn("Item_bubble_Crash", this.transform.position, rotation);

		DeSpawn();
	}
	
	public void OnTakeItem()
	{
		GameParticleManager.Instance.Spawn(mItemTable.Get_Effect , this.transform.position );		
		GameSoundManager.Instance.PlaySFX(mItemTable.Get_Sound , false);
		Global.GetPlayerActor().GetSkill().OnSkill(mItemTable.SkillID , this.transform.position );
		
		DeSpawn();
	}
	
	void DeSpawn()
	{
		if(!mMoving)	return;
		
		mMoving						=	false;
		this.collider.enabled		=	false;
		
		// With no main pool the item is stopped and its collider is off, but the hint and the
		// object stay.
		if(null == GamePoolManager.Instance.MainPool)	return;

		DeleteIndicate();

		GamePoolManager.Instance.MainPool.Despawn( this.gameObject.transform);
	}
	
	void OnDespawn()
	{		
		DeSpawn();
	}

	public void DestroyItem()
	{
		DeSpawn();
	}
}
