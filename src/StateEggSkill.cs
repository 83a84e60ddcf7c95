/*
 * Runs an NPC skill state that either charges the player or fires a counted series of shots at
 * them. Enter resets the actor's shot counter and leaves straight away when the actor is already
 * close to the player's depth. Otherwise it chooses the charge or the shooting stance by comparing
 * the actor's depth with wave base position 1. While shooting, Update turns the actor toward the
 * player each frame, and each OnShotEvent fires at most one effect until SkillCountMax is used up.
 * When time runs out, ReturnStateEnd sends a charger to DISAPPEAR and a shooter back to MOVE.
 */
using UnityEngine;

// 거리 가깝게 끌어당기기,

public class StateEggSkill : FSMState<GameActor>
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
        NextStateTime = entity.GetNPCData().SkillAniTime * 0.001f;

        // The counter is stored on the actor and cleared here, so every entry starts a fresh
        // series of shots.
        entity.Skill_Shot_Count = 0;

        m_bAttack = false;
		bMoveAttack = false;

        // This check runs before the base-line test, so even an actor that would otherwise charge
        // leaves at once when it is already close to the player.
        if (ChackEntityCanAttackPlayZ(entity))
        {
            ReturnStateEnd(entity);
            return;
        }

        Vector3 VbasePos = GameStageManager.Instance.Get_WaveManager.GetBasePosition(1);

		NPCData pNPCInfo = entity.GetNPCData();
		
		Type_MoveType Move_type = Type_MoveType.Class_None;
		
		if(pNPCInfo != null)
			Move_type = (Type_MoveType)pNPCInfo.MoveType;

		// With base z 2, an actor at z 2.05 passes (1.95 <= 2) and charges, unless its move type
		// is FB_Move.
		if( entity.transform.position.z -0.1f <= VbasePos.z && Move_type != Type_MoveType.FB_Move )
		{
			start_Attack = false;

			bMoveAttack = true;
			// The charge lasts a fixed 1.5 s instead of SkillAniTime, and Update waits through the
			// first 0.5 s while the warning mark shows.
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
			entity.ApplyAni( eMecanimState.Attack );

			// Only an actor at least 1.5 past the base line is armed. Between 0.1 and 1.5 past it,
			// the actor starts its attack animation and is then sent straight back to MOVE.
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
		if( bMoveAttack )
		{
			if( NextStateDeltaTime >= 0.5f )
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

						// Once parented, the actor is carried by the dummy and its Animator, while
						// the step in the else branch moves the actor further.
						am.transform.parent = DummyObj;
						m_objAttacker = DummyObj.gameObject;
					}

					PlayerActor target = Global.GetPlayerActor();

					if( null != target )
					{
						// The speed equals the starting distance per second; for example, a player
						// 6 units away gives 6 units/s, which closes the gap in about a second.
						m_MoveSpeed = ( target.transform.position - am.transform.position ).magnitude / 1f;
					}

					start_Attack = true;
				}
				else
				{
					PlayerActor target = Global.GetPlayerActor();
					
					if( null == target )
						return;
					
					// The direction is measured from the dummy's position, but the step is added
					// to the actor.
					Vector3 vTarDir = target.transform.position - m_objAttacker.transform.position;
					Vector3 vPlus = vTarDir.normalized * Time.smoothDeltaTime * m_MoveSpeed;
					am.transform.position += vPlus;
				}
			}
		}
		else
		{
			 // A shooter turns only about the vertical axis: the yaw comes from LookRotation, and
			 // the current pitch and roll are copied back.
			 Vector3 vTarLook = ( Global.GetPlayerActor(). transform.position - am.transform.position );
				vTarLook.Normalize( );
				Vector3 vTarRot = Quaternion.LookRotation( vTarLook ).eulerAngles;
				vTarRot.x = am.transform.rotation.eulerAngles.x;
				vTarRot.z = am.transform.rotation.eulerAngles.z;
				am.transform.rotation = Quaternion.Euler ( vTarRot );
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
		if( bMoveAttack )
			return;

        if (m_bAttack)
        {
            // Once SkillCountMax shots are spent, an event only sets the cooldown. With a maximum
            // of 3, events one to three fire and the fourth starts AttackCooltime milliseconds of
            // waiting.
            if (entity.Skill_Shot_Count >= entity.GetNPCData().SkillCountMax)
            {
                entity.NextActionTime = Time.time + entity.GetNPCData().AttackCooltime * 0.001f;
                return;
            }

            ++entity.Skill_Shot_Count;

            if (0 < entity.GetNPCData().AttackEffect.Length)
            {
                // 걍 캐릭터의 방향이 뭘보고 있던지 간에 Player을 바라보게 만든다.
                Vector3 vTarLook = (Global.GetPlayerActor().transform.position - entity.transform.position);
                vTarLook.Normalize();
                Vector3 vTarRot = Quaternion.LookRotation(vTarLook).eulerAngles;
                vTarRot.x = entity.transform.rotation.eulerAngles.x;
                vTarRot.z = entity.transform.rotation.eulerAngles.z;
                entity.transform.rotation = Quaternion.Euler(vTarRot);


                GameObject objShotDummy = Global.GetChildObject(entity.gameObject, "Shot_Dummy");

                Vector3 vPos = entity.transform.position;

                if (null != objShotDummy)
                    vPos = objShotDummy.transform.position;

                Quaternion rotation = Quaternion.identity;
				// The effect's yaw is the actor's yaw minus 180, so it points opposite the actor's
				// facing; for example, a yaw of 30 gives -150.
				rotation.eulerAngles = new Vector3(0f, entity.transform.rotation.eulerAngles.y - 180f, 0f);

                GameObject obj = GameParticleManager.Instance.Spawn(entity.GetNPCData().AttackEffect, vPos , rotation);
                if (null != obj)
                {
                    EffectBase Eff = obj.GetComponent<EffectBase>();

                    // keep decides whether Exit will despawn this effect, and a later event
                    // without keep drops the reference.
                    if (keep)
                        m_Skillobj = Eff;
                    else
                        m_Skillobj = null;

                    if (null != Eff)
                    {
                        Eff.TargetCharacter = entity.gameObject;
                        Eff.Init(Global.GetPlayerActor().gameObject, Vector3.zero);
                    }
                }
            }
        }
    }

    public virtual void ReturnStateEnd( GameActor entity)
    {
		if( bMoveAttack )
		{
			// The player is given PrefabScale plus deltasize when MonsterInfoData exists, for
			// example 1.2 + 0.3 = 1.5.
			float distance = entity.GetNPCData().PrefabScale;

			if( entity.MonsterInfoData != null )
            distance += entity.MonsterInfoData.deltasize;

            Global.GetPlayerActor().OnTargetMoveDistance( distance );
         

            entity.ApplyState( eState.DISAPPEAR );
        }
        else
        {
            // Integer Random.Range excludes MoveTimeMax, so the delay runs from MoveTimeMin to
            // MoveTimeMax minus one.
            int delayTime = Random.Range(entity.GetNPCData().MoveTimeMin, entity.GetNPCData().MoveTimeMax);
            entity.ApplyState(eState.MOVE, delayTime);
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
