/*
 * Drives a pooled enemy actor: InitActor builds its speed, health, gauge and first state from the
 * NPC data, spawn row and stage, and Update runs UpdateActor every frame. UpdateActor advances the
 * state machine only while no stop, knockback or editor mode holds it, then expires the slow, stop
 * and shield timers that ApplySlow, ApplyStop and ApplyShield set as Time.time deadlines or
 * countdowns. The damage paths lower HP, whose setter redraws the pooled gauge, and either hand
 * the actor to the death state or play a hit animation that starts a short knockback. ReleaseActor
 * gives the gauge, timer effect and drop system back before the actor is reused.
 */
using UnityEngine;
using System;

public class GameActor : MonoBehaviour
{
	/// <summary>
	/// Set only through AssignOwner or SetOwner; nothing in this class reads it besides
	/// GetOwnerActor.
	/// </summary>
	protected GameActor _OwnerActor = null;

	public bool IsEditorMode = true;

	protected Animator _MyAnimator;
	
	/// <summary>
	/// Absolute Time.time at which the current slow ends, or 0 when none is running; UpdateActor
	/// restores the animator speed once it passes.
	/// </summary>
	protected float _KnockDuration = 0f;

	protected bool m_bHit = false;

	private int m_HP = 0;

	/// <summary>
	/// Each actor owns its own state machine; ApplyState, GetState and RevertState all go through
	/// it, and UpdateActor ticks it.
	/// </summary>
	protected FiniteStateMachine<GameActor> _MyStateMachine = new FiniteStateMachine<GameActor>();

	protected NPCData _Attribute;

	protected UISlider _MyGauge;

	public bool Gold_Effect = false;

	public Vector3 orgin_gauge_scale;

	protected GameObject _MyTimerText;

	/// <summary>
	/// Animator speed captured at init; slow, fast and the end of a slow all scale or restore
	/// relative to this value rather than to 1.
	/// </summary>
	protected float _OrgAnimSpeed = 1f;

	public float MoveSpeed
	{
		get { return _MoveSpeed; }
		set { _MoveSpeed = value; }
	}

	private float _MoveSpeed = 0f;

	protected bool IsEnd
	{
		get { return m_bEnd; }
		set { m_bEnd = value; }
	}

	private bool m_bEnd = false;

	public int Skill_Shot_Count = 0;

	public bool TransparentActor = false;

	/// <summary>
	/// Seconds the fade takes in either direction; with 2, alpha drops from 1 to 0.1 over about 1.8
	/// s.
	/// </summary>
	public float TransparentTime = 2f;

	/// <summary>
	/// Seconds the actor stays fully shown before UpdateTransparency starts fading it out.
	/// </summary>
	public float TransparentKeepEnableTime = 2f;

	/// <summary>
	/// Seconds the actor stays faded before it starts fading back in.
	/// </summary>
	public float TransparentKeepTime = 1f;

	/// <summary>
	/// Alpha threshold that switches the actor's parts between hittable and not: below it going out
	/// the colliders turn off, above it coming back they turn on.
	/// </summary>
	public float EnableAlpha = 0.5f;

	/// <summary>
	/// Seconds the state machine stays paused after a hit's short push-back ends; ApplyAni copies
	/// it into _KnockbackDuration.
	/// </summary>
	public float SkipTimeAfterHit = 0.5f;

	/// <summary>
	/// Time accumulated in the current fade phase; reset to 0 whenever a phase completes.
	/// </summary>
	private float m_Disappear_Duration = 0.0f;
	/// <summary>
	/// False while fading out (or waiting to), true while fading back in.
	/// </summary>
	private bool m_bDisappearToEnable = false;

	private DropSystem _DropSystem = null;

	public bool bStopAni = false;
	public bool bSkipFSM = false;

	public GameObject Move_Dummy;

	/// <summary>
	/// Every write, including HP = MaxHP at init, refreshes the gauge if one exists: fill is HP /
	/// MaxHP, so 150 of 600 shows 0.25.
	/// </summary>
	public int HP
	{
		get { return m_HP; }
		set {
			m_HP = value;
			if( null != _MyGauge )
			{
				_MyGauge.value = (float)m_HP / (float)MaxHP;

				// Restarting the tween from its beginning replays the gauge pulse on every change,
				// even when a previous pulse is still running.
				TweenScale ts = _MyGauge.GetComponent<TweenScale>();
				if( null != ts )
				{
					ts.ResetToBeginning();
					ts.Toggle();
				}

				// The drop mark pulses together with the gauge, but only when a gauge exists.
				if( null != _DropSystem )
					_DropSystem.PlayMarkTween();
			}
		}
	}

	/// <summary>
	/// Absolute Time.time at which a stop ends, or 0; while it is above 0 ResumeAnimator refuses to
	/// resume.
	/// </summary>
	protected float _StopDuration = 0f;
	/// <summary>
	/// Seconds left of the push-back that follows a hit; while above 0 UpdateHitMove moves the
	/// actor and the state machine is paused.
	/// </summary>
	private float _KnockbackDelay = 0f;
	/// <summary>
	/// Seconds left of the pause after the push-back; counted down only once _KnockbackDelay has
	/// run out.
	/// </summary>
	protected float _KnockbackDuration = 0f;

	/// <summary>
	/// State to return to after a stun or temptation, with the time that state had reached when it
	/// was left.
	/// </summary>
	private eState _PrevState = eState.NONE;
	private int _PrevStateTime = 0;

	/// <summary>
	/// Seconds of shield left; counted down in UpdateActor only while m_IsInvincible is set.
	/// </summary>
	protected float m_Copy_Duration = 0f;

	protected GameObject _CopyEffect = null;

	private GameActor_Move_Direction _Direction;

    public GameActor_Move_Direction Move_Direction
    {
        get { return _Direction; }
        set { _Direction = value; }
    }

	private bool bFastMode = false;
    public bool IsFast
    {
        get { return bFastMode; }
        set { bFastMode = value; }
    }

	private float _Hit_Ready_Time = 0;
    public float HitReadyTime
    {
        get { return _Hit_Ready_Time; }
        set { _Hit_Ready_Time = value; }
    }

	private bool _Visible = false;
    public bool IsVisible
    {
        get { return _Visible; }
        set { _Visible = value; }
    }

	private int _StandIndex = 0;
    public int StandIndex
    {
        get { return _StandIndex; }
        set { _StandIndex = value; }
    }

	private NPCSpawnData _spawn_data = null;
    public NPCSpawnData SpawnData
    {
        get { return _spawn_data; }
        set { _spawn_data = value; }
    }

	private float _LifeTimeSpan = 0.0f;
    public float LifeTimeSpan
    {
        get { return _LifeTimeSpan; }
        set { _LifeTimeSpan = value; }
    }

	private bool bShieldTimer = false;
    public bool IsShieldTimer
    {
        get { return bShieldTimer; }
        set { bShieldTimer = value; }
    }


	/// <summary>
	/// Freezes this animator and the Move_Dummy's one; _MyAnimator must already be set by InitActor
	/// or this throws.
	/// </summary>
	public virtual void PauseAnimator()
	{
		bStopAni = true;

		_MyAnimator.speed = 0f;
		
		if( null != Move_Dummy )
		{
			Animator anim = Move_Dummy.GetComponent<Animator>();
			if( null != anim )
				anim.speed = 0f;
		}
	}

	/// <summary>
	/// Refuses while a stop is pending, so Freeze(false) or PlayAnimation cannot cut an ApplyStop
	/// short; UpdateActor clears _StopDuration first and then calls this.
	/// </summary>
	public virtual void ResumeAnimator()
	{
		if( _StopDuration > 0f )
			return;

		bStopAni = false;
		
		_MyAnimator.speed = 1f;
		
		if( null != Move_Dummy )
		{
			Animator anim = Move_Dummy.GetComponent<Animator>();
			if( null != anim )
				anim.speed = 1f;
		}
	}

	/// <summary>
	/// Treats 0 as already expired, and InitActor resets the span to 0, so this is true until
	/// something sets a future Time.time deadline.
	/// </summary>
	public bool IsLifeTimeOver()
	{
		if( LifeTimeSpan == 0f )
			return true;

		if( LifeTimeSpan < Time.time )
			return true;

		return false;
	}

	/// <summary>
	/// Order matters: speed and health are built up before HP = MaxHP and the first state, and the
	/// gauge is created last because CreateGauge sizes it from MaxHP.
	/// </summary>
	public virtual void InitActor()
	{
		_MyAnimator = gameObject.GetComponent<Animator>();

		// Speed is rolled only for NPCs with AI info; otherwise MoveSpeed keeps whatever it held
		// before, and the bonuses below are added to that.
		if( _Attribute.AIInfo != null )
			MoveSpeed = UnityEngine.Random.Range( _Attribute.MoveSpeedMin, _Attribute.MoveSpeedMax );
		
		IsFast = false;
		IsEnd = false;

        IsEditorMode = false;
		bSkipFSM = false;

		transform.localScale = new Vector3( _Attribute.PrefabScale, _Attribute.PrefabScale, _Attribute.PrefabScale );

		// Adds the artifact bonus PlayerArtifact.GetValue returns for move speed given the rolled
		// speed, before the spawn row's own speed bonus.
		float fSpeedFactor = PlayerArtifact.GetValue( Type_Entity.None, Type_Artifact_SkillFactor.MoveSpeed, MoveSpeed );
		MoveSpeed += fSpeedFactor;

		// Health stacks three sources: 100 base, +20 from the spawn row and a special-stage total
		// of 5 give MaxHP 125.
		MaxHP = _Attribute.MaxHP;

		if( SpawnData != null )
		{
			MaxHP += SpawnData.HP_Add_Value;
			MoveSpeed += SpawnData.Speed_Add_Value;
		}

		if( null != GameStageManager.Instance.GetSpecialStageManager )
			MaxHP += GameStageManager.Instance.GetSpecialStageManager.GetTotalScore();

		HP = MaxHP;

		// With spawn data the actor enters SPAWN for the row's approach time; the value goes
		// through ApplyState, so IsFast would halve it, though IsFast was cleared just above.
		if( null != SpawnData )
			ApplyState( eState.SPAWN, SpawnData.Approach_Time );
		else
			ApplyState( eState.NONE, 0 );

		if( null != _MyAnimator )
			_OrgAnimSpeed = _MyAnimator.speed;


		// Without the main pool the remaining setup (stand pose, alpha reset, flag resets and the
		// gauge) is skipped, so those flags keep their previous values.
		if( null == GamePoolManager.Instance.MainPool )
			return;

		_MyAnimator.SetInteger("Stand", StandIndex );

		LifeTimeSpan = 0f;
		
		// Puts every skinned mesh back to full alpha so a fade left over from earlier does not
		// carry into the new life; reading material gives each renderer its own instance.
		if( TransparentActor )
		{
			SkinnedMeshRenderer[] meshs = gameObject.GetComponentsInChildren<SkinnedMeshRenderer>( );
			foreach( SkinnedMeshRenderer m in meshs )
			{
				m.material.hideFlags = HideFlags.DontSave;
				Color c = m.material.GetColor( "_Color" );

				if( c.a == 1f )
				continue;

				c.a = 1f;
				
				m.material.SetColor( "_Color", c );
			}
		}

		IsVisible = true;
		Skill_Shot_Count = 0;
		m_Copy_Duration = 0f;
		_CopyEffect = null;
		bStopAni = false;
		m_IsInvincible = false;
		_KnockbackDuration = 0f;

		// Must follow the MaxHP calculation, since the gauge width is derived from it.
		CreateGauge();
	}

	/// <summary>
	/// Spawns a gauge from the pool and hangs it on the "GaugePos" child; if that child is missing
	/// the position step throws after the gauge was already spawned.
	/// </summary>
	protected void CreateGauge()
	{
		// Create Gauge
		Transform trGauge = GamePoolManager.Instance.MainPool.Spawn( "MonsterGauge" );
		if( null != trGauge )
		{
			_MyGauge = trGauge.GetComponent<UISlider>( );

			GameObject hit_pos_obj = Global.FindChildObject( gameObject, "GaugePos" );

			// Width grows with health up to the prefab width: with MaxHP 300, rate 0.5 gives x/4 +
			// x/2 = 0.75x; at 450 or more the Min keeps it at x.
			float rate = (float)MaxHP / 600f;
			Vector3 scale = _MyGauge.transform.localScale;
			// Saved before shrinking so ReleaseActor can put the pooled gauge back at its original
			// size.
			orgin_gauge_scale = scale;
			scale.x = Mathf.Min( scale.x , (scale.x/4f) + scale.x*rate );

			_MyGauge.transform.localScale = scale;
			_MyGauge.transform.position = hit_pos_obj.transform.position;
			_MyGauge.transform.parent = hit_pos_obj.transform;
			_MyGauge.value = 1.0f;

			TweenScale ts = _MyGauge.GetComponent<TweenScale>();
			if( null != ts )
			{
				// The pulse tween runs from the sized scale to 1.5 times it; the HP setter replays
				// it on each change.
				ts.from = _MyGauge.transform.localScale;
				ts.to = _MyGauge.transform.localScale * 1.5f;
			}
		}
	}

	/// <summary>
	/// Clamps at MaxHP: HP 90 of 100 plus 30 becomes 100. Negative amounts pass straight through.
	/// </summary>
	public virtual void AddHP( int a )
	{
		HP = Mathf.Min( MaxHP, HP + a );
	}

	public int MaxHP
    {
        get { return _MaxHP; }
        set { _MaxHP = value; }
    }

	private int _MaxHP = 0;

	public virtual int GetActorKind()
	{
		return 0;
	}

	public virtual void SetSpawnUniqeIndex( int index )
	{
	}

	public virtual NPCData GetNPCData()
	{
		return _Attribute;
	}
	
	public virtual void SetAttribute( NPCData attribute )
	{
		_Attribute = attribute;
	}

	public virtual void PlayAttack()
	{
	}

	public virtual void PlayAction()
	{
	}
	
	public virtual void CreateHudText()
	{
	}

	public virtual void SetStateText( string txt )
	{
	}

	/// <summary>
	/// Hands pooled objects back in a state the pool can reuse: each is reparented to its manager
	/// before despawn so it no longer follows this actor.
	/// </summary>
	public virtual void ReleaseActor()
	{
		if( null != _MyTimerText )
		{
			_MyTimerText.transform.parent = GameParticleManager.Instance.gameObject.transform;
			GameParticleManager.Instance.Despawn( _MyTimerText );
			_MyTimerText = null;
		}

		if( null != _MyGauge && null != GamePoolManager.Instance.MainPool )
		{
			// Scale is restored because CreateGauge shrank it for this actor's health.
			_MyGauge.transform.parent = GamePoolManager.Instance.MainPool.transform;
			_MyGauge.transform.localScale = orgin_gauge_scale;
			GamePoolManager.Instance.MainPool.Despawn( _MyGauge.transform );
			_MyGauge = null;
		}

		if( null != _DropSystem )
		{
			_DropSystem.ReleaseMark();
			UnityEngine.Object.Destroy( _DropSystem );
			_DropSystem = null;
		}
    }
	
	public virtual void SetActionFlag( bool value )
	{
	}


	public virtual void UpdateAction()
	{
	}

	public virtual void Act()
	{
	}
	
	public virtual void SetAnimPosition( int _Line )
	{
	}
	
	public virtual Vector3 GetAnimPosition()
	{
		return new Vector3( 0f, 0f, 0f );
	}

	public virtual Vector3 GetTargetPosition()
	{
		return new Vector3( 0f, 0f, 0f );
	}
	
	public virtual void SetAppearPosition( Vector3 posX, Vector3 posY)
	{
	}
	
	public virtual void SetReferencePosition( Vector3 pos )
	{
	}
	
	public virtual Vector3 GetReferencePosition()
	{
		return new Vector3( 0f, 0f, 0f );
	}

	public Animator GetAnimator()
	{
		return _MyAnimator;
	}

	public void AssignOwner( GameActor owner )
	{
		_OwnerActor = owner;
	}

	public GameActor GetOwnerActor()
	{
		return _OwnerActor;
	}

	public virtual void AttackEvent()
	{
	}

	/// <summary>
	/// Any existing drop system is destroyed first, so an actor has at most one.
	/// </summary>
	public virtual void CreateDropSystem()
	{
		if( null != _DropSystem )
		{
			Destroy( _DropSystem );
			_DropSystem = null;
		}

		_DropSystem = gameObject.AddComponent<DropSystem>();
		_DropSystem.InitDrop( this );
	}

	/// <summary>
	/// Main hit path: ignored when already dead or shielded, otherwise shows the damage number,
	/// then either kills the actor or plays a hit reaction, and finally scores the hit and spawns
	/// the matching effect.
	/// </summary>
	public virtual void ApplyDamage( float Dmg, Vector3 dmgPos, bool bHead = false )
	{
		if( GetCurrentState() == eState.DIE )
			return;

		if( m_IsInvincible )
			return;

		// Damage is truncated, so 12.9 removes 12 HP; the setter redraws the gauge before the
		// death check.
		HP -= (int)Dmg;

		Vector3 ptTextPos = dmgPos;
		ptTextPos.z -= 1.5f;

		Transform trText = GamePoolManager.Instance.MainPool.Spawn( "ElementText", ptTextPos, Quaternion.identity );
		if( null != trText )
		{
			ElementText et = trText.GetComponent<ElementText>( );
			if( null != et )
				et.Init( (int)Dmg, bHead );
		}

		if( HP <= 0 )
		{
			// The kill is reported to the player before the DIE state starts.
			Global.GetPlayerActor().OnKill( this );

			if( IsInvoking( "EndHit" ) )
				CancelInvoke( "EndHit" );
			
			ApplyVisible( true );
			HandleDeath();
			ApplyState( eState.DIE, 0 );
			GameSoundManager.Instance.PlaySFX( _Attribute.DeathSound, false );
		}
		else
		{
			// A surviving actor gets the hit animation and a one-second slow (1000 ms) without the
			// slow effect.
			if( _MyAnimator != null )
				ApplyAni( eMecanimState.Hit );

			ApplySlow( 1000, false );
			GameSoundManager.Instance.PlaySFX( _Attribute.HitSound, false );
		}

		MoveCamera mc = Camera.main.GetComponent<MoveCamera>( );
		if( null != mc )
		{
			mc.DoShake();
		}

		Vector3 ptParticlePos = dmgPos;
		ptParticlePos.z--;

		bool bQuickShot = false;
		bool bRiskShot = false;
		// Hits during ATTACK or MOVE can earn a bonus: within one second of HitReadyTime it is a
		// quick shot, otherwise it is a risk shot when the looked-up state is a moving attack.
		if( GetCurrentState() == eState.ATTACK || GetCurrentState() == eState.MOVE )
		{
			FSMState<GameActor> attackState = GetState( eState.NONE );
			// HitReadyTime is compared in Time.time seconds, so a HitReadyTime of 10 and a hit at
			// 10.6 counts as quick.
			if( Time.time - HitReadyTime < 1f )
				bQuickShot = true;
			else if( attackState.bMoveAttack )
				bRiskShot = true;
		}
		Global.CurrentGameResult.ScoreNPCAdd( _Attribute.ID, bQuickShot, bRiskShot, bHead );

		Quaternion effectRot = Quaternion.identity;
		effectRot.eulerAngles = new Vector3( -90, 0, 0 );

		if( bRiskShot )
        {
			GameParticleManager.Instance.Spawn( "AllGhost_RiskShot", ptParticlePos, effectRot );
        }
		else if( bQuickShot )
        {
			GameParticleManager.Instance.Spawn( "AllGhost_QuickShot", ptParticlePos, effectRot );
        }
		else if( bHead )
		{
			// Random.Range with ints excludes 100, so values 0 to 39 give the head-shot sound 40
			// times in 100; the Kael and Zaha classes force 0 and always hear it.
			int nRandSoundHead = UnityEngine.Random.Range( 0, 100 );
			if( Global.GetPlayerActor().Charactor.Class == (int)Type_Class.Kael
				|| Global.GetPlayerActor().Charactor.Class == (int)Type_Class.Zaha )
				nRandSoundHead = 0;

			if( nRandSoundHead < 40 )
				GameSoundManager.Instance.PlaySFX( "AllGhost_Headshot", false );
				
			GameParticleManager.Instance.Spawn( "AllGhost_Headshot", ptParticlePos, effectRot );
		}
	}

	public void ApplyBombDamage( float Dmg, Vector3 dmgPos, bool bHead = false )
	{
		if( GetCurrentState() == eState.DIE )
			return;
		
		if( m_IsInvincible )
			return;

		HP -= (int)Dmg;

		Vector3 ptTextPos = dmgPos;
		ptTextPos.z -= 1.5f;

		Transform trText = GamePoolManager.Instance.MainPool.Spawn( "ElementText", ptTextPos, Quaternion.identity );
		if( null != trText )
		{
			ElementText et = trText.GetComponent<ElementText>( );
			if( null != et )
				et.Init( (int)Dmg, bHead );
		}

		if( _MyAnimator != null )
			ApplyAni( eMecanimState.Hit );

		ApplyDamage( Dmg, dmgPos, bHead );

		if( HP <= 0 )
		{
			GameClearManager.Instance.OnMonsterKill( this );

			ApplyState( eState.DIE, 0 );
			HandleDeath();
			GameSoundManager.Instance.PlaySFX( _Attribute.DeathSound, false  );
		}
	}

	/// <summary>
	/// Lowers HP without the hit animation, slow, camera shake, scoring or hit effect; a kill is
	/// reported to GameClearManager rather than to the player.
	/// </summary>
	public void ApplyNonHitDamage( float Dmg, Vector3 dmgPos, bool bHead = false )
	{
		if( GetCurrentState() == eState.DIE )
			return;
		
		if( m_IsInvincible )
			return;

		HP -= (int)Dmg;

		Vector3 ptTextPos = dmgPos;
		ptTextPos.z -= 1.5f;

		Transform trText = GamePoolManager.Instance.MainPool.Spawn( "ElementText", ptTextPos, Quaternion.identity );
		if( null != trText )
		{
			ElementText et = trText.GetComponent<ElementText>( );
			if( null != et )
				et.Init( (int)Dmg, bHead );
		}

		if( HP <= 0 )
		{
			GameClearManager.Instance.OnMonsterKill( this );

			ApplyState( eState.DIE, 0 );
			HandleDeath();
			GameSoundManager.Instance.PlaySFX( _Attribute.DeathSound, false );
		}
		else
		{
			GameSoundManager.Instance.PlaySFX( _Attribute.HitSound, false );
		}
	}

    public int UniqueIndex
    {
        get { return _UniqueIndex; }
        set { _UniqueIndex = value; }
    }

	private int _UniqueIndex = 0;
	
	public virtual bool GetEnd()
	{
		return IsEnd;
	}
	
	public virtual void SetEndFlag( bool b )
	{
		IsEnd = b;
	}

    public virtual bool GetHit()
    {
        return m_bHit;
    }

    public virtual void SetHitFlag( bool b )
    {
        m_bHit = b;
    }

    /// <summary>
    /// Runs every frame from Update; the state machine is held while the actor is in editor mode,
    /// stopped, being pushed back or told to skip.
    /// </summary>
    protected virtual void UpdateActor()
    {
		if( IsEditorMode == false
			&& bStopAni == false
			&& _KnockbackDelay <= 0f
			&& _KnockbackDuration <= 0f
			&& bSkipFSM == false )
		{
			_MyStateMachine.Update();
		}

		CheckVisible();
		// Runs even while the state machine is held, so the push-back and its pause count down and
		// eventually release it.
		UpdateHitMove();
		
		// The slow ends at its deadline; speed is only restored when no stop is active, since a
		// stop keeps the animator at 0.
		if( _KnockDuration != 0f && _KnockDuration <= Time.time )
		{
			if( bStopAni == false )
				_MyAnimator.speed = _OrgAnimSpeed;
			
			_KnockDuration = 0f;

			if( null != _MyTimerText )
			{
				_MyTimerText.transform.parent = GameParticleManager.Instance.gameObject.transform;
				GameParticleManager.Instance.Despawn( _MyTimerText );
				_MyTimerText = null;
			}
		}

		if( _StopDuration != 0f && _StopDuration <= Time.time )
		{
			// Cleared before ResumeAnimator because ResumeAnimator returns early while
			// _StopDuration is above 0.
			_StopDuration = 0f;
			
			ResumeAnimator();
		}

		if( TransparentActor )
			UpdateTransparency();

		// The shield lasts m_Copy_Duration seconds counted by deltaTime; its effect is despawned
		// when it runs out.
		if( m_IsInvincible )
		{
			m_Copy_Duration -= Time.deltaTime;
			if( m_Copy_Duration <= 0f )
			{
				m_IsInvincible = false;

				if( null != _CopyEffect )
				{
					GameParticleManager.Instance.Despawn( _CopyEffect );
					_CopyEffect = null;
				}
			}
		}
	}

	/// <summary>
	/// Fades the actor out and back in forever while alive, switching its parts' colliders with the
	/// fade; a dead actor is forced opaque instead.
	/// </summary>
	protected void UpdateTransparency()
	{
		SkinnedMeshRenderer[] meshs = gameObject.GetComponentsInChildren<SkinnedMeshRenderer>( );
		if( HP <= 0 )
		{
			foreach( SkinnedMeshRenderer m in meshs )
			{
				m.material.hideFlags = HideFlags.DontSave;
				Color c = m.material.GetColor( "_Color" );
				if( c.a == 1f )
					continue;

				c.a = 1f;
				
				m.material.SetColor( "_Color", c );
			}

			return;
		}

		// Each phase waits its keep time first, leaving the last alpha on the materials while it
		// waits.
		m_Disappear_Duration += Time.smoothDeltaTime;
		
		float cycle = 1f;
		float alpha = 0.1f;
		if( false == m_bDisappearToEnable )
		{
			if( m_Disappear_Duration < TransparentKeepEnableTime )
				return;
			
			// With keep 2 and fade time 2, at 3.2 s cycle is 0.6 and alpha 0.4, below the default
			// 0.5, so parts stop taking hits; from 3.8 s alpha sits at 0.1 and the phase flips.
			cycle = ( m_Disappear_Duration - TransparentKeepEnableTime ) / TransparentTime;
			alpha = Mathf.Max( 0.1f, 1f - cycle );
			
			if( alpha == 0.1f )
			{
				m_bDisappearToEnable = true;
				m_Disappear_Duration = 0f;
			}
            else if( alpha < EnableAlpha )
            {
                // Parts lose their colliders on every frame the alpha stays below the threshold,
                // not just once.
                IsVisible = false;

                // Hide Part
                ActorPart[] parts = gameObject.GetComponentsInChildren<ActorPart>( );

                foreach( ActorPart ap in parts )
                {
                    ap.ApplyColliderEnable( false );
                }
            }
		}
		else
		{
			if( m_Disappear_Duration < TransparentKeepTime )
				return;

			// The fade-in starts from alpha 0: at 1.5 s with keep 1 and fade time 2, alpha is
			// 0.25; it reaches 1 after 3 s and the cycle starts over.
			cycle = ( m_Disappear_Duration - TransparentKeepTime ) / TransparentTime;
			alpha = Mathf.Min( 1f, cycle );
			
			if( alpha == 1f )
			{
				m_bDisappearToEnable = false;
				m_Disappear_Duration = 0f;
			}
            else if( alpha > EnableAlpha )
            {
                IsVisible = true;

                // Show Part
                ActorPart[] parts = gameObject.GetComponentsInChildren<ActorPart>( );

                foreach( ActorPart ap in parts )
                {
                    ap.ApplyColliderEnable( true );
                }
            }
		}

		// Reached only while a fade is in progress or on the frame a phase completes; the waits
		// above return first.
		foreach( SkinnedMeshRenderer m in meshs )
		{
			m.material.hideFlags = HideFlags.DontSave;
			Color c = m.material.GetColor( "_Color" );
			c.a = alpha;
			
			m.material.SetColor( "_Color", c );
		}
	}

	/// <summary>
	/// Hides or shows the body, its hit colliders, loose particles, the gauge and the "BoardSprite"
	/// child together.
	/// </summary>
	public virtual void ApplyMeshRenderEnable( bool render )
	{
		Transform [] childs = transform.gameObject.GetComponentsInChildren<Transform>( );
		foreach( Transform t in childs )
		{
			SkinnedMeshRenderer render_comp = t.GetComponent<SkinnedMeshRenderer>( );
			if( render_comp != null )
				render_comp.enabled = render;
			
			ActorPart actorPart = t.gameObject.GetComponent<ActorPart>( );
			if( actorPart != null )
				actorPart.ApplyColliderEnable( render );
		}
		
		ParticleSystem[] partcles = gameObject.GetComponentsInChildren<ParticleSystem>( );
		foreach( ParticleSystem p in partcles )
		{
			EffectBase e = p.gameObject.GetComponent<EffectBase>( );

			if( null != e )
			{
				// Particles carrying EffectBase are detached when hiding instead of being switched
				// off, and nothing here reattaches them.
				if( false == render )
					e.transform.parent = null;
			}
			else if( null != p )
				p.renderer.enabled = render;
		}
		
		if( null != _MyGauge )
			_MyGauge.gameObject.SetActive( render );
		
		GameObject board = Global.FindChildObject(gameObject, "BoardSprite");
		if( null != board )
			board.SetActive( render );
	}

	public void ApplyGaugeEnable( bool b )
	{
		if( null != _MyGauge && _MyGauge.gameObject.activeSelf != b )
			_MyGauge.gameObject.SetActive( b );
	}

	/// <summary>
	/// True if any active skinned mesh renderer under the actor is enabled; inactive children are
	/// not searched.
	/// </summary>
	public bool IsMeshVisible()
	{
		SkinnedMeshRenderer[] childs = transform.gameObject.GetComponentsInChildren<SkinnedMeshRenderer>( );
		foreach( SkinnedMeshRenderer t in childs )
		{
			if( null != t && t.enabled )
				return true;
		}

		return false;
	}


	/// <summary>
	/// Switches the state machine; arg is a time for the new state, halved in fast mode (1000
	/// becomes 500) before the same-state check.
	/// </summary>
	public virtual void ApplyState( eState state, int arg = 0 )
	{
		if( IsFast )
			arg = (int)( (float)arg * 0.5f );

		// Asking for the current state again does nothing, so its timer is not restarted.
		if( state == GetCurrentState() )
			return;
        
		// On entering ATTACK the actor turns by the yaw of the camera-to-actor direction, composed
		// with its current rotation; pitch and roll are dropped.
		if( state == eState.ATTACK )
		{
			Vector3 dir = transform.position - Camera.main.transform.position;
			dir.Normalize( );
			Vector3 euler = Quaternion.LookRotation( dir ).eulerAngles;
			euler.x = 0f;
			euler.z = 0f;
			transform.rotation *= Quaternion.Euler( euler );
		}

		// Stun and temptation are not recorded as previous states, so RestorePrevState after a
		// stun returns to what ran before it, with the time it had reached.
		if( GetCurrentState() != eState.TEMPTATION && GetCurrentState() != eState.STUN )
		{
			FSMState<GameActor> state_cur = GetState( GetCurrentState() );
			if( null != state_cur )
			{
				_PrevStateTime = state_cur.GetStateTime( );
			}

			_PrevState = GetCurrentState( );
		}
		_MyStateMachine.ChangeState( state, arg );
	}

	/// <summary>
	/// Falls back to the state machine's own previous state when nothing was recorded.
	/// </summary>
	public void RestorePrevState()
	{
		if( _PrevState != eState.NONE )
		{
			ApplyState( _PrevState, _PrevStateTime );
		}
		else
		{
			RevertState( );
		}
	}

	public eState GetCurrentState()
	{
		return _MyStateMachine.GetState( );
	}

	/// <summary>
	/// Passing nothing or 0 looks up the current state.
	/// </summary>
	public FSMState<GameActor> GetState( eState state = eState.NONE )
	{
		if( state == 0 )
			state = GetCurrentState( );

		return _MyStateMachine.GetState( state );
	}

	public void RevertState()
	{
		_MyStateMachine.RevertToPreviousState();
    }

	public void UnregisterState()
	{
		_MyStateMachine.Unregister();
    }

	/// <summary>
	/// A stopped actor is released at speed 1 so its death plays; an active slow is not cleared
	/// here.
	/// </summary>
	public virtual void HandleDeath()
	{
		if( bStopAni )
		{
			bStopAni = false;
			
			if( null != _MyAnimator )
				_MyAnimator.speed = 1f;

			_StopDuration = 0f;
		}
	}

	public virtual void HandleDrop()
	{
		if( null == _DropSystem )
			return;
		
		_DropSystem.DoDrop();
	}

	private void AwakeActor( )
	{
		RefreshShaders( this.gameObject );
	}

	/// <summary>
	/// Replaces each shared material's shader with the one Shader.Find returns for the same name;
	/// shared materials are changed for every user of them.
	/// </summary>
	private void RefreshShaders( GameObject go )
	{
		Renderer [] rs = go.GetComponentsInChildren<Renderer>( true );
		for( int i = 0; i < rs.Length; ++i )
		{
			Material m = rs[i].sharedMaterial;
			if( m != null && m.shader != null )
			{
				string strShaderName = m.shader.name;
				Shader newShader = Shader.Find( strShaderName );
				if( newShader != null )
					rs[i].sharedMaterial.shader = newShader;
			}
		}
	}

	/// <summary>
	/// Sets the animator's "State" integer; a hit is ignored during attack, moving attack and
	/// attack ready, and any pending EndHit is cancelled first, even when the hit is ignored.
	/// </summary>
	public void ApplyAni( eMecanimState state )
	{
		if( null == _MyAnimator )
			return;

		if( IsInvoking( "EndHit" ) )
			CancelInvoke( "EndHit" );
		
		if( state == eMecanimState.Hit )
		{
			eMecanimState eastat = (eMecanimState)_MyAnimator.GetInteger( "State" );
			
			if( eastat == eMecanimState.Attack )
				return;
			
			if( eastat == eMecanimState.MoveAttack )
				return;
			
			if( eastat == eMecanimState.Attack_Ready )
				return;


			// Repeated hits alternate the "Hit" integer between its two values so the hit clip
			// changes each time.
			if( eastat == eMecanimState.Hit )
			{
				int nHitAnim = _MyAnimator.GetInteger( "Hit" );
				if( nHitAnim == 6 )
					_MyAnimator.SetInteger( "Hit", 3 );
				else
					_MyAnimator.SetInteger( "Hit", 6 );
			}
			else
			{
				_MyAnimator.SetInteger( "Hit", 6 );
			}
			
			// A stunned actor only cross-fades to the hit clip; State is not changed, no push-back
			// starts and EndHit is not scheduled.
			if( eastat == eMecanimState.Stun )
            {
				_MyAnimator.CrossFade( "Hit6", 0.2f );
				return;
            }

			// A moving attack is not interrupted by push-back; otherwise the actor is pushed for
			// 0.1 s and then held for SkipTimeAfterHit.
			bool use_hit_shot_skip = true;
			if( GetCurrentState() == eState.ATTACK )
			{
				FSMState<GameActor> state_attack = GetState( eState.ATTACK );
				if( null != state_attack && state_attack.bMoveAttack )
				{
					use_hit_shot_skip = false;
				}
			}

			
			if( use_hit_shot_skip )
			{
				_KnockbackDelay = 0.1f;
				_KnockbackDuration = SkipTimeAfterHit;
			}
		}
		
		// EndHit returns the animator to Stand after 0.7 s; a later hit cancels and reschedules
		// it.
		if( state == eMecanimState.Hit )
			Invoke( "EndHit", 0.7f );
		
		int int_state = (int)state;
		_MyAnimator.SetInteger("State", int_state );
	}

	protected virtual void HandleEndHit()
	{
		ApplyAni( eMecanimState.Stand );
	}

	private void UpdateHitMove()
	{
		if( _KnockbackDelay > 0f )
		{
			// Pushes along +z at 24 units per second: at 60 frames per second about 0.4 a frame,
			// roughly 2.4 over the 0.1 s delay.
			Vector3 vel = ( 24 * Time.smoothDeltaTime ) * new Vector3( 0, 0, 1 );
			Vector3 ptOrg = transform.position + vel;

			// The push stops 3 units short of room 1's z position.
			float fClampZ = GameStageManager.Instance.GetRoomManager.GetRoomInfo(1).transform.position.z - 3;
			if( ptOrg.z > fClampZ )
				ptOrg.z = fClampZ;

			transform.position = ptOrg;
			_KnockbackDelay -= Time.deltaTime;
		}
		else
		{
			UpdateHitSkip();
		}
	}
	
	private void UpdateHitSkip()
	{
		_KnockbackDuration -= Time.deltaTime;
	}

	public virtual void HandleGameOver()
	{
		ApplyState( eState.DISAPPEAR, 0 );
	}
	
	/// <summary>
	/// Dead actors are not stunned; a pending EndHit is cancelled so it cannot reset the stun pose.
	/// </summary>
	public virtual void HandleStun( int stun_time )
	{
		if( HP <= 0 )
			return;

		if( IsInvoking( "EndHit" ) )
			CancelInvoke( "EndHit" );
		
		ApplyState( eState.STUN, stun_time );
	}

	public bool IsSlowed()
	{
		if( _KnockDuration > Time.time )
			return true;
		
		return false;
	}

	/// <summary>
	/// Creates at most one slow effect, at the "Hit3" child or 0.7 above the actor, and parents it
	/// so it moves with the actor.
	/// </summary>
	public void ShowSlowEffect()
	{
		if( !IsMeshVisible() )
			return;
		
		GameObject targetPart = Global.FindChildObject(gameObject, "Hit3");
		if( null == _MyTimerText )
		{
			Vector3 pos = transform.position;
			pos.y += 0.7f;
			
			if( null != targetPart )
				pos = targetPart.transform.position;
			
			Quaternion effectRot = Quaternion.identity;
			effectRot.eulerAngles = new Vector3( -20, 0, 0 );
			_MyTimerText = GameParticleManager.Instance.Spawn( "AllGhost_Slow", pos, effectRot );
			
			if( null != _MyTimerText )
			{
				if( null != targetPart )
					_MyTimerText.transform.parent = targetPart.transform;
				else
					_MyTimerText.transform.parent = transform;
			}
		}
	}
	
	/// <summary>
	/// time is in milliseconds; a shorter slow never replaces a longer one: after a 1000 ms slow at
	/// 10 s ends at 11, a 500 ms slow at 10.2 (ending 10.7) is ignored.
	/// </summary>
	public virtual void ApplySlow( int time, bool is_effect = true )
	{
		if( bStopAni )
			return;
		
		float duration = (float)time / 1000f;
		float knock = Time.time + duration;
		if( _KnockDuration > knock )
			return;
		
		// Halves the speed captured at init; UpdateActor restores it when the deadline passes.
		_MyAnimator.speed = _OrgAnimSpeed/2;
		
		_KnockDuration = Time.time + time / 1000f;

		// A slow during SPAWN or KNOCK also lengthens that state by half its spawn-row time, for
		// example 400 ms more for an approach time of 800.
		eState state = GetCurrentState();
		int add_time = 0;
		if( state == eState.SPAWN )
		{
			if( null != SpawnData )
				add_time = SpawnData.Approach_Time / 2;
		}
		else if( state == eState.KNOCK )
		{
			if( null != SpawnData )
				add_time = SpawnData.Knock_Time / 2;
		}

		if( is_effect )
			ShowSlowEffect();

		if( add_time != 0 )
		{
			FSMState<GameActor> actor_state = GetState(GetCurrentState());
			
			if( actor_state != null )
				actor_state.SetNextStateTimePlus( add_time );
		}
	}
	
	/// <summary>
	/// Speeds the animator to 1.3 times its original speed and makes ApplyState halve later state
	/// times until IsFast is cleared.
	/// </summary>
	public virtual void ApplyFast()
	{
		IsFast = true;
		
		_MyAnimator.speed = _OrgAnimSpeed * 1.3f;
	}

	/// <summary>
	/// time is in milliseconds; like slows, a stop ending later than this one is kept, and
	/// UpdateActor resumes the animator at the deadline.
	/// </summary>
	public virtual void ApplyStop( int time )
	{
		float duration = (float)time / 1000f;
		float knock = Time.time + duration;
		if( _StopDuration > knock )
			return;

		PauseAnimator();

		_StopDuration = Time.time + duration;
	}
	
	
	//Anim Events
	protected virtual void PlaySoundEvent( AnimEvents e )
	{
		if( e.ValueType != AnimEvents.MethodValueType.STRING )
			return;
		
		GameSoundManager.Instance.PlaySFX( e.MethodValue, false );
	}
	
	protected virtual void PlayEffectEvent( AnimEvents e )
	{
		if( e.ValueType != AnimEvents.MethodValueType.STRING )
			return;
		
		Vector3 pos = transform.position;
		if( null != e.AttachedObject )
			pos = e.AttachedObject.transform.position;
		
		GameParticleManager.Instance.Spawn( e.MethodValue, pos );
	}
	
	/// <summary>
	/// Both shot handlers pass the current state's object to OnShotEvent; the flag is true for a
	/// kept shot.
	/// </summary>
	protected virtual void HandleShotEvent( AnimEvents e )
	{
		FSMState<GameActor> st = GetState(GetCurrentState() );
		st.OnShotEvent( this, false );
	}
	
	protected virtual void HandleKeepShotEvent( AnimEvents e )
	{
		FSMState<GameActor> st = GetState(GetCurrentState() );
		st.OnShotEvent( this, true );
	}

    private bool _IsInvincible = false;
    protected bool m_IsInvincible
    {
        get { return _IsInvincible; }
        set { _IsInvincible = value; }
    }

	/// <summary>
	/// time is in seconds; damage paths return early while invincible, until UpdateActor counts the
	/// shield down.
	/// </summary>
	public void ApplyShield( float time, string effect_name  )
	{
		m_IsInvincible = true;

		m_Copy_Duration = time;

		Vector3 pos = transform.position;
		pos.z -= 0.5f;
		
		_CopyEffect = GameParticleManager.Instance.Spawn( effect_name, pos );
		if( null != _CopyEffect )
			_CopyEffect.transform.parent = transform;
	}
	
	// Visible Check
    private bool _Object_Visible = false;
    private bool _VisibleSet
    {
        get { return _Object_Visible; }
        set { _Object_Visible = value; }
    }

	/// <summary>
	/// An actor with no enabled mesh is reported visible, so hidden actors are not reported as off
	/// screen.
	/// </summary>
	private void CheckVisible()
	{
		if( false == IsMeshVisible() )
		{
			ApplyVisible( true );
			return;
		}
		
		bool visible = true;
		
		Vector3 v = Camera.main.transform.InverseTransformPoint( transform.position );
		Vector3 v1 = Camera.main.WorldToScreenPoint( transform.position );
		
		// On screen means strictly inside the screen rectangle and in front of the camera, which
		// is the positive z of the camera's local space.
		if( v1.x > 0 && v1.x < Screen.width && v1.y > 0 && v1.y < Screen.height && v.z > 0  )
			visible = true;
		else
			visible = false;
		
		ApplyVisible( visible );
	}
	
	public void ApplyVisible( bool b )
	{
		_VisibleSet = b;
		
		SceneGame scene_game = Global.FindGameScene();
		if( null == scene_game )
			return;
		
		if( b )
		{
			scene_game.VisibleActor( gameObject );
		}
		else
		{
			// Off-screen actors are reported with the side they left on, judged by x against the
			// camera.
			bool left = false;
			if( transform.position.x < Camera.main.transform.position.x )
				left = true;

			scene_game.InvisibleActor( gameObject, left );
		}
	}

	public virtual void StopAnimation()
	{
		PauseAnimator();
	}

	public virtual void PlayAnimation()
	{
		ResumeAnimator();
	}

	public virtual void Init()
	{
		InitActor();
	}

	protected void InitGauge()
	{
		CreateGauge();
	}

	public virtual void SetHP_Plus( int a )
	{
		AddHP( a );
	}

	public virtual NPCData GetAttributeNpc()
	{
		return GetNPCData( );
	}

	public virtual void SetAttributeNpc(NPCData attribute)
	{
		SetAttribute( attribute );
	}

	public virtual void DestroyActor()
	{
		ReleaseActor();
	}

	public Animator GetAnim()
	{
		return GetAnimator( );
	}

	public void SetOwner( GameActor owner )
	{
		AssignOwner( owner );
	}

	public GameActor GetOwner()
	{
		return GetOwnerActor();
	}

	public virtual void OnDropSystem()
	{
		CreateDropSystem( );
	}

	public virtual void OnDamage( float Dmg , Vector3 dmgPos , bool bHead = false )
	{
		ApplyDamage( Dmg , dmgPos , bHead );
	}
	
	public void OnBombDamage( float Dmg, Vector3 dmgPos, bool bHead = false )
	{
		ApplyBombDamage( Dmg, dmgPos, bHead );
	}

	public void OnNonHitDamage( float Dmg, Vector3 dmgPos, bool bHead = false )
	{
		ApplyNonHitDamage( Dmg, dmgPos, bHead );
	}

	public virtual void SetEnd( bool b )
	{
		SetEndFlag( b );
	}
	
	public virtual void SetHit( bool b )
	{
		SetHitFlag( b );
	}

	/// <summary>
	/// Unity calls this every frame; subclasses overriding it must call UpdateActor themselves.
	/// </summary>
	protected virtual void Update()
	{
		UpdateActor();
	}

	protected void UpdateTransparent()
	{
		UpdateTransparency();
	}

	public virtual void SetMeshRenderEnable( bool render )
	{
		ApplyMeshRenderEnable( render );
	}

	public void SetGaugeEnable( bool b )
	{
		ApplyGaugeEnable( b );
	}

	public virtual void ChangeState( eState state, int arg = 0 )
	{
		ApplyState( state, arg );
	}

	public void RevertPreState()
	{
		RestorePrevState( );
	}

	public void RevertToPreviousState( )
	{
		RevertState();
    }

	public void Unregister()
	{
		UnregisterState( );
    }

	public virtual void OnDeath()
	{
		HandleDeath( );
	}
	
	public virtual void OnDrop()
	{
		HandleDrop( );
	}

	private void Awake()
	{
		AwakeActor();
	}

	private void Refresh_Shader( GameObject go )
	{
		RefreshShaders( go );
	}
	
	public void ChangeAni( eMecanimState state )
	{
		ApplyAni( state );
	}

	/// <summary>
	/// Invoked by name through Invoke("EndHit"); renaming it breaks the scheduled return to Stand.
	/// </summary>
	protected virtual void EndHit()
	{
		HandleEndHit();
	}

	private void HitMove()
	{
		UpdateHitMove();
	}

	private void HitSkipState()
	{
		UpdateHitSkip();
	}

	public virtual void GameOver()
	{
		HandleGameOver();
	}

	public virtual void OnStun( int stun_time )
	{
		HandleStun( stun_time );
	}

	public void OnSlowEffect()
	{
		ShowSlowEffect();
	}

	public virtual void OnSlow( int time, bool is_effect = true )
	{
		ApplySlow( time, is_effect );
	}

	public virtual void OnFast()
	{
		ApplyFast();
	}

	public virtual void OnStop( int time )
	{
		ApplyStop( time );
	}

	protected virtual void OnSound( AnimEvents e )
	{
		PlaySoundEvent( e );
	}

	protected virtual void OnEffect( AnimEvents e )
	{
		PlayEffectEvent( e );
	}

	protected virtual void OnShot( AnimEvents e )
	{
		HandleShotEvent( e );
	}

	protected virtual void OnKeepShot( AnimEvents e )
	{
		HandleKeepShotEvent( e );
	}

	public void SetShield( float time, string effect_name )
	{
		ApplyShield( time, effect_name );
	}

	private void UpdateVisible()
	{
		CheckVisible();
	}

	public void OnVisible( bool b )
	{
		ApplyVisible( b );
	}

	// States are registered by each kind of actor; the base actor has none.
	public virtual void InitializeFSM()
	{
	}

	// Door actors open, close and knock; other actors ignore these.
	public virtual void OnOpenDoor( bool auto_close )
	{
	}

	public virtual void OnCloseDoor()
	{
	}

	public virtual void OnKnock()
	{
	}

	/// <summary>
	/// An actor in DIE counts as dead even if its HP is still above 0.
	/// </summary>
	public bool IsAlive()
	{
		return HP > 0 && GetCurrentState() != eState.DIE;
	}

	public bool IsDead()
	{
		return !IsAlive();
	}

	// Door group the actor was spawned for; 0 when it belongs to none.
	public int DoorID
	{
		get { return _DoorID; }
		set { _DoorID = value; }
	}

	private int _DoorID = 0;
	// Extra damage from a crowd-control effect on the actor, added to its attacks; null when none.
	public class CrowdControlInfo
	{
		public float BonusDamage;
	}
	public CrowdControlInfo CCInfo = null;

	// Attack bonus from a buff on the actor; null when none.
	public class BuffStatus
	{
		public float AddAtk;
	}
	public BuffStatus BuffStatusInfo = null;

	// Attack bonus of the range the actor attacks from; null when none.
	public class AttackRangeData
	{
		public float atk;
	}
	public AttackRangeData attack_range_data = null;

	// Elite bonus of the actor; null for a normal monster.
	public class BattleElite
	{
		public float m_Monster_Dmg;
	}
	public BattleElite m_DBC_Battle_Elite = null;

	// Artifact carried by the actor: out speed of its moving attack and how long it stays knocked.
	public class ActorArtifact
	{
		public float A_S_OutSpeed;
		public int saveTime;
	}
	public ActorArtifact mArtifact = null;

	// Extra size added to the collision size when a lunging monster pushes the player.
	public class MonsterInfo
	{
		public float deltasize;
	}
	public MonsterInfo MonsterInfoData = null;

	// eState is above zero while the actor is alive; TitleType 0 marks a structure that groggies.
	public class ActorTitle
	{
		private GameActor _Owner;
		public ActorTitle( GameActor owner ) { _Owner = owner; }
		public int eState { get { return _Owner.HP; } }
		public byte TitleType = 0;
	}
	private ActorTitle _Title = null;
	public ActorTitle myCT
	{
		get
		{
			if( null == _Title )
				_Title = new ActorTitle( this );
			return _Title;
		}
	}

	public bool IsRescue = false;
	public bool Targeting_Active = true;
	public bool IsTransparentAttack = true;
	public bool isAttackEnabled = true;
	public bool bCanAttacked = true;
	public bool _bCanAttackMode = true;
	public int PositionType = 0;
	public int StatusUniqueID = 0;
	public int UnivalID = 0;
	public int UnitGroupRelationID = 0;
	public int m_Group_ID = 0;
	public int mCounterKey = 0;
	public float mLifeTime = 0f;
	public float SelectedTime = 0f;
	public float StartTime = 0f;
	// Time after which the monster may act again.
	public float NextActionTime = 0f;

	public UISlider m_HPBarCtrl
	{
		get { return _MyGauge; }
		set { _MyGauge = value; }
	}

	// Whether the actor is out of its spawn and appearance and can be aimed at.
	public bool m_bAppear
	{
		get
		{
			eState state = GetCurrentState();
			return state != eState.SPAWN && state != eState.APPEAR;
		}
	}

	public bool IsSpawned()
	{
		return m_bAppear;
	}

	/// <summary>
	/// An actor with no enabled mesh cannot be targeted even with health left.
	/// </summary>
	public bool IsTargetable()
	{
		return HP > 0 && IsMeshVisible();
	}

	public bool IsAnimator()
	{
		return null != _MyAnimator;
	}

	public bool IsBoss()
	{
		return null != GetComponent<BossActor>();
	}

	public bool IsBuried()
	{
		return !IsMeshVisible();
	}

	// Monsters with an attack type move while they attack; the others only shoot.
	public bool IsMoveAttackType()
	{
		return null != GetNPCData() && GetNPCData().AtkType != 0;
	}

	/// <summary>
	/// AttackCooltime is in milliseconds: 2500 sets the next action 2.5 s from now.
	/// </summary>
	public void SetInitAtkDstTime()
	{
		if( null != GetNPCData() )
			NextActionTime = Time.time + GetNPCData().AttackCooltime * 0.001f;
	}

	// Summoned minions join the level group of their spawn row.
	public void FindGroup()
	{
		// Without spawn data the group is 0.
		m_Group_ID = ( null != SpawnData ) ? SpawnData.Level_Group : 0;
	}

	public void SetCollider( bool enable )
	{
		foreach( Collider c in GetComponentsInChildren<Collider>() )
			c.enabled = enable;
	}

	public void ActorDisableCollider( bool disable )
	{
		SetCollider( !disable );
	}

	// Puts the actor and its children on the layer the player's touches pick.
	public void SettingCharacterLayer( bool pickable )
	{
		// Includes inactive children, so they keep the layer when later shown.
		int layer = pickable ? LayerMask.NameToLayer( "Ghost" ) : LayerMask.NameToLayer( "Default" );
		foreach( Transform t in GetComponentsInChildren<Transform>( true ) )
			t.gameObject.layer = layer;
	}

	public void SetShadow( bool show )
	{
		GameObject shadow = Global.FindChildObject( gameObject, "Shadow" );
		if( null != shadow )
			shadow.SetActive( show );
	}

	// A frozen actor keeps its pose until it is unfrozen.
	public void Freeze( bool freeze )
	{
		if( freeze )
			PauseAnimator();
		else
			ResumeAnimator();
	}

	public void ReSetSuperAnimState()
	{
		if( null != _MyAnimator )
			_MyAnimator.speed = _OrgAnimSpeed;
	}

	/// <summary>
	/// Ends a slow at once, restoring the original animator speed and dropping the slow effect.
	/// </summary>
	public void RecoverySlow()
	{
		_KnockDuration = 0f;
		ReSetSuperAnimState();
		if( null != _MyTimerText )
		{
			GameParticleManager.Instance.Despawn( _MyTimerText );
			_MyTimerText = null;
		}
	}

	/// <summary>
	/// Seconds are converted to milliseconds for ApplyStop: 1.5 becomes 1500.
	/// </summary>
	public void OnGroggy( float seconds )
	{
		ApplyStop( (int)( seconds * 1000f ) );
	}

	/// <summary>
	/// time is truncated to an int before it reaches HandleStun: 2.7 becomes 2.
	/// </summary>
	public void SetStunTime( float time, bool show )
	{
		HandleStun( (int)time );
	}

	// The weakening skill slows the actor for the skill's duration.
	public void DoWeaken( int skill_id )
	{
		// The skill's continue time is passed to ApplySlow as milliseconds, with the slow effect
		// shown.
		DBC_Attribute_Skill skill = DBC_Attribute_Skill.GetById( skill_id );
		if( null != skill )
			ApplySlow( (int)skill.Skill_ContinueTime );
	}

	// Plays an effect on the actor for the given seconds.
	public void SimpleGoTo( float time, string effect_name )
	{
		// The effect is despawned by a coroutine after time seconds.
		GameObject go = GameParticleManager.Instance.Spawn( effect_name, transform.position, Quaternion.identity );
		if( null != go )
		{
			go.transform.parent = transform;
			StartCoroutine( DespawnLater( go, time ) );
		}
	}

	private System.Collections.IEnumerator DespawnLater( GameObject go, float time )
	{
		yield return new WaitForSeconds( time );
		GameParticleManager.Instance.Despawn( go );
	}

	// Ends the actor's casting and pending timers when the game is over.
	public void CastingComplete()
	{
		CancelInvoke( "EndHit" );
	}

	public void OnAttackMeNormal()
	{
		IsFast = false;
		ReSetSuperAnimState();
	}

	// Hides the dead actor once its death effect plays.
	public void Vanish()
	{
		SetMeshRenderEnable( false );
		ApplyGaugeEnable( false );
	}

	public bool IsBossLootEffect()
	{
		return Gold_Effect;
	}

	/// <summary>
	/// If the flag was already on, the drop happens before the new value is stored.
	/// </summary>
	public void SpawnBossLootEffect( bool on )
	{
		if( Gold_Effect )
			HandleDrop();
		Gold_Effect = on;
	}

	// The states switch the release countdown of a dead actor off; the actor manager releases it when it is marked finished.
	public void EnableDestroyTimer( bool on )
	{
	}

	// Marks the actor finished: the actor manager then releases it and returns it to the pool.
	public void DestroyEntity( bool end )
	{
		IsEnd = end;
	}

	// Applies the spawn row: the stage buff on the NPC's speed.
	public void __SetData()
	{
		if( null == SpawnData || null == GetNPCData() )
			return;
		// Replaces the current speed with the NPC's base speed plus the row's bonus, discarding
		// the random roll and artifact bonus from InitActor.
		MoveSpeed = GetNPCData().Speed + SpawnData.Speed_Add_Value;
	}

	// Takes the NPC's data, then initialises as Init() does.
	public virtual void Init( NPCData attribute )
	{
		SetAttribute( attribute );
		Init();
	}
	// The actor's game data: its health at full.
	public class ActorGameData
	{
		public int m_iHP;
	}
	/// <summary>
	/// Builds a new object on each read, holding MaxHP rather than current HP.
	/// </summary>
	public ActorGameData gameData
	{
		get
		{
			ActorGameData data = new ActorGameData();
			data.m_iHP = MaxHP;
			return data;
		}
	}
}
