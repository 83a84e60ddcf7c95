using UnityEngine;

public class BossBombActor : GameActor
{
	UILabel timeLabel;

	// Bomb는 Skill 범위를 별도로 갖는다.
	public float SkillRange = 8.0f;

	/// <summary>
	/// No ATTACK, STUN or DIE state is registered. DISAPPEAR maps to StateExplosion, which is what
	/// the countdown in Update triggers.
	/// </summary>
	public override
	void InitializeFSM()
	{
		_MyStateMachine.Unregister();
		_MyStateMachine.SetOwner(this);

		_MyStateMachine.Configure(new StateAppear(), eState.APPEAR);
		_MyStateMachine.Configure(new StateKnock(), eState.KNOCK);
		_MyStateMachine.Configure(new StateSpawn(), eState.SPAWN);
		_MyStateMachine.Configure(new StateBombMove(), eState.MOVE);
		_MyStateMachine.Configure(new StateExplosion(), eState.DISAPPEAR);
		_MyStateMachine.Configure(new StateBombHit(), eState.HIT);
		_MyStateMachine.Configure(new StateNothing(), eState.NONE);
		_MyStateMachine.Configure(new StateStay(), eState.STAY);
		_MyStateMachine.Configure(new StateTemptation(), eState.TEMPTATION);
	}

	public override
	void InitActor()
	{
		InitializeFSM();

		_MyAnimator = gameObject.GetComponent<Animator>();

		// Float Random.Range includes both bounds. The artifact value is added on top of the
		// rolled speed.
		MoveSpeed = UnityEngine.Random.Range(_Attribute.MoveSpeedMin, _Attribute.MoveSpeedMax);

		transform.localScale = new Vector3(_Attribute.PrefabScale, _Attribute.PrefabScale, _Attribute.PrefabScale);

		// 스킬능력치 반영
		float fValue = PlayerArtifact.GetValue(Type_Entity.None, Type_Artifact_SkillFactor.MoveSpeed, MoveSpeed);

		MoveSpeed += fValue;

		IsFast = false;
		IsEnd = false;
		IsEditorMode = false;

		// MaxHP feeds both HP and the countdown limit checked in Update.
		MaxHP = _Attribute.MaxHP + SpawnData.HP_Add_Value;
		HP = MaxHP;

		IsVisible = true;
		if (null != _MyAnimator )
		{
			_OrgAnimSpeed = _MyAnimator.speed;
		}

		GameObject TimeBombObj = Global.FindChildObject(gameObject, "Bomb_Time");
		if (null != TimeBombObj)
			timeLabel= TimeBombObj.GetComponent<UILabel>();

		//CoolTime
		LifeTimeSpan = 0.0f;

		//CoolTimeSkill
		_KnockbackDuration = 0.0f;

		bSkipFSM = false;

		ApplyState(eState.SPAWN, SpawnData.Approach_Time);
	}

	void Start()
	{
	}

	protected override
	void Update()
	{
		if (false == IsEditorMode && false == bStopAni)
		{
			_MyStateMachine.Update();
		}

		// _KnockDuration is a time stamp, and 0 means nothing pending. When it is reached, the animator speed
		// returns to _OrgAnimSpeed and MoveSpeed is rolled again from the NPC range.
		if (0.0f != _KnockDuration && _KnockDuration <= Time.time)
		{
			_MyAnimator.speed = _OrgAnimSpeed;
			_KnockDuration = 0.0f;

			MoveSpeed = UnityEngine.Random.Range(_Attribute.MoveSpeedMin, _Attribute.MoveSpeedMax);

			if ( null != _MyTimerText)
			{
				_MyTimerText.transform.parent = GameParticleManager.Instance.gameObject.transform;

				GameParticleManager.Instance.Despawn(_MyTimerText);
				_MyTimerText = null;
			}
		}

		if (0.0f != _StopDuration && _StopDuration <= Time.time)
		{
			_StopDuration = 0.0f;
			ResumeAnimator();
		}

		if (TransparentActor)
			UpdateTransparency();

		// While LifeTimeSpan is 0 there is no countdown. InitActor sets it to 0, so the timer waits until LifeTimeSpan gets
		// a start time.
		if (0 == LifeTimeSpan)
		{
			return;
		}

		if (GetCurrentState() == eState.DISAPPEAR)
		{
			return;
		}

		float fAccTime = Time.time - LifeTimeSpan;

		// Shows whole seconds left, truncated: MaxHP 10 with 3.7 s elapsed shows 6.
		if (null != timeLabel)
			timeLabel.text = ((int)(MaxHP - fAccTime)).ToString();

		// Once DISAPPEAR is set, the check above stops this from firing again on later frames.
		if (fAccTime > MaxHP)
		{
			ApplyState(eState.DISAPPEAR, 0);
		}
	}

	public override
	void ApplyMeshRenderEnable(bool render)
	{
		base.ApplyMeshRenderEnable(render);

		if (null != timeLabel)
			timeLabel.gameObject.SetActive(render);
	}

	void DrawSkillRange()
	{
		Gizmos.color = Color.blue;
		Gizmos.DrawWireSphere(transform.position, SkillRange);
	}

	/// <summary>
	/// The damage amount is not used. Any hit outside DIE while m_IsInvincible is false goes to HIT with arg
	/// 300.
	/// </summary>
	public override
	void ApplyDamage(float Dmg, Vector3 dmgPos, bool bHead = false)
	{
		if (GetCurrentState() == eState.DIE)
		{
			return;
		}

		if (m_IsInvincible)
		{
			return;
		}

		ApplyState(eState.HIT, 300);
	}


	public override
	void Init()
	{
		InitActor();
	}

	public override 
	void SetMeshRenderEnable(bool render)
	{
		ApplyMeshRenderEnable(render);
	}

	private
	void OnDrawGizmos()
	{
		DrawSkillRange();
	}

	public override
	void OnDamage(float Dmg, Vector3 dmgPos, bool bHead = false)
	{
		ApplyDamage(Dmg, dmgPos, bHead);
	}
	// Radius of the explosion; actors and the player inside it take the damage.
	public float distance = 2f;
}
