/*
 * Runs one boss skill from start to finish. Enter (via Anim_EventReciver) loads the current skill
 * record into m_pData, sets the state timer, plays an attack animation and pre-spawns any setup
 * effects. The animation's shot event calls Fire_Particle, which hands off by skill type to a
 * helper that spawns effects, damages the player, summons minions or clones the boss. Update ends
 * the skill when the timer runs out, or hit-tests the sweeping attacks each frame. NextPattern and
 * ReleaseState despawn the tracked effect and release summons. Anim_EventReciver must run before
 * Fire_Particle and Update, since both read m_pData.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class StateBossAttack : FSMState<BossActor> {		
	/// <summary>
	/// Skill record loaded by Anim_EventReciver and read by every skill helper, Fire_Particle and
	/// Update; it stays null until the first Enter.
	/// </summary>
	protected DBC_Attribute_BossSkill	m_pData			= null;
	/// <summary>
	/// The one long-lived effect (breath, laser, move attack) kept so NextPattern or ReleaseState
	/// can despawn it; a new spawn overwrites the reference, so only the latest is tracked.
	/// </summary>
	protected GameObject				m_pDevilFireEffect	= null;
	/// <summary>
	/// Reset to 0 per skill and incremented per shot event; SummonSkill turns it into the child
	/// name "Pos1", "Pos2"…, and Storm4 passes it to OnReadyStom.
	/// </summary>
	protected int						m_nSummonCount		= 0;
	/// <summary>
	/// Previous position of the sweep target in Update; Vector3.zero means no sample yet, so the
	/// first frame only records a position.
	/// </summary>
	protected Vector3					m_PrePlayerPos		= new Vector3();
	/// <summary>
	/// Set once a sweep has crossed the player, so that skill can hit-test at most once.
	/// </summary>
	protected bool						m_bCheckFlag		= false;
	/// <summary>
	/// entity.eStep captured when the skill starts; NextPattern advances the pattern only if the
	/// step is still the same.
	/// </summary>
	protected STEP_INFO					m_ePrevStep;

	/// <summary>
	/// Minions summoned during this skill; when the skill ends, the ones with a group id above 0
	/// are switched to APPEAR.
	/// </summary>
	protected List<GameActor>			m_ListSummonActor	= new List<GameActor>();
	
	public StateBossAttack()                                                                 {}
		
	/// <summary>
	/// Spawns the fire effect at the boss's x and y, but just in front of the player in z (player z
	/// + 0.3). Only the x distance decides the hit, for example radius 2 with boss x 5 and player x
	/// 6.5 gives 1.5, a hit. Damage is the boss's Dmg times the skill's Dmg.
	/// </summary>
	private void MeleeSkill( BossActor entity ) {
		// 들어온 스킬 정보에 따라 무기 이펙트 생성
		
		// 태그가 플레이어인 객체를 플레이어의 위치를 받아 거리계산해서거리비교
		PlayerActor pPlayerActor = Global.GetPlayerActor();
		
		Vector3 vecPos			= entity.transform.position;
		
		// 이펙트 생성
		var absVec = Mathf.Abs( pPlayerActor.transform.position.x - vecPos.x );

		vecPos.z = Global.GetPlayerActor().transform.position.z + 0.3f;

		GameParticleManager.Instance.Spawn( m_pData.Skill_Fire_Effect, vecPos );

		if ( absVec <= m_pData.Dmg_Radius )
			pPlayerActor.OnDamage(entity.Attribute_Boss.Dmg * m_pData.Dmg);
	}
	
	/// <summary>
	/// Fires one projectile from the "Shot_Dummy" child if it exists, otherwise from the boss
	/// origin, and gives the projectile the player as its target. Then it turns the boss toward the
	/// player's position as read before the spawn.
	/// </summary>
	private void RangedSkill( BossActor entity ) {
		// 들어온 스킬 정보에 따라 무기 이펙트 생성
		
		// 태그가 플레이어인 객체를 플레이어의 위치를 받아 거리계산해서거리비교
		PlayerActor pPlayerActor = Global.GetPlayerActor();
		
		Vector3 vecPlayerPos	= pPlayerActor.transform.position;
		Vector3 vecPos			= entity.transform.position;

		{
			GameObject pShotDummy	= Global.FindChildObject( entity.gameObject, "Shot_Dummy" );
			if ( null != pShotDummy ) {
				vecPos = pShotDummy.transform.position;
			}
		}

		// 이펙트 생성
		GameObject pEffect = GameParticleManager.Instance.Spawn( m_pData.Skill_Fire_Effect, vecPos );
		if ( null != pEffect ) {			
			EffectBase eb = pEffect.GetComponent<EffectBase>();
			if ( null != eb ) {
				eb.TargetCharacter	= entity.gameObject;
				eb.iSkillID			= m_pData.ID;
				
				eb.Init( pPlayerActor.gameObject, Vector3.zero );
			}
		}
		// 보스 회전
		Vector3 hDir			= (vecPlayerPos - entity.transform.position).normalized;
		// Copying back the old x and z Euler angles keeps the boss upright, so it turns only
		// around y; the same pattern recurs in the Move_Attack and Breath code.
		Vector3 vecRotation	= Quaternion.LookRotation( hDir ).eulerAngles;
		vecRotation.x = entity.transform.rotation.eulerAngles.x;
		vecRotation.z = entity.transform.rotation.eulerAngles.z;
		entity.transform.rotation = Quaternion.Euler( vecRotation );
	}
	
	/// <summary>
	/// Fires three projectiles at x offsets of -2.5, 0 and +2.5 from the player: a player at x 10
	/// draws shots aimed at 7.5, 10 and 12.5. The method is virtual so a derived state can replace
	/// the spread.
	/// </summary>
	protected virtual void Ranged_3WayTargetSkill( BossActor entity ) {
		// 들어온 스킬 정보에 따라 무기 이펙트 생성
		
		// 태그가 플레이어인 객체를 플레이어의 위치를 받아 거리계산해서거리비교
		PlayerActor pPlayerActor = Global.GetPlayerActor();
		
		Vector3 vecPos			= entity.transform.position;
		
		{
			GameObject pShotDummy	= Global.FindChildObject( entity.gameObject, "Shot_Dummy" );
			if ( null != pShotDummy ) {
				vecPos = pShotDummy.transform.position;
			}
		}
		
		// 이펙트 생성
		for ( int index = -1; index <= 1; ++index ) {
			Vector3 vecTargetPos		= Global.GetPlayerActor().transform.position;
			vecTargetPos.x	+= (index * 2.5f);
			
			GameObject pEffect = GameParticleManager.Instance.Spawn( m_pData.Skill_Fire_Effect, vecPos );
			if ( null != pEffect ) {
				EffectBase eb = pEffect.GetComponent<EffectBase>();
				if ( null != eb ) {
					eb.TargetCharacter	= entity.gameObject;
					eb.iSkillID			= m_pData.ID;
					
					eb.Init( pPlayerActor.gameObject, vecTargetPos );
				}
			}
		}
	}
	
	/// <summary>
	/// Uses the points that Anim_EventReciver's Position case stored in Attack_Position_List. Each
	/// point spawns an effect and runs its own x-distance test, so a player within radius of two
	/// points is damaged twice.
	/// </summary>
	private void PositionSkill( BossActor entity ) {
		PlayerActor pPlayerActor = Global.GetPlayerActor();
		Vector3 vecPlayerPos = pPlayerActor.transform.position;
		
		// 이펙트 생성
		foreach( Vector3 pos in entity.Attack_Position_List ) {
			Vector3 CheckPos = pos;
			CheckPos.y = 0.0f;
			
			var absVec = Mathf.Abs( vecPlayerPos.x - CheckPos.x );
			
			GameParticleManager.Instance.Spawn( m_pData.Skill_Fire_Effect, pos );
			
			if ( absVec <= m_pData.Dmg_Radius )
				pPlayerActor.OnDamage(entity.Attribute_Boss.Dmg * m_pData.Dmg);
		}		
	}
	
	/// <summary>
	/// Turns the boss to face -z and attaches the breath effect as its child so it follows the
	/// boss. The effect is stored for later despawn, and Update keeps forcing the same facing while
	/// the skill lasts.
	/// </summary>
	private void BreathSkill( BossActor entity ) {
		PlayerActor pPlayerActor = Global.GetPlayerActor();
		
		Vector3 vecPos			= entity.transform.position;
		
		{
			GameObject pBreathDummy	= Global.FindChildObject( entity.gameObject, "Breath_Dummy" );
			if ( null != pBreathDummy ) {
				vecPos = pBreathDummy.transform.position;
			}
		}
		
		// 보스 회전
		Vector3 vecRotation	= Quaternion.LookRotation( new Vector3( 0, 0, -1 ) ).eulerAngles;
		vecRotation.x = entity.transform.rotation.eulerAngles.x;
		vecRotation.z = entity.transform.rotation.eulerAngles.z;
		entity.transform.rotation = Quaternion.Euler( vecRotation );
		
		// 이펙트 생성
		m_pDevilFireEffect = GameParticleManager.Instance.Spawn( m_pData.Skill_Fire_Effect, vecPos );
		if ( null != m_pDevilFireEffect ) {
			m_pDevilFireEffect.transform.rotation = Quaternion.LookRotation( new Vector3( 0, 0, -1 ) );
				
			EffectBase eb = m_pDevilFireEffect.GetComponent<EffectBase>();
			if ( null != eb ) {
				eb.transform.parent		= entity.transform;				
				eb.TargetCharacter	= entity.gameObject;
				eb.iSkillID			= m_pData.ID;
				
				eb.Init( pPlayerActor.gameObject, Vector3.zero );
			}
		}
	}
	
	/// <summary>
	/// Builds NPC data from the ability and AI records, takes an instance from the main pool,
	/// clears its HP bar and group, then lets FindGroup assign one. It places the minion at the
	/// "PosN" child for this call count, or at the boss if that child is missing, facing yaw 180.
	/// The minion is registered with the wave actor manager when one exists and tracked for
	/// release.
	/// </summary>
	private void SummonSkill( BossActor entity ) {
		++m_nSummonCount;
		
		DBC_Attribute_NPCAbility pNPCAbility	= DBC_Attribute_NPCAbility.GetById( m_pData.SummonAbility_ID );
		DBC_Attribute_NPCAI		 pNPCAI			= DBC_Attribute_NPCAI.GetById( m_pData.SummonAI_ID );
		NPCData pData = new NPCData( pNPCAbility, pNPCAI );
		
		Transform ts = GamePoolManager.Instance.MainPool.Spawn( pData.PrefabName );
		
		if ( null != ts ) {
			Debug.Log( ts.name );
			GameActor pGameActor = ts.GetComponent<GameActor>();
			pGameActor.m_HPBarCtrl = null;
			pGameActor.SetAttribute( pData );
			pGameActor.m_Group_ID	= 0;
			pGameActor.FindGroup();
			
			Vector3 vecPos = entity.gameObject.transform.position;
			GameObject pPostionObj = Global.FindChildObject( entity.gameObject, "Pos" + m_nSummonCount.ToString() );
			
			if ( null != pPostionObj ) {
				vecPos	= pPostionObj.transform.position;
				// Lifts the summon half a unit above the ground under the marker.
				vecPos.y	= Global.GetGroundHeight( vecPos ) + 0.5f;
			}
			
			Quaternion qu	= Quaternion.identity;
			qu.eulerAngles	= new Vector3( 0, 180, 0 );
			
			ts.transform.rotation	= qu;
			ts.transform.position	= vecPos;

			pGameActor.SettingCharacterLayer( true );

			// With a marker found, this brings y back down to ground height for the summon effect;
			// without one, the effect sits half a unit below the boss's origin.
			vecPos.y -= 0.5f;
			GameParticleManager.Instance.Spawn( m_pData.SummonEffect, vecPos );
			
			if ( null != GameStageManager.Instance.Get_WaveManager && null != GameStageManager.Instance.Get_WaveManager.actorMng) {
				GameStageManager.Instance.Get_WaveManager.actorMng.AddMonster(pGameActor);
			}

			m_ListSummonActor.Add( pGameActor );
		}
	}

	/// <summary>
	/// Spawns a warning effect at the player's position pushed 0.7 forward in z. Its EffectBase is
	/// cast to EffectBossDevilFireReady, which removes itself after 3 seconds.
	/// </summary>
	private void DevilEyeSkill( BossActor entity ) {
		PlayerActor pPlayerActor = Global.GetPlayerActor();		
		Vector3 vecPlayerPos = pPlayerActor.transform.position;
		
		vecPlayerPos.z = vecPlayerPos.z + 0.7f;

		GameObject pStormChg = GameParticleManager.Instance.Spawn( m_pData.Skill_Ready_Effect, vecPlayerPos );
		if ( null != pStormChg ) {
			EffectBase eb = pStormChg.GetComponent<EffectBase>();
			if ( null != eb ) {				
				eb.TargetCharacter	= entity.gameObject;
				eb.iSkillID			= m_pData.ID;

				( (EffectBossDevilFireReady) eb ).SetAutoDestroy( 3.0f );
			}
		}
	}

	/// <summary>
	/// Makes at most one clone at a time: it returns early while the boss already has any clone, or
	/// if the boss record, pooled instance or BossOtherSelfActor component is missing.
	/// </summary>
	private void CloneSkill( BossActor entity ) {
		if( entity.GetBossClone().Count > 0 ) {
			return;
		}

		// 보스 데이터 획득, 인스턴스 생성, 포인터 검증, BossOtherSelfActor 검증
		DBC_Attribute_Boss pData = DBC_Attribute_Boss.GetById( m_pData.Summon_Boss );
		if( pData == null ) {
			return;
		}

		Transform objTrans = GamePoolManager.Instance.MainPool.Spawn( pData.prefab_Name );
		if( null == objTrans ) {
			return;
		}

		BossOtherSelfActor bosOtherSelf = objTrans.GetComponent<BossOtherSelfActor>();
		if( null == bosOtherSelf ) {
			return;
		}

		// 포지션 획득
		GameObject objPos = Global.FindChildObject( entity.gameObject, "SummonPos" );
		bosOtherSelf.Attribute_Boss = pData;
		Vector3 pos = entity.transform.position;
		if( null != objPos ) {
			pos = objPos.transform.position;
		}
		bosOtherSelf.transform.position = pos;

		// 이펙트 생성
		GameParticleManager.Instance.Spawn( m_pData.SummonEffect, pos );

		// 보스 셋팅
		bosOtherSelf.Boss = entity;
		bosOtherSelf.InitializeActor();
		// Registering the clone with the boss makes the Count check at the top stop further clones
		// until that list empties.
		entity.CloneBossAdd( bosOtherSelf );
	}

	/// <summary>
	/// Drops a projectile from "Shot_Dummy" toward a random x within ±2 of the boss itself, not the
	/// player, with no target object passed to Init.
	/// </summary>
	private void PoisonDrop( BossActor entity ) {
		Vector3 vecPos = entity.transform.position;
		{
			GameObject pShotDummy	= Global.FindChildObject( entity.gameObject, "Shot_Dummy" );
			if ( null != pShotDummy ) {
				vecPos = pShotDummy.transform.position;
			}
		}
		Vector3 TargetPos = entity.transform.position;
		TargetPos.x += UnityEngine.Random.Range(-2.0f, 2.0f);

		// 이펙트 생성
		GameObject pEffect = GameParticleManager.Instance.Spawn( m_pData.Skill_Fire_Effect, vecPos );
		if ( null != pEffect ) {			
			EffectBase eb = pEffect.GetComponent<EffectBase>();
			if ( null != eb ) {
				eb.TargetCharacter	= entity.gameObject;
				eb.iSkillID			= m_pData.ID;
				eb.Init( null, TargetPos );
			}
		}
	}
	
	/// <summary>
	/// Snaps the boss to yaw 180, then spawns the beam from "Shot_Dummy" at the boss's yaw minus
	/// 180, which is 0 after the snap. The beam is tracked for despawn.
	/// </summary>
	private void Laser( BossActor entity ) {
		Vector3 vecPos			= entity.transform.position;
		
		
		// 보스 회전
		Quaternion qu = Quaternion.identity;
		qu.eulerAngles = new Vector3( 0, 180, 0 );
		entity.transform.rotation = qu;

		{
			GameObject pShotDummy	= Global.FindChildObject( entity.gameObject, "Shot_Dummy" );
			if ( null != pShotDummy ) {
				vecPos = pShotDummy.transform.position;
			}
			
			qu.eulerAngles = new Vector3( 0, entity.transform.rotation.eulerAngles.y - 180, 0 );
		}
		
		// 이펙트 생성
		GameObject pLaserStart = GameParticleManager.Instance.Spawn( m_pData.Skill_Fire_Effect, vecPos, qu );
		if ( null != pLaserStart ) {
			EffectBase eb = pLaserStart.GetComponent<EffectBase>();
			m_pDevilFireEffect = pLaserStart;
			if ( null != eb ) {
				eb.TargetCharacter	= entity.gameObject;
				eb.iSkillID			= m_pData.ID;
				
				eb.Init( Global.GetPlayerActor().gameObject, Vector3.zero );
			}
		}
	}
	
	/// <summary>
	/// Chooses the skill id from the current pattern, unless Current_Skill holds an override, which
	/// is consumed and reset to 0. If no record matches, it moves straight on to the next pattern.
	/// </summary>
	public virtual void Anim_EventReciver(BossActor entity, int arg) {		
		int nSkillID = entity.GetPattern().Skill;
		if ( 0 != entity.Current_Skill ) {
			nSkillID				= entity.Current_Skill;
			entity.Current_Skill	= 0;
		}

		m_pData = DBC_Attribute_BossSkill.GetById( nSkillID );
		if ( null == m_pData ) {
			NextPattern( entity );
			return;
		}

		if ( 0 != arg ) {
			// Duration in milliseconds turned into seconds: arg 1500 gives 1.5; with arg 0 the
			// skill's own continue time is used.
			NextStateTime		= arg / 1000.0f;
		}
		else {
			NextStateTime		= m_pData.Skill_ContinueTime / 1000.0f;				
		}
		
		NextStateDeltaTime	= 0;				
		m_ePrevStep			= entity.eStep;

		// Ani
		if ( true == entity.Attribute_Boss.BossTypeCheck ) {
			entity.ChangeAni( eMecanimState.Attack );
		}
		else {
			// Ani_Index values other than 1 to 4 leave the animation unchanged.
			switch ( m_pData.Ani_Index ) {
			case 1:	entity.ChangeAni( eMecanimState.Boss_Attack1 );	break;
			case 2:	entity.ChangeAni( eMecanimState.Boss_Attack2 );	break;
			case 3:	entity.ChangeAni( eMecanimState.Boss_Attack3 );	break;
			case 4:	entity.ChangeAni( eMecanimState.Boss_Attack4 );	break;
			}
		}

		// 들어온 스킬 정보로 스킬 사용
		switch ( (Type_BossSkill) m_pData.Skill_Type ) {
		case Type_BossSkill.Move_Attack: {
				Vector3 vecPos = entity.transform.position;
				GameObject pShotDummy	= Global.FindChildObject( entity.gameObject, "Shot_Dummy" );
				if ( null != pShotDummy ) {
					vecPos = pShotDummy.transform.position;
				}
				
				m_pDevilFireEffect = GameParticleManager.Instance.Spawn( m_pData.Skill_Fire_Effect, vecPos );
				if ( null != m_pDevilFireEffect ) {
					// This parents the effect to pShotDummy, or to the boss itself when there is no
					// "Shot_Dummy" child.
					m_pDevilFireEffect.transform.parent = ( null != pShotDummy ) ? pShotDummy.transform : entity.transform;
				}
				
				Vector3 hDir			= (Global.GetPlayerActor().transform.position - entity.transform.position).normalized;
				Vector3 vecRotation	= Quaternion.LookRotation( hDir ).eulerAngles;
				vecRotation.x = entity.transform.rotation.eulerAngles.x;
				vecRotation.z = entity.transform.rotation.eulerAngles.z;
				entity.transform.rotation = Quaternion.Euler( vecRotation );
			}
			break;
		case Type_BossSkill.Position:
			{
				PlayerActor pPlayerActor	= Global.GetPlayerActor();
				
				Vector3 vecPlayerPos = pPlayerActor.transform.position;
				Vector3 vecRotation	= entity.transform.position;
				vecRotation.z = vecPlayerPos.z;
				
				entity.Attack_Position_List.Clear();
				{	// 공격 위치 사전 셋팅
					// Builds Position_Count / 2 points on each side of the centre, 1.5 apart along
					// x at the player's z. A count of 5 gives nMax 2 and offsets -3, -1.5, 0, 1.5
					// and 3. An even count such as 4 also gives five points.
					int nMax = m_pData.Position_Count / 2;
					
					for ( int index = -nMax; index <= nMax; ++index ) {						
						Vector3 pos = vecRotation;
						pos.x	+= (index * 1.5f);
						
						entity.Attack_Position_List.Add( pos );
					}
				}
				
				Quaternion qu	= Quaternion.identity;
				qu.eulerAngles	= new Vector3( -90, 0, 0 );
				
				foreach( Vector3 pos in entity.Attack_Position_List ) {
					Vector3 CreatPos = pos;
					GameParticleManager.Instance.Spawn( m_pData.Skill_Ready_Effect, CreatPos, qu );
				}				
			}
			break;
		}
		
		// Resets the per-skill sweep and summon state; it runs after the setup above, so none of
		// that setup depends on it.
		m_bCheckFlag = false;
		m_nSummonCount = 0;

		m_PrePlayerPos = Vector3.zero;
		// The list is cleared without switching the minions to APPEAR; NextPattern does that
		// itself before chaining into this method.
		m_ListSummonActor.Clear();
	}

	/// <summary>
	/// Called on the animation's shot event; it hands off by m_pData.Skill_Type. Types with no case
	/// here, such as Weapon_Stab, only play the shot sound.
	/// </summary>
	public virtual void Fire_Particle( BossActor entity, bool keep ) {
		switch ( (Type_BossSkill) m_pData.Skill_Type ) {
		case Type_BossSkill.Melee:
			{
				MeleeSkill( entity );
			}
			break;
		case Type_BossSkill.Ranged:
			{
				RangedSkill( entity );
			}
			break;
		case Type_BossSkill.Position:
			{
				PositionSkill( entity );
			}
			break;
		case Type_BossSkill.Ranged_3WayTarget:
			{
				Ranged_3WayTargetSkill( entity );
			}
			break;
		case Type_BossSkill.Breath:
			{
				BreathSkill( entity );
			}
			break;
		case Type_BossSkill.Con_Position:
			{
				entity.ContinueSkill( m_pData );
			}
			break;
		case Type_BossSkill.Summon:
			{
				SummonSkill( entity );
			}
			break;
		case Type_BossSkill.Storm4:
			{
				// Each shot event raises the count, telling OnReadyStom which storm in the
				// sequence this is.
				++m_nSummonCount;
				entity.OnReadyStom( m_pData, m_nSummonCount );
			}
			break;
		case Type_BossSkill.DevilEye:
			{
				DevilEyeSkill( entity );
			}
			break;
		case Type_BossSkill.Clone:
			{
				CloneSkill( entity );
			}
			break;
		case Type_BossSkill.PoisonDrop:
			{
				PoisonDrop( entity );
			}
			break;

		case Type_BossSkill.Laser:
			{
				Laser( entity );
			}
			break;
		case Type_BossSkill.Move_Attack:
			{
				Vector3 hDir			= (Global.GetPlayerActor().transform.position - entity.transform.position).normalized;
				Vector3 vecRotation	= Quaternion.LookRotation( hDir ).eulerAngles;
				vecRotation.x = entity.transform.rotation.eulerAngles.x;
				vecRotation.z = entity.transform.rotation.eulerAngles.z;
				entity.transform.rotation = Quaternion.Euler( vecRotation );
			}
			break;
		}

		// The sound plays only when the skill names one, which it does for every branch above.
		if( 0 < m_pData.Shot_Sound.Length ) {
			GameSoundManager.Instance.PlaySFX( m_pData.Shot_Sound, false );
		}
	}	
	
	/// <summary>
	/// Either ends the skill when the timer elapses, or tracks a sweeping part ("Root" for
	/// Move_Attack, "Stab_Dummy" for Weapon_Stab). Breath only keeps its facing, and all other
	/// types return early.
	/// </summary>
	public override void Update( BossActor entity ) {
		AnimSpeed = entity.Anim.speed;		 
		
		if ( IsNextState() ) {
			NextPattern( entity );
		}
		else {
			bool bCheckTarget = false;
			GameObject pTarget = null;
			
			switch ( (Type_BossSkill) m_pData.Skill_Type ) {
			case Type_BossSkill.Move_Attack:
				{
					bCheckTarget = true;
					pTarget	= Global.FindChildObject( entity.gameObject, "Root" );
				}
				break;
			case Type_BossSkill.Weapon_Stab:
				{					
					bCheckTarget = true;
					pTarget	= Global.FindChildObject( entity.gameObject, "Stab_Dummy" );
				}
				break;
			case Type_BossSkill.Breath	:
				{					
					Vector3 vecRotation	= Quaternion.LookRotation( new Vector3( 0, 0, -1 ) ).eulerAngles;
					vecRotation.x = entity.transform.rotation.eulerAngles.x;
					vecRotation.z = entity.transform.rotation.eulerAngles.z;
					entity.transform.rotation = Quaternion.Euler( vecRotation );
				}
				break;
			default:
				{
					return;
				}
			}
			
			if ( true == m_bCheckFlag || false == bCheckTarget || null == pTarget ) {
				return;
			}
			
			PlayerActor pPlayer = Global.GetPlayerActor();
			if ( m_PrePlayerPos != Vector3.zero ) {
				// Damage needs a crossing: the part was at greater z than the player last frame
				// and is now at smaller z. For example, previous z 3, player z 1 and current z 0.5
				// cross; then an x gap of 0.8 within radius 1 hits.
				if ( m_PrePlayerPos.z > pPlayer.transform.position.z ) {
					if ( pTarget.transform.position.z < pPlayer.transform.position.z ) {
						var absVec = Mathf.Abs( pPlayer.transform.position.x - pTarget.transform.position.x );
						if ( absVec <= m_pData.Dmg_Radius ) {
							pPlayer.OnDamage(entity.Attribute_Boss.Dmg * m_pData.Dmg);

						}
						
						{
							// Set whether or not the x test hit, so a miss also ends hit testing
							// for this skill.
							m_bCheckFlag = true;
						}
					}
				}
			}
			
			// Recorded every frame until the flag is set, giving the next frame its previous
			// position.
			m_PrePlayerPos = pTarget.transform.position;
		}
	}
	
	/// <summary>
	/// Runs on Exit: despawns the tracked effect through its EffectBase when it has one, otherwise
	/// through the particle manager. It then switches grouped summons to APPEAR and forgets them.
	/// </summary>
	public virtual void ReleaseState( BossActor entity ) {	
		if ( null != m_pDevilFireEffect ) {
			EffectBase eb = m_pDevilFireEffect.GetComponent<EffectBase>();
			if ( null != eb ) {
				eb.Despawn();
			}
			else {
				GameParticleManager.Instance.Despawn( m_pDevilFireEffect );
			}
			
			m_pDevilFireEffect = null;
		}
		
		foreach( GameActor pActor in m_ListSummonActor ) {
			if ( pActor.m_Group_ID > 0 ) {
				pActor.ApplyState( eState.APPEAR, 0 );
			}
		}
		
		m_ListSummonActor.Clear();
	}
	
	/// <summary>
	/// Despawns the tracked effect, advances the pattern unless the boss's step changed during the
	/// skill, and then picks the follow-up. A move time leads to MOVE. A skill with no ready time
	/// starts at once inside this state. Any other skill goes to ATTACK_READY. A pattern with
	/// neither leaves the state unchanged.
	/// </summary>
	public virtual void NextPattern( BossActor entity ) {
		if ( null != m_pDevilFireEffect ) {
			EffectBase eb = m_pDevilFireEffect.GetComponent<EffectBase>();
			if ( null != eb ) {
				eb.Despawn();
			}
			else {
				GameParticleManager.Instance.Despawn( m_pDevilFireEffect );
			}
			
			m_pDevilFireEffect = null;
		}
		
		if ( m_ePrevStep == entity.eStep ) {
			entity.SetNextPattern();
		}
		
		DBC_Attribute_BossPattern	pPattern = entity.GetPattern();
		
		if ( 0 != pPattern.Move_Time ) {
			entity.ChangeState( eState.MOVE, pPattern.Move_Time );
		}
		else if ( 0 != pPattern.Skill ) {
			DBC_Attribute_BossSkill    pAttackInfo	= DBC_Attribute_BossSkill.GetById( pPattern.Skill );
			if ( null != pAttackInfo ) {
				if ( 0 == pAttackInfo.Ready_Time ) {
					// Grouped summons are released here because Anim_EventReciver clears
					// m_ListSummonActor without releasing them.
					foreach( GameActor pActor in m_ListSummonActor ) {
						if ( pActor.m_Group_ID > 0 ) {
							pActor.ApplyState( eState.APPEAR, 0 );
						}
					}
					
					m_ListSummonActor.Clear();
					
					// The continue time is passed as the arg, so the timer gets the same value
					// Anim_EventReciver would read itself; the cast to int drops any fraction.
					Anim_EventReciver( entity, (int) pAttackInfo.Skill_ContinueTime );
				}
				else {
					entity.ChangeState( eState.ATTACK_READY, pAttackInfo.Ready_Time );
				}
			}
		}
	}

	public override void Enter( BossActor entity, int arg ) {
		// Entry starts the skill at once with the caller's arg as a millisecond duration, 0
		// meaning the skill's own.
		Anim_EventReciver( entity, arg );
	}

	public override void OnShotEvent( BossActor entity, bool keep ) {
		// The animation shot event is where the skill actually takes effect.
		Fire_Particle( entity, keep );
	}

	public override void Exit( BossActor entity ) {
		// Leaving the state despawns the tracked effect and releases summons.
		ReleaseState( entity );
	}

	public override void UpdateState( BossActor entity ) {
		// An external state update ends the current skill at once and chains to the next pattern.
		NextPattern( entity );
	}
}
