/*
 * Runs an NPC attack state that chooses on entry between a three-way ranged volley and a charge at
 * the player. Enter compares the actor's depth with wave base position 1. An actor at or just past
 * that line, whose move type is not FB_Move, gets a warning mark and the charge flag bMoveAttack.
 * Otherwise it plays its attack animation and, if it stands far enough back, arms m_bAttack for
 * OnShotEvent. Update drives the charge and ends the state when time runs out, and ReturnStateEnd
 * sends a charger to DISAPPEAR and any other actor back to MOVE.
 */
using UnityEngine;

// 거리 가깝게 끌어당기기,
public class StateDraculaAttack : FSMState<GameActor>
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
        // SkillAniTime is in milliseconds, so 1200 gives a 1.2 s state; the charge branch below
        // replaces this with a fixed 1.5 s.
        NextStateTime = entity.GetNPCData().SkillAniTime * 0.001f;


        m_bAttack = false;
		bMoveAttack = false;

		Vector3 VbasePos = GameStageManager.Instance.Get_WaveManager.GetBasePosition( 1 );
		
		NPCData pNPCInfo = entity.GetNPCData();

		Type_MoveType Move_type = Type_MoveType.Class_None;

		if(pNPCInfo != null)
			Move_type = (Type_MoveType)pNPCInfo.MoveType;

		// The 0.1 margin lets an actor slightly behind the line still charge: with base z 2 and
		// actor z 2.05, 1.95 <= 2 holds.
		if( entity.transform.position.z - 0.1f <= VbasePos.z && Move_type != Type_MoveType.FB_Move )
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
            // An actor already within its own size of the player's depth skips attacking, and the
            // return stops the rest of Enter from running.
            if(ChackEntityCanAttackPlayZ(entity))
            {
                ReturnStateEnd(entity);
                return;
            }


            entity.ApplyAni( eMecanimState.Attack );

			// Only an actor at least 1.5 past the base line is armed. With base z 2, an actor at z
			// 3 fails this and goes back to MOVE, while one at z 3.5 fires.
			if( entity.transform.position.z >= VbasePos.z + 1.5f )
			{
				m_bAttack = true;
			}
			else if( entity.transform.position.z < VbasePos.z + 1.5f )
			{
                ReturnStateEnd(entity);
            }
		}
	}
    
    public override void Update(GameActor am)
    {
		// The first 0.5 s of the 1.5 s charge is a wind-up while the warning mark shows.
		if( bMoveAttack && NextStateDeltaTime >= 0.5f )
		{
			if( start_Attack == false )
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
					// Dividing by 1 makes the speed equal to the starting distance per second, so
					// a player 6 units away is approached at 6 units/s.
					m_MoveSpeed = ( target.transform.position - am.transform.position ).magnitude / 1f;
				}

				start_Attack = true;
			}
			else
			{
				PlayerActor target = Global.GetPlayerActor();

				if( null == target )
					return;

				// The direction is measured from the dummy the actor was parented under, but the
				// step moves the actor itself.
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
		// Chargers never fire, and each shot from an armed actor pushes its next action time
		// AttackCooltime milliseconds ahead.
		if( bMoveAttack )
			return;

        if (m_bAttack)
        {
            entity.NextActionTime = Time.time + entity.GetNPCData().AttackCooltime * 0.001f;

            if (0 < entity.GetNPCData().AttackEffect.Length)
            {
                GameObject obj;

                GameObject objShotDummy = Global.GetChildObject(entity.gameObject, "Shot_Dummy");

                Vector3 vPos = entity.transform.position;

                if(null != objShotDummy)
                    vPos = objShotDummy.transform.position;

                // Spawns three copies of the effect, yawed -10, 0 and +10 degrees, from the
                // Shot_Dummy child or from the actor's own position.
                for ( int n = -1; n <= 1; ++n)
                {
                    Quaternion rotation = Quaternion.identity;

                    rotation.eulerAngles = new Vector3(0f , n * 10f , 0f);

                    obj = GameParticleManager.Instance.Spawn(entity.GetNPCData().AttackEffect, vPos , rotation);

                    if (null != obj)
                    {
                        EffectBase Eff = obj.GetComponent<EffectBase>();

                        // With keep set, m_Skillobj ends up holding the last of the three effects,
                        // which is the one Exit despawns.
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
    }

    public virtual void ReturnStateEnd(GameActor entity)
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
			// Integer Random.Range excludes the upper bound, so MoveTimeMin 500 and MoveTimeMax
			// 1000 give 500 to 999.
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
