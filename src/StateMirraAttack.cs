using UnityEngine;

// 거리 가깝게 끌어당기기,

public class StateMirraAttack : FSMState<GameActor>
{
    GameObject m_objAttacker;

    bool m_bAttack = false;

    float m_MoveSpeed;
    EffectBase m_Skillobj;

    bool start_Attack = false;

    /// <summary>
    /// 진입
    /// </summary>
    /// <param name="entity">GameActor</param>
    /// <param name="arg">유지 상태 시간 milisecond단위</param>
    public override void Enter(GameActor entity, int arg)
    {
        NextStateDeltaTime = 0;
        NextStateTime = entity.GetNPCData().SkillAniTime*0.001f;

        m_bAttack = false;
		bMoveAttack = false;

		Vector3 VbasePos = GameStageManager.Instance.Get_WaveManager.GetBasePosition( 1 );

		Type_MoveType Move_type = Type_MoveType.Class_None;

		if(entity.GetNPCData() != null)
			Move_type = (Type_MoveType)entity.GetNPCData().MoveType;

		// Unlike the other attacks there's no 0.1 slack, so the actor must be exactly at or past
		// the base depth to lunge.
		if( entity.transform.position.z <= VbasePos.z && Move_type != Type_MoveType.FB_Move )
		{
			start_Attack = false;

			bMoveAttack = true;
			NextStateTime = 1.5f;

			GameObject GagePos = Global.GetChildObject( entity.gameObject, "GaugePos" );
			
			if(GagePos != null)
			{
				Vector3 vPos = GagePos.transform.position;
				vPos.y += 0.3f;

				GameObject obj = GameParticleManager.Instance.Spawn( "ExclamationMark", vPos );
				
				obj.transform.parent = GagePos.transform;
			}
		}
		else
		{
            // The range check comes only on the firing branch, after the lunge test.
            if (ChackEntityCanAttackPlayZ(entity))
            {
                ReturnStateEnd(entity);
                return;
            }

            entity.ApplyAni( eMecanimState.Attack );

			// It fires only when at least 1.5 ahead of the base.
			if( entity.transform.position.z >= VbasePos.z + 1.5f )
			{
				m_bAttack = true;
			}
			else if( entity.transform.position.z < VbasePos.z + 1.5f )
			{
				ReturnStateEnd( entity );
			}
		}
    }
    
    public override void Update(GameActor am)
    {

		// After a 0.5 s warning the lunge starts.
		if( bMoveAttack && NextStateDeltaTime >= 0.5f )
		{
			if( start_Attack == false)
			{
				am.ApplyAni( eMecanimState.MoveAttack );
				
				Transform DummyObj = GamePoolManager.Instance.MainPool.Spawn( "Dummy");
				
				if(null != DummyObj)
				{
					am.Move_Dummy = DummyObj.gameObject;
					DummyObj.transform.position = am.transform.position;
					Animator anime = DummyObj.GetComponent< Animator >();
					
					if(null != anime)
						anime.SetBool( "Attack" , true );
					
					am.transform.parent = DummyObj;
					m_objAttacker = DummyObj.gameObject;
				}
				
				PlayerActor target = Global.GetPlayerActor();
				
				if( null != target )
				{
					// Speed is the starting distance divided by 1, covering the gap in about a
					// second. An 8 unit gap gives 8 units per second.
					m_MoveSpeed = ( target.transform.position - am.transform.position ).magnitude / 1f;
				}

				start_Attack = true;
			}
			else
			{
				PlayerActor target = Global.GetPlayerActor();
				
				if( null == target )
					return;
				
				Vector3 vTarDir = target.transform.position - m_objAttacker.transform.position;
				Vector3 vPlus = vTarDir.normalized * Time.smoothDeltaTime * m_MoveSpeed;
				am.transform.position += vPlus;
			}
		}

		AnimSpeed = am.GetAnimator ().speed;

        if (IsNextState())
        {
			ReturnStateEnd( am );
        }
    }
    
    // erase effect again when Deceased
    public override void Exit(GameActor am)
    {
		ReturnBaseMoove (am);

        if (null != m_Skillobj)
        {
            m_Skillobj.Despawn();
            m_Skillobj = null;
        }
    }

    public override void OnShotEvent( GameActor entity , bool keep )
    {
		// A lunging actor never casts the weaken.
		if( bMoveAttack )
			return;

        if (m_bAttack)
        {
            // The cooldown starts before the effect check, so it applies even when no effect name
            // is set.
            entity.NextActionTime = Time.time + entity.GetNPCData().AttackCooltime * 0.001f;

            if (0 < entity.GetNPCData().AttackEffect.Length)
            {
                GameParticleManager.Instance.Spawn (entity.GetNPCData().AttackEffect, entity.transform.position);

                // Without an actor manager, only the cast effect plays and nothing is weakened.
                if (null != GameStageManager.Instance.Get_WaveManager.actorMng)
                {
                    GameActor TargetActor = GameStageManager.Instance.Get_WaveManager.actorMng.GetCloseActor(entity.transform.position, entity.gameObject);
                    // With no nearby actor found, the caster weakens itself.
                    if (null == TargetActor)
                        TargetActor = entity;


                    GameParticleManager.Instance.Spawn("Mirra_Get_Buff", TargetActor.transform.position);


                    // The weaken uses the caster's ability, not the target's.
                    TargetActor.DoWeaken(entity.GetNPCData().Skill01);
                }
            }
        }
    }

    public virtual void ReturnStateEnd( GameActor entity )
    {
		if( bMoveAttack )
		{
			// The player is pushed by the collision size plus the delta size, then the actor
			// disappears.
			float distance = entity.GetNPCData().PrefabScale;
			
			if( entity.MonsterInfoData != null )
            distance += entity.MonsterInfoData.deltasize;
			
		Global.GetPlayerActor().OnTargetMoveDistance( distance );


            entity.ApplyState( eState.DISAPPEAR );
		}
		else
		{
			int delayTime = Random.Range ( entity.GetNPCData().MoveTimeMin, entity.GetNPCData().MoveTimeMax );
			
			entity.ApplyState( eState.MOVE, delayTime );
		}
    }   

    public override void UpdateState(GameActor entity)
    {
        ReturnStateEnd(entity);
    }
	// Whether the actor already stands within its own size of the player's depth.
	protected bool ChackEntityCanAttackPlayZ( GameActor entity )
	{
		PlayerActor pa = Global.GetPlayerActor();
		if( null == pa || null == entity.GetNPCData() )
			return false;
		return entity.transform.position.z - pa.transform.position.z <= entity.GetNPCData().PrefabScale;
	}

	// Leaving the attack puts the actor's animation back to its normal speed.
	protected void ReturnBaseMoove( GameActor entity )
	{
		entity.ReSetSuperAnimState();
	}
}
