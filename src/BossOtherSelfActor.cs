/*
 * A summoned copy of a boss that starts hidden in its SPAWN state and ignores hits while spawning
 * or dead. Each hit lowers its own HP and, when the main boss m_Boss is set, that boss's HP by the
 * same amount. The main boss is destroyed and sent to DIE when its HP reaches zero, and the copy
 * dies at zero HP.
 */
using UnityEngine;

public class BossOtherSelfActor : BossActor
{
	BossActor m_Boss;
	public BossActor Boss { get { return m_Boss; } set { m_Boss = value; } }

	public override float Boss_HP
	{
		get { return base.Boss_HP; }
		set {
			// HP is clamped so it never goes below zero; with 1000 max HP and 250 left,
			// CheckPattern gets 0.25.
			HP = Mathf.Max( 0.0f, value );
			float maxhp_gap = Boss_HP / Attribute_Boss.MaxHP;
			CheckPattern( maxhp_gap );
		}
	}




	protected override void InitializeFSM()
	{
		base.InitializeFSM();
		FSM.SetOwner(this);
		// SPAWN, DIE and DISAPPEAR use the summon-specific state classes.
		FSM.Configure(new StateBossNone(), eState.NONE);
		FSM.Configure(new StateBossSummonSpawn(), eState.SPAWN); 
		FSM.Configure(new StateBossAttack(), eState.ATTACK);  
		FSM.Configure(new StateBossAttackReady(), eState.ATTACK_READY);
		FSM.Configure(new StateBossMove(), eState.MOVE);      
		FSM.Configure(new StateBossSummonDeath(), eState.DIE); 
		FSM.Configure(new StateBossSummonDisappear(), eState.DISAPPEAR);
		FSM.Configure(new StateBossStun(), eState.STUN);     
		FSM.Configure(new StateBossTemptation(), eState.TEMPTATION);
	}

	public override void InitializeActor()
	{
		Anim = gameObject.GetComponent<Animator>();
		
		HP = Attribute_Boss.MaxHP;
		eStep = STEP_INFO.FIRST_STEP;

		Curretn_Pattern = (int)0;

		Quaternion q = Quaternion.identity;
		q.eulerAngles = new Vector3( 0.0f, 180.0f, 0.0f );
		transform.rotation = q;
		transform.localScale = new Vector3( Attribute_Boss.prefab_Scale, Attribute_Boss.prefab_Scale, Attribute_Boss.prefab_Scale );

		//bounds
		BossPartInfo[] part = GetComponentsInChildren<BossPartInfo>();
		foreach( BossPartInfo p in part ) {
			p.parentObject = gameObject; 
		}
		IsTransparentAttack = true;
		IsEnd = false;

		MappingTable();
		// The FSM must be configured before the ChangeState call below.
		InitializeFSM();  
		//처음에는 보이지 않게
		SetMeshRenderEnable( false );
		ChangeState( eState.SPAWN, 0 );// 소환 상태로
	}

	//Dmg 만큼 체력을 힙니다.
	//dmgPos 는 뎀지 폰트가 나올 위치
	public override void OnHit( float Dmg, Vector3 dmgPos, bool bWeak = false )
	{
		if( GetCurrentState() == eState.DIE ) {
			return;
		}

		// Hits during the spawn state neither shake the camera nor deal damage.
		if( GetCurrentState () == eState.SPAWN ) {
			return;
		}

		MoveCamera obj = UnityEngine.Camera.main.GetComponent<MoveCamera>();
		if( null != obj ) {
			obj.DoShake();
		}

		Boss_HP = Boss_HP - Dmg;

		//본체도 데미지를 입도록 한다.
		if( null != m_Boss ) {
			// With m_Boss null, only this copy takes the damage.
			m_Boss.Boss_HP = m_Boss.Boss_HP - Dmg;

			if( m_Boss.Boss_HP <= 0.0f ) {
				m_Boss.DestroyActor();
				m_Boss.ChangeState( eState.DIE, m_Boss.Attribute_Boss.Death_Anitime );
			}
		}

		//데미지 폰트 출력
		Vector3 popPos = dmgPos;
		popPos.z -= 3.0f;

		Transform obj_ = GamePoolManager.Instance.MainPool.Spawn( "ElementText", popPos, Quaternion.identity );
		if( null != obj_ ) {
			ElementText ele = obj_.GetComponent< ElementText >();
			if( null != ele ) {
				// The float damage is truncated for display, so 12.7 shows as 12.
				ele.Init( (int)Dmg, bWeak );
			}
		}

		//채력 0입니다.
		if( Boss_HP <= 0.0f ) {
			ChangeState( eState.DIE, Attribute_Boss.Death_Anitime ); //죽었습니다.
		}
	}

}
