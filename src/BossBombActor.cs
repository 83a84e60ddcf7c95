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
	void ࠀ()
	{
		ࢽ.Unregister();
		ࢽ.SetOwner(this);

		ࢽ.Configure(new StateAppear(), eState.APPEAR);
		ࢽ.Configure(new StateKnock(), eState.KNOCK);
		ࢽ.Configure(new StateSpawn(), eState.SPAWN);
		ࢽ.Configure(new StateBombMove(), eState.MOVE);
		ࢽ.Configure(new StateExplosion(), eState.DISAPPEAR);
		ࢽ.Configure(new StateBombHit(), eState.HIT);
		ࢽ.Configure(new StateNothing(), eState.NONE);
		ࢽ.Configure(new StateStay(), eState.STAY);
		ࢽ.Configure(new StateTemptation(), eState.TEMPTATION);
	}

	public override
	void ࢵ()
	{
		ࠀ();

		bib = gameObject.GetComponent<Animator>();

		// Float Random.Range includes both bounds. The artifact value is added on top of the
		// rolled speed.
		gld = UnityEngine.Random.Range(ࡷ.MoveSpeedMin, ࡷ.MoveSpeedMax);

		transform.localScale = new Vector3(ࡷ.PrefabScale, ࡷ.PrefabScale, ࡷ.PrefabScale);

		// 스킬능력치 반영
		float fValue = PlayerArtifact.GetValue(Type_Entity.None, Type_Artifact_SkillFactor.MoveSpeed, gld);

		gld += fValue;

		glg = false;
		gle = false;
		IsEditorMode = false;

		// glk feeds both ࢣ and the countdown limit checked in Update.
		glk = ࡷ.MaxHP + glj.gkx;
		ࢣ = glk;

		gli = true;
		if (null != bib )
		{
			ࢅ = bib.speed;
		}

		GameObject TimeBombObj = Global.ࢲ(gameObject, "Bomb_Time");
		if (null != TimeBombObj)
			timeLabel= TimeBombObj.GetComponent<UILabel>();

		//CoolTime
		glh = 0.0f;

		//CoolTimeSkill
		bij = 0.0f;

		bSkipFSM = false;

		__n837e1a43fad6e513ba425855(eState.SPAWN, glj.ࠆ);
	}

	void Start()
	{
	}

	protected override
	void Update()
	{
		if (false == IsEditorMode && false == bStopAni)
		{
			ࢽ.Update();
		}

		// bic is a time stamp, and 0 means nothing pending. When it is reached, the animator speed
		// returns to ࢅ and gld is rolled again from the NPC range.
		if (0.0f != bic && bic <= Time.time)
		{
			bib.speed = ࢅ;
			bic = 0.0f;

			gld = UnityEngine.Random.Range(ࡷ.MoveSpeedMin, ࡷ.MoveSpeedMax);

			if ( null != ࢊ)
			{
				ࢊ.transform.parent = GameParticleManager.grf.gameObject.transform;

				GameParticleManager.grf.ࠕ(ࢊ);
				ࢊ = null;
			}
		}

		if (0.0f != bii && bii <= Time.time)
		{
			bii = 0.0f;
			ࠋ();
		}

		if (TransparentActor)
			bjb();

		// While glh is 0 there is no countdown. ࢵ sets it to 0, so the timer waits until glh gets
		// a start time.
		if (0 == glh)
		{
			return;
		}

		if (ࢭ() == eState.DISAPPEAR)
		{
			return;
		}

		float fAccTime = Time.time - glh;

		// Shows whole seconds left, truncated: glk 10 with 3.7 s elapsed shows 6.
		if (null != timeLabel)
			timeLabel.text = ((int)(glk - fAccTime)).ToString();

		// Once DISAPPEAR is set, the check above stops this from firing again on later frames.
		if (fAccTime > glk)
		{
			__n837e1a43fad6e513ba425855(eState.DISAPPEAR, 0);
		}
	}

	public override
	void __n88c4c675e8f9eabf69f75905(bool render)
	{
		base.__n88c4c675e8f9eabf69f75905(render);

		if (null != timeLabel)
			timeLabel.gameObject.SetActive(render);
	}

	void DrawSkillRange()
	{
		Gizmos.color = Color.blue;
		Gizmos.DrawWireSphere(transform.position, SkillRange);
	}

	/// <summary>
	/// The damage amount is not used. Any hit outside DIE while gll is false goes to HIT with arg
	/// 300.
	/// </summary>
	public override
	void __nbe37883d1819c6cda6548162(float Dmg, Vector3 dmgPos, bool bHead = false)
	{
		if (ࢭ() == eState.DIE)
		{
			return;
		}

		if (gll)
		{
			return;
		}

		__n837e1a43fad6e513ba425855(eState.HIT, 300);
	}

	public override
	void InitializeFSM()
	{
		ࠀ();
	}

	public override
	void Init()
	{
		ࢵ();
	}

	public override 
	void SetMeshRenderEnable(bool render)
	{
		__n88c4c675e8f9eabf69f75905(render);
	}

	private
	void OnDrawGizmos()
	{
		DrawSkillRange();
	}

	public override
	void OnDamage(float Dmg, Vector3 dmgPos, bool bHead = false)
	{
		__nbe37883d1819c6cda6548162(Dmg, dmgPos, bHead);
	}
}
