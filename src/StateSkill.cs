/*
 * Holds two skill states. The summon skill spawns frozen minions at Pos1..PosN child points on
 * each shot event and switches them to APPEAR two seconds later, or as soon as the state ends. The
 * shield skill either charges the player, riding a pooled dummy and dealing damage before
 * disappearing, or fires an attack effect from range. Apart from the charge, both end by changing
 * to MOVE with a random value between the NPC's MoveTimeMin and MoveTimeMax.
 */
using UnityEngine;
using System.Collections.Generic;

public class StateReaperSkill : FSMState<GameActor>
{
	/// <summary>
	/// This is the Time.time at which the current minions get released, and 0 means no release is
	/// pending.
	/// </summary>
	float FireEndTime = 0;
	
	/// <summary>
	/// This becomes true once the batch is released, so Exit and ChangeToMoveState do not release
	/// it a second time.
	/// </summary>
	bool bComplete = false;
	
	List<GameActor> curActorList = new List<GameActor>();
	
	public StateReaperSkill()
	{}
	
	public override void Enter(GameActor entity,int arg)
	{
		NextStateDeltaTime = 0.0f;

		// Unlike the other timed states there is no default here, so an argument of 0 gives a
		// zero-length timer.
		NextStateTime = arg/1000.0f;
		
		FireEndTime = 0;
		
		curActorList.Clear();
		
		entity.ApplyAni( eMecanimState.Skill );
	}
	
	public override void Update (GameActor a)
	{
		AnimSpeed = a.GetAnimator().speed;
		
		if(IsNextState())
		{
			UpdateState(a);
		}
		else
		{
			SummonCheck();
		}
	}
	
	void SummonCheck()
	{
		// Example: a shot at Time.time 10 sets 12, and the first frame after 12 releases the
		// minions and resets the field to 0.
		if (FireEndTime != 0 && FireEndTime < Time.time )
		{
			SummonActorStart();
			
			FireEndTime = 0;
		}
	}
	
	public override void OnShotEvent(GameActor entity , bool keep)
	{
		entity.Skill_Shot_Count++;

		int SkillID = entity.GetNPCData().Skill01;
		
		DBC_Attribute_Skill skillInfo = DBC_Attribute_Skill.GetById(SkillID);
		if (skillInfo == null)
		{
			return;
		}

		DBC_Attribute_NPCAbility npcAbility = DBC_Attribute_NPCAbility.GetById(skillInfo.SummonAbility_ID);
		DBC_Attribute_NPCAI npcAI = DBC_Attribute_NPCAI.GetById(skillInfo.SummonAI_ID);
		
		NPCData npcData = new NPCData(npcAbility,npcAI);
		
		// SkillEffect_Value is the minion count. The loop starts at 1 to match the Pos1, Pos2...
		// child names, and all the minions share one NPCData.
		for(int i = 1 ; i <= skillInfo.SkillEffect_Value ; i++)
		{
			Transform sp = GamePoolManager.Instance.MainPool.Spawn(npcData.PrefabName);
			if (sp != null)
			{
				GameActor actor = sp.GetComponent<GameActor>();
				actor.Init(npcData);
				actor.UnivalID = 0;
				actor.UnitGroupRelationID = 1;
				actor.Init();  // 生まれたばっか.
				Vector3 pos = entity.transform.position;
				GameObject posGO = Global.GetChildObject( entity.gameObject , "Pos" + i.ToString() );
				if( null != posGO )
				{
					pos = posGO.transform.position;
					// If there is no matching PosN child, the minion spawns at the caster's own
					// position. If there is one, it is raised 0.5 above the ground at that child.
					pos.y = Global.GetGroundHeight(pos) + 0.5f;
				}
				Quaternion quaternion = Quaternion.identity;
				quaternion.eulerAngles = new Vector3(0,180,0);
				actor.transform.rotation = quaternion;
				actor.transform.position = pos;

				actor.Freeze(true);
				
				curActorList.Add(actor);

				// スポーン時エフェクト再生.
				pos.y -= 0.5f;
				GameParticleManager.Instance.Spawn( skillInfo.Skill_Start_Effect , pos );
				
				if( null != GameStageManager.Instance.Get_WaveManager && null != GameStageManager.Instance.Get_WaveManager.actorMng )
				{
					GameStageManager.Instance.Get_WaveManager.actorMng.InsertActor(actor);
				}
				
			}
		}
		
		bComplete = false;
		
		// Clearing bComplete arms a release of this batch two seconds later.
		FireEndTime = Time.time + 2;
	}
	
	void SummonActorStart()
	{
		bComplete = true;
		foreach(GameActor actor in curActorList)
		{
			// Only minions with a positive StatusUniqueID are switched.
			if( 0 < actor.StatusUniqueID )
			{
				actor.ChangeState(eState.APPEAR);
			}
		}
	}
	
	public override void Exit(GameActor entity)
	{
		if(!bComplete)
		{
			SummonActorStart();
			
			FireEndTime = 0;
		}
	}
	
	public virtual void ChangeToMoveState(GameActor entity)
	{
		if(!bComplete)
		{
			SummonActorStart();
			
			FireEndTime = 0;
		}
		
		// Random.Range with int arguments never returns MoveTimeMax itself.
		int arg = UnityEngine.Random.Range(entity.GetNPCData().MoveTimeMin,entity.GetNPCData().MoveTimeMax);
		entity.ChangeState(eState.MOVE,arg);
	}
	
	public override void UpdateState(GameActor entity)
	{
		ChangeToMoveState(entity);
	}
	
}

public class StateShieldSkill : FSMState<GameActor>
{
	/// <summary>
	/// This is the pooled Dummy that carries the actor during a charge, and Exit despawns it.
	/// </summary>
	private GameObject mDummy = null;
	
	private bool bShot = false;

	/// <summary>
	/// This is set when the charge starts as the distance to the player over 1.0, so a player 6
	/// units away gives 6 per second.
	/// </summary>
	private float moveSpeed = 0;

	private EffectBase ClickMarkEffect = null;	// クリックマークエフェクト.

	bool bFired = false;

	public StateShieldSkill()
	{}
	
	public override void Enter(GameActor entity,int arg)
	{
		NextStateDeltaTime = 0.0f;
		// The default timer is MoveTimeMax in seconds, and the charge branch overrides it with
		// 1.5.
		NextStateTime = entity.GetNPCData().MoveTimeMax / 1000.0f;
		
		bShot = false;
		bMoveAttack = false;
		
		Vector3 pvPos = GameStageManager.Instance.Get_WaveManager.GetPassivePos();
		
		Type_MoveType moveType = Type_MoveType.Class_None;
		if( entity.GetNPCData() != null )
		{
			moveType = (Type_MoveType)entity.GetNPCData().MoveType;
		}
		
		// Actors at or before the passive z charge unless their move type is FB_Move, and all
		// others attack in place.
		if( entity.transform.position.z <= pvPos.z && Type_MoveType.FB_Move != moveType )
		{
			bFired = false;
			bMoveAttack = true;
			NextStateTime = 1.5f;
			
			// ゲージ位置を取得.
			GameObject gazePosGO = Global.GetChildObject( entity.gameObject , "GaugePos" );
			if( null != gazePosGO )
			{
				Vector3 gazePos = gazePosGO.transform.position;
				gazePos.y += 0.3f;
				
				// !パーティクル再生.
				GameObject ClickMark = GameParticleManager.Instance.Spawn( "ExclamationMark" , gazePos );
				ClickMark.transform.parent = gazePosGO.transform;
			}
		}
		else
		{
			if (!entity.IsAnimator())
			{
				UpdateState(entity);
				return;
			}

			entity.ApplyAni(eMecanimState.Attack);
			
			// From 1.5 or more past the passive z the shot is armed. Nearer than that, UpdateState
			// ends the skill at once and goes to MOVE, as it also does when there is no animator.
			if(entity.transform.position.z >= pvPos.z + 1.5f)
			{
				// !射出移動.
				bShot = true;
			}
			else if (entity.transform.position.z < pvPos.z + 1.5f)
			{
				UpdateState(entity);
			}
		}
	}
	
	public override void Update (GameActor a)
	{
		// The charge begins once NextStateDeltaTime reaches 0.5, and before that the actor only
		// shows the exclamation mark.
		if( bMoveAttack && NextStateDeltaTime >= 0.5f )
		{
			// 移動攻撃開始.
			if( !bFired )
			{
				a.ApplyAni( eMecanimState.MoveAttack );

				Transform sp = GamePoolManager.Instance.MainPool.Spawn("Dummy");
				if (null != sp)
				{
					a.Move_Dummy = sp.gameObject;
					sp.transform.position = a.transform.position;
					
					Animator anim = sp.GetComponent<Animator>();
					if (null != anim)
					{
						anim.SetBool("Attack",true);
					}
					
					// Parenting the actor to the dummy lets the dummy's Attack animation carry it,
					// and Exit puts it back under the pool.
					a.transform.parent = sp;
				
					mDummy = sp.gameObject;
				}
				
				PlayerActor player = Global.GetPlayerActor();
				if (null != player)
				{
					moveSpeed = (player.transform.position - a.transform.position).magnitude / 1.0f;
				}
				
				bFired = true;
			}
			// 執行下.
			else
			{
				PlayerActor player = Global.GetPlayerActor();
				if (null == player)
				{
					return;
				}
				
				// The direction is measured from the dummy, while the step is added to the actor's
				// own position.
				Vector3 move = player.transform.position - mDummy.transform.position;
				Vector3 moveVelocity = move.normalized * Time.smoothDeltaTime * moveSpeed;

				a.transform.position += moveVelocity;
			}
		}
		
		AnimSpeed = a.GetAnimator().speed;
		
		if(IsNextState())
		{
			ChangeToMoveState(a);
		}
	}
	
	public override void Exit(GameActor entity)
	{
		if( bMoveAttack )
		{
			if (null == GamePoolManager.Instance.MainPool) return;
			if (null == GamePoolManager.Instance.MainPool) return;
			
			entity.transform.parent = GamePoolManager.Instance.MainPool.transform;

			if (null != mDummy)
			{
				GamePoolManager.Instance.MainPool.Despawn(mDummy.transform);
				mDummy = null;
			}
		}
		
		if (null != ClickMarkEffect)
		{
			ClickMarkEffect.StopRender();
			ClickMarkEffect = null;
		}
	}
	
	public override void OnShotEvent(GameActor entity , bool keep)
	{
		// 発射する.
		if( !bShot ) return;
		
		//エフェクト
		entity.StartTime = Time.time + entity.GetNPCData().SkillAniTime / 1000.0f;
		// The shot fires only when an attack effect name is set. The nearest other actor, or the
		// caster if none is found, runs SimpleGoTo with that effect.
		if (entity.GetNPCData().AttackEffect.Length > 0 )
		{
			if( null != GameStageManager.Instance.Get_WaveManager && null != GameStageManager.Instance.Get_WaveManager.actorMng )
			{
				GameActor tmp = GameStageManager.Instance.Get_WaveManager.actorMng.GetCloseActor(entity.transform.position,entity.gameObject);
				if(null==tmp)
				{
					tmp=entity;
				}
				tmp.SimpleGoTo(2.0f,entity.GetNPCData().AttackEffect);
			}
		}
	}
	
	public virtual void ChangeToMoveState(GameActor entity)
	{
		if( bMoveAttack )
		{
			// The charge damage is ShotDamage plus any buff AddAtk, so 10 plus 3 deals 13, and
			// then the charger disappears instead of moving.
			float skillAtk = entity.GetNPCData().ShotDamage;
			if (entity.BuffStatusInfo != null)
			{
				skillAtk += entity.BuffStatusInfo.AddAtk;
			}
			
			PlayerActor player = Global.GetPlayerActor();
			if (null != player)
			{
				player.OnDamage(skillAtk);
			}
			
			entity.ChangeState(eState.DISAPPEAR);
		}
		else
		{
			int arg = UnityEngine.Random.Range(entity.GetNPCData().MoveTimeMin,entity.GetNPCData().MoveTimeMax);
			entity.ChangeState(eState.MOVE,arg);
		}
	}
	
	public override void UpdateState(GameActor entity)
	{
		ChangeToMoveState(entity);
	}
}
