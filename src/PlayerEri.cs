/*
 * Drives a hero that fires one wave's worth of pre-spawned shot effects in sequence, and that,
 * while in special mode, pushes enemies into the temptation state. CreateWeapon fills one effect
 * slot per bullet and parks each on the gun bone. StartWave resets the counter and fires the first
 * shot. Each FireShot detaches and launches one slot, then schedules the next through Invoke until
 * Charactor.BulletCount shots are out. Update clears the slots when the stage ends, and TouchStart
 * sorts each new finger into a drag of the hero or an item pick.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerEri : PlayerActor
{
	/// <summary>
	/// One pre-spawned shot per bullet, indexed by m_nCurrentAttackCount; a slot becomes null once
	/// despawned.
	/// </summary>
	private EffectBase[] m_Effect;

	public GameObject Eri_Anim_Normal;

	public GameObject Eri_Anim_Open;

	private bool m_bWeaponInit = false;

	/// <summary>
	/// Index of the next slot to fire; StartWave resets it to 0.
	/// </summary>
	private int m_nCurrentAttackCount = 0;

	private bool m_bAttack = false;

	private int m_nBulletCnt = 0;

	public int BulletCount
	{
		get
		{
			return m_nBulletCnt;
		}

		set
		{
			m_nBulletCnt = value;
		}
	}

	void Start()
	{
	}

	override public void Init( bool relay = false )
	{
		// CreateWeapon sets the flag again, and it does so before the base class runs its own
		// Init.
		m_bWeaponInit = false;
		CreateWeapon();

		base.Init( relay );
	}

	public void CreateWeapon()
	{
		m_bWeaponInit = true;

		BulletCount = Charactor.BulletCount;
		m_Effect = new EffectEriAttack[BulletCount];

		GameObject Bone_Shot = Global.FindChild( gameObject, "Bone_Gun_R_Shot" );

		Vector3 pos = transform.position;
		if ( null != Bone_Shot )
		{
			pos = Bone_Shot.transform.position;
		}

		Quaternion qua = Quaternion.identity;
		// Every shot spawns turned -90 degrees about X, at the gun bone, or at the hero when the
		// bone is missing.
		qua.eulerAngles = new Vector3( -90.0f, 0.0f, 0.0f );
		for ( int i = 0; i < BulletCount; i++ )
		{
			GameObject EffectObj = GameClassParticleManager.Instance.CreateEffect( _weapon.Weapon_Effect, pos, qua );
			if ( null != EffectObj )
			{
				m_Effect[i] = EffectObj.GetComponent<EffectBase>();
				// Shots ride on the gun bone (else the hero) until fired, so they follow the gun while waiting.
				m_Effect[i].transform.parent = null != Bone_Shot ? Bone_Shot.transform : transform;
				// Collision stays off while the shot is parked; TargetCharacter links the effect
				// back to this hero.
				m_Effect[i].collider.enabled = false;
				m_Effect[i].TargetCharacter = gameObject;
			}
		}
	}

	override public void StartWave()
	{
		base.StartWave();

		m_nCurrentAttackCount = 0;

		if ( ! m_bWeaponInit )
		{
			CreateWeapon();
		}
		FireShot();
	}

	private void FireShot()
	{
		if ( m_Effect.Length <= 0 )
		{
			CreateWeapon();
		}

		// Each shot starts at the hero's x, raised by 0.3, at the depth of line object 1.
		GameObject top = GameStageManager.Instance.GetRoomManager.GetLineObject( 1 );

		Vector3 pickPos = transform.position;
		pickPos.z = top.transform.position.z;

		pickPos.y += 0.3f;

		// Detached before firing so the shot no longer follows the gun. An empty slot (the effect
		// failed to spawn, or the stage end cleared it) fires nothing.
		if ( null != m_Effect[m_nCurrentAttackCount] )
		{
			m_Effect[m_nCurrentAttackCount].transform.parent = null;
			m_Effect[m_nCurrentAttackCount].Init( null, pickPos );
		}

		PlayShotAnimation();

		float delay = 0.0f;
		GetShotDelay( ref delay );

		m_nCurrentAttackCount++;

		// This chains the wave: with 3 bullets, shots go out at 0, delay and twice delay, and then
		// the chain stops. Invoke takes a method name, so InitShot exists as the target.
		if ( m_nCurrentAttackCount < Charactor.BulletCount )
		{
			Invoke( "InitShot", delay );
		}
	}

	public override void Destory()
	{
		for ( int i = 0; i < m_Effect.Length; i++ )
		{
			if ( m_Effect[i] != null )
			{
				m_Effect[i].Despawn();
				m_Effect[i] = null;
			}
		}
	}

	protected override void Update()
	{
		// Nothing runs, not even the base update, until _backGround is set.
		if ( ! _backGround )
			return;

		base.Update();

		if ( GameStageManager.Instance.IsStageEnd )
		{
			// At stage end every live shot is despawned and its slot emptied.
			for ( int i = 0; i < m_nBulletCnt; i++ )
			{
				if ( null != m_Effect[i] )
				{
					m_Effect[i].Despawn();
					m_Effect[i] = null;
				}
			}
		}

		if ( IsDie() )
			return;

		if ( IsSpecialMode() )
		{
			if ( null != GameStageManager.Instance.CurrentStage )
			{
				List<GameActor> iniPlayerActorList = GameStageManager.Instance.CurrentStage.actorMng.GetAllActors();
				for ( int i = 0; i < iniPlayerActorList.Count; i++ )
				{
					// Runs every frame. Skipping actors already in TEMPTATION means each one
					// switches only once, and stunned actors stay stunned.
					if ( iniPlayerActorList[i].IsSpawned()
						&& iniPlayerActorList[i].HP > 0
						&& iniPlayerActorList[i].GetCurrentState() != eState.TEMPTATION
						&& iniPlayerActorList[i].GetCurrentState() != eState.STUN )
					{
						iniPlayerActorList[i].ChangeState( eState.TEMPTATION, 0 );
					}
				}

				var obj = GameStageManager.Instance.CurrentStage.actorMng.Boss_Actors;
				foreach ( BossActor ba in obj )
				{
					// Bosses follow the same rule, but one still in SPAWN is left alone.
					if ( ba.GetCurrentState() != eState.SPAWN && ba.Boss_HP > 0.0f && ba.GetCurrentState() != eState.TEMPTATION  && ba.GetCurrentState() != eState.STUN   )
					{
						ba.ChangeState( eState.TEMPTATION, 0 );
					}
				}
			}
		}
	}


	protected override void TouchStart( Gesture gesture )
	{
		if ( IsPause )
		{
			return;
		}

		// New touches are refused while paused, at stage end, when two fingers are already
		// tracked, or when this finger is already tracked.
		if ( _dicTouchCheck.Count == 2 )
		{
			return;
		}

		if ( _dicTouchCheck.ContainsKey( gesture.fingerIndex ) )
		{
			return;
		}

		if ( GameStageManager.Instance.IsStageEnd )
		{
			return;
		}

		int fingerIndex = gesture.fingerIndex;

		bool gradeTouch = false;
		Vector3 touchPos = gesture.GetTouchToWorldPoint( _petStartposition.z, true );
		if ( null != gesture.pickObject  &&
			gesture.pickObject.layer == LayerMask.NameToLayer( "MoveCollider" ) )
		{
			// Only one finger may drag the hero: if another tracked finger is already dragging,
			// this touch is dropped entirely.
			foreach ( KeyValuePair<int, bool> iter in _dicTouchCheck )
			{
				if ( iter.Value )
				{
					return;
				}
			}

			_tmpWitchPos = touchPos.x - transform.position.x;
			gradeTouch = true;

			_ismove = false;
			SetMoveButton( false );
		}//if object

		if ( !gradeTouch )
		{
			Global.CurrentPlayerAttribute.CheckPickItem( gesture.pickObject );
		}//if !gradeTouch

		// Every accepted finger is recorded along with whether it is the drag finger.
		_dicTouchCheck.Add( fingerIndex, gradeTouch );
	}


	public void InitWeapon()
	{
		this.CreateWeapon();
	}

	public override void SetSpecialMode( bool b )
	{
		base.SetSpecialMode( b );
	}


	private void InitShot()
	{
		this.FireShot();
	}


	// The decoy that monsters in the temptation state walk to; null when there is none.
	public GameObject team = null;

	private void PlayShotAnimation()
	{
		SetAni( State.ATTACK );
		// Unity calls the method named "Stand" 0.5 seconds later.
		Invoke( "Stand", 0.5f );
	}

	// The shots of one wave are spread over the weapon's reload time.
	private void GetShotDelay( ref float delay )
	{
		delay = 0.0f;
		if ( null != _weapon )
			delay = _weapon.Reload_Time / 1000.0f / Mathf.Max( 1, BulletCount );
	}
}
