/*
 * Five finite-state-machine states drive a pet actor: standing, moving or wandering, a basic
 * attack, a data-driven skill, and a tired pause. Each Enter sets NextStateTime in seconds and
 * resets NextStateDeltaTime. Each Update checks IsNextState or its own exit condition, and each
 * UpdateState picks the next state through entity.ChangeState. The transitions here run STAND to
 * MOVE, MOVE to ATTACK or STAND, ATTACK to STAND, and both SKILL and TIRED back to MOVE. The
 * states share data through the PetActor: m_TargetEnemy set by SetAttackTarget, SkillTimer,
 * Skill_Execute_Count and Stamina. OnShotEvent, invoked from outside these classes, is where
 * attack damage and most skill effects are actually applied.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Runs one pet skill chosen by the Skill_Factor of the skill row loaded in Enter. Turn_MoveAttack
/// and Buff_Survive do work every frame, while the other factors act once in OnShotEvent.
/// UpdateState ends the skill by setting the cooldown and switching to MOVE.
/// </summary>
public class StatePetSkill : FSMState<PetActor>
{
    /// <summary>
    /// Enemy the Turn_MoveAttack skill is currently flying toward; set by MoveSkill and read every
    /// frame by UpdateMoveAttack.
    /// </summary>
    private GameObject m_targetAttackObject     = null;
    /// <summary>
    /// Previous hop target, handed to FindNearestTargetEnemy when the next hop is chosen.
    /// </summary>
    private GameObject m_beforTargetAttackObject= null;
    /// <summary>
    /// Hop speed in units per second, Skill_Value divided by 1000; for example a Skill_Value of
    /// 8000 gives 8.
    /// </summary>
    private float m_fMoveAttackSpeed = 0.0f;

    /// <summary>
    /// Skill row loaded in Enter from PetData.SkillID01; every helper returns early while it is
    /// null.
    /// </summary>
    private DBC_Attribute_PetSkill petSkillAttribute = null;

    /// <summary>
    /// Effect parented to the pet for Turn_MoveAttack only, so it travels with it; despawned and
    /// cleared in both Exit and UpdateState.
    /// </summary>
    private GameObject m_objSkillEffect = null;

    /// <summary>
    /// Spawns the item given by drop_id from the main pool and hands it to its BubbleItem; an id of
    /// 0, a missing pool or an unknown id drops nothing.
    /// </summary>
    private void DropSkill(PetActor entity, int drop_id)
    {
        if (0 == drop_id)
            return;

        if (null == GamePoolManager.Instance.MainPool)
            return;

        DBC_Attribute_IngameItem IngameAttr = DBC_Attribute_IngameItem.GetById(drop_id);
        if (null == IngameAttr)
            return;

        // Gold drops count as executions, which Enter and UpdateState compare against
        // Limit_Skill_Count for buff pets; the count rises even if the prefab lookup below spawns
        // nothing.
        if (IngameAttr.Item_Type == (int)Type_Item.Gold)
        {
            entity.Skill_Execute_Count++;
        }

        Transform objTransform = GamePoolManager.Instance.MainPool.prefabs[IngameAttr.Prefab];
        if (null != objTransform)
        {
            Transform objItem = GamePoolManager.Instance.MainPool.Spawn(objTransform);
            BubbleItem bubbleItem = objItem.GetComponent<BubbleItem>();
            if (null != bubbleItem)
            {
                // The item is placed at the pet's position but Init receives a point 0.5 higher; a
                // pet at y 1 passes y 1.5.
                Vector3 vPos = entity.transform.position;
                vPos.y += 0.5f;
                objItem.position = entity.transform.position;
                bubbleItem.Init(IngameAttr, vPos);
            }
            else
            {
                // Without a BubbleItem the spawned object is returned to the pool rather than left
                // spawned.
                GamePoolManager.Instance.MainPool.Despawn(objItem);
            }
        }
    }

    /// <summary>
    /// Picks a part of a target according to the factor, turns the pet to face it and fires
    /// Skill_Fire_Effect at it; if nothing is found the skill ends at once through UpdateState.
    /// </summary>
    private void TargetSkill(PetActor entity)
    {
        if (null == petSkillAttribute)
            return;

        GameObject objTargetEnemy = null;

        Type_PetSkillFactor fSkillFactor = (Type_PetSkillFactor)petSkillAttribute.Skill_Factor;
        //타겟을 찾아라.
        switch (fSkillFactor)
        {
            // Uses the pet's own current target, refreshed just before by SetAttackTarget.
            case Type_PetSkillFactor.TargetAttack:
                {
                    //현재 타겟을 구한다.
                    entity.SetAttackTarget(); 
                    if (null != entity.m_TargetEnemy)
                    {
                        ActorPart[] FindActorPart = entity.m_TargetEnemy.GetComponentsInChildren<ActorPart>();
                        // The loop does not break, so the last non-head ActorPart wins, and any
                        // non-weak-point BossPartInfo found afterwards overrides it.
                        for (int i = 0; i < FindActorPart.Length; ++i)
                        {
                            if (FindActorPart[i].bHead == false)
                                objTargetEnemy = FindActorPart[i].gameObject;
                        }
                        BossPartInfo[] FindPart = entity.m_TargetEnemy.GetComponentsInChildren<BossPartInfo>();
                        for (int i = 0; i < FindPart.Length; ++i)
                        {
                            if (FindPart[i].bWeakPoint == false)
                                objTargetEnemy = FindPart[i].gameObject;
                        }
                    }
                }
                break;
            case Type_PetSkillFactor.Turn_TargetAttack://회전 이동 공격 스킬
                {
                    // Unlike TargetAttack this ignores m_TargetEnemy and takes the nearest enemy,
                    // passing null as the previous target.
                    GameObject oTarget = entity.FindNearestTargetEnemy(null);
                    if (null != oTarget)
                    {
                        ActorPart[] FindActorPart = oTarget.GetComponentsInChildren<ActorPart>();
                        for (int i = 0; i < FindActorPart.Length; ++i)
                        {
                            if (FindActorPart[i].bHead == false)
                                objTargetEnemy = FindActorPart[i].gameObject;
                        }
                        BossPartInfo[] FindPart = oTarget.GetComponentsInChildren<BossPartInfo>();
                        for (int i = 0; i < FindPart.Length; ++i)
                        {
                            if (FindPart[i].bWeakPoint == false)
                                objTargetEnemy = FindPart[i].gameObject;
                        }


                    }
                }
                break;
            case Type_PetSkillFactor.ChildRescue:
                {
                    if (null == GameStageManager.Instance.CurrentStage)
                    {
                        UpdateState(entity);
                        return;
                    }
                    if (null == GameStageManager.Instance.CurrentStage.actorMng)
                    {
                        UpdateState(entity);
                        return;
                    }
                    //가장 가까운 타겟 시민을 UP가 죽이면 안됨.
                    GameActor objCitizen = GameStageManager.Instance.CurrentStage.actorMng.GetCloseRescueActor(entity.transform.position);
                    if (null != objCitizen)
                    {
                        ActorPart[] FindActorPart = objCitizen.GetComponentsInChildren<ActorPart>();
                        for (int i = 0; i < FindActorPart.Length; ++i)
                        {
                            if (true == FindActorPart[i].bHead)
                            {
                                objTargetEnemy = FindActorPart[i].gameObject;
                                break;
                            }
                        }
                    }
                }
                break;
            case Type_PetSkillFactor.PeneAttack:
                {
                    GameObject oTarget = entity.FindNearestTargetEnemy(null);
                    if (null != oTarget)
                    {
                        ActorPart[] FindActorPart = oTarget.GetComponentsInChildren<ActorPart>();
                        for (int i = 0; i < FindActorPart.Length; ++i)
                        {
                            if (FindActorPart[i].bHead == false)
                                objTargetEnemy = FindActorPart[i].gameObject;
                        }
                        BossPartInfo[] FindPart = oTarget.GetComponentsInChildren<BossPartInfo>();
                        for (int i = 0; i < FindPart.Length; ++i)
                        {
                            if (FindPart[i].bWeakPoint == false)
                                objTargetEnemy = FindPart[i].gameObject;
                        }

                    }
                }
                break;
        }

        // Reached when the factor matched no case or no suitable part existed.
        if (null == objTargetEnemy)
        {
            UpdateState(entity);
            return;
        }

        //타겟을 향해 방향전환.
        Vector3 Direction = objTargetEnemy.transform.position - entity.transform.position;
        entity.transform.rotation = Quaternion.LookRotation(Direction);


        Vector3 vPos = entity.transform.position;
        // The Shot_Dummy child, when present, is the launch point; otherwise the pet's own
        // position is used.
        GameObject objShotDummy = Global.FindChildObject(entity.gameObject, "Shot_Dummy");
        if (null != objShotDummy)
        {
            vPos = objShotDummy.transform.position;
        }

        GameObject objSkillEffect = GameParticleManager.Instance.Spawn(petSkillAttribute.Skill_Fire_Effect, vPos);
        if (null != objSkillEffect)
        {
            EffectBase objEffectBase = objSkillEffect.GetComponent<EffectBase>();
            if (null != objEffectBase)
            {
                objEffectBase.TargetCharacter     = entity.gameObject;
                objEffectBase.iSkillID         = petSkillAttribute.ID;
                // The effect is aimed at the chosen part object and its position at firing time.
                objEffectBase.Init(objTargetEnemy, objTargetEnemy.transform.position);  //초기화호 출동 
            }
        }
    }

    /// <summary>
    /// Damages every live, appeared actor whose horizontal distance to the pet is at most
    /// Dmg_Radius, and spawns the fire effect at the pet without keeping a reference to it.
    /// </summary>
    private void AreaCircleSkill(PetActor entity)
    {
        if (null == petSkillAttribute) return;

        if (null == GameStageManager.Instance.CurrentStage) return;
        if (null == GameStageManager.Instance.CurrentStage.actorMng) return;

        GameObject objSkillEffect = GameParticleManager.Instance.Spawn(petSkillAttribute.Skill_Fire_Effect, entity.transform.position);
        List<GameActor> actors = GameStageManager.Instance.CurrentStage.actorMng.GetAllActors();


        //모든 몬스터를 검사한다..
        foreach (GameActor actor in actors)
        {
            if (actor.IsAlive() && actor.HP > 0 && actor.m_bAppear == true)
            {

                Vector3 vTarget = actor.transform.position;
                Vector3 vPlayer = entity.transform.position;
                // Heights are zeroed so only ground-plane distance counts. A pet at (0,5,0) and an
                // actor at (3,0,4) are 5 apart, so with Dmg_Radius 5 the actor is hit because the
                // test is inclusive.
                vTarget.y = 0.0f;
                vPlayer.y = 0.0f;
                float ESdistance = Mathf.Abs(Vector3.Distance(vTarget, vPlayer));
                if (ESdistance <= petSkillAttribute.Dmg_Radius)
                {
                    // Damage is reported at the actor's own position.
                    actor.OnDamage(petSkillAttribute.Dmg, actor.transform.position, false);
                }
            }
        }
    }
    /// <summary>
    /// Chooses the next hop target for Turn_MoveAttack. The current target becomes the previous one
    /// first, and if no enemy is found the skill ends through UpdateState.
    /// </summary>
    private void MoveSkill(PetActor entity)
    {
        if (null == petSkillAttribute)
                return;

        m_beforTargetAttackObject = m_targetAttackObject;


        GameObject objTarget = entity.FindNearestTargetEnemy(m_beforTargetAttackObject);

        if (null == objTarget)
        {
            UpdateState(entity);
            return;
        }

        m_targetAttackObject    = objTarget;
        // Recomputed on each hop from the same Skill_Value.
        m_fMoveAttackSpeed = (float)petSkillAttribute.Skill_Value/1000.0f;
    }

    //타겟객체에 이동하는 루틴.
    private void UpdateMoveAttack(PetActor entity)
    {
        // Moves the pet toward m_targetAttackObject by speed times Time.smoothDeltaTime each
        // frame; it relies on MoveSkill having set a target in Enter.
        if (null == petSkillAttribute)
            return;

        Vector3 Direction = m_targetAttackObject.transform.position - entity.transform.position;
        Vector3 MoveTargetDir = Direction.normalized * Time.smoothDeltaTime * m_fMoveAttackSpeed; 

        // Arrival test: if this frame's step would reach or pass the target, the pet snaps onto
        // it. With speed 8 and a 0.02 s frame the step is 0.16, so a target 0.1 away is reached
        // now while one 0.3 away is not.
        if (MoveTargetDir.magnitude >= Direction.magnitude)
        {
            entity.transform.position = m_targetAttackObject.transform.position;
            GameActor enemy = m_targetAttackObject.GetComponent<GameActor>();
            if (null != enemy)
            {
                // One hit per arrival. MoveSkill then picks the next target, chaining hops until
                // IsNextState ends the skill or no enemy remains.
                enemy.OnDamage(petSkillAttribute.Dmg, entity.transform.position, false);
            }
            MoveSkill(entity);
        }
        else
        {
            entity.transform.position = entity.transform.position + MoveTargetDir;
        }

        // Direction was taken before the move, so the pet faces the target it was heading for on
        // this frame.
        entity.transform.rotation = Quaternion.LookRotation(Direction);
    }

    /// <summary>
    /// Fires the skill effect from the Shot_Dummy point or the pet's position. The effect gets its
    /// owner and skill ID, but Init is given no target and Vector3.zero.
    /// </summary>
    private void DirectionSkill(PetActor entity)
    {
        if (null == petSkillAttribute)
            return;

        Vector3 vPos = entity.transform.position;
        GameObject objShotDummy = Global.FindChildObject(entity.gameObject, "Shot_Dummy");
        if (null != objShotDummy)
        {
            vPos = objShotDummy.transform.position;
        }
        GameObject objSkillEffect = GameParticleManager.Instance.Spawn(petSkillAttribute.Skill_Fire_Effect, vPos);
        if (null != objSkillEffect)
        {
            EffectBase objEffectBase = objSkillEffect.GetComponent<EffectBase>();
            if (null != objEffectBase)
            {
                objEffectBase.TargetCharacter = entity.gameObject;
                objEffectBase.iSkillID = petSkillAttribute.ID;
                objEffectBase.Init(null, Vector3.zero);  //초기화호 출동 
            }
        }
    }



    /// <summary>
    /// Loads the skill, sets its duration and does the start-up work for per-frame factors; any
    /// failed check leaves at once through UpdateState, which also starts the cooldown.
    /// </summary>
    public override void Enter(PetActor entity, int arg)
    {
        if (null == GameStageManager.Instance.CurrentStage)
        {
            UpdateState(entity);
            return;
        }
        if (null == GameStageManager.Instance.CurrentStage.actorMng)
        {
            UpdateState(entity);
            return;
        }

        petSkillAttribute = DBC_Attribute_PetSkill.GetById(entity.PetData.SkillID01);
        if (null == petSkillAttribute)
        {
            UpdateState(entity);
            return;
        }


        // A buff pet that has reached Limit_Skill_Count skips the skill; UpdateState then gives it
        // the oversized SkillTimer.
        if (true == entity.IsBuffPet && entity.Skill_Execute_Count >= entity.Limit_Skill_Count)
        {
            UpdateState(entity);
            return;
        }
        

        // Skill_ContinueTime is divided by 1000, so 2500 gives a 2.5 second skill.
        NextStateTime = (float)petSkillAttribute.Skill_ContinueTime / 1000;
        NextStateDeltaTime = 0.0f;

        entity.SetAnimationIndex(PetActor.Pet_State.SKILL);


        m_objSkillEffect = null;
        Type_PetSkillFactor fSkillFactor = (Type_PetSkillFactor)petSkillAttribute.Skill_Factor;
        if (Type_PetSkillFactor.Turn_MoveAttack == fSkillFactor)
        {
            // If MoveSkill then finds no target, UpdateState despawns this effect straight away.
            m_objSkillEffect = GameParticleManager.Instance.Spawn(petSkillAttribute.Skill_Fire_Effect, entity.transform.position);
            if (null != m_objSkillEffect)
                m_objSkillEffect.transform.parent = entity.transform;   
            MoveSkill(entity);
        }
        else if(Type_PetSkillFactor.Buff_Survive == fSkillFactor)
        {
            // Scaled time stays frozen until Exit sets it back to 1.0, and Update keeps this pet's
            // machine running meanwhile.
            Time.timeScale = 0.0f;  //모든 오브젝트 타임 스케일에 영향을 받음.
        }
    }

    /// <summary>
    /// Ends the skill when IsNextState returns true. Before that, only Turn_MoveAttack and
    /// Buff_Survive need per-frame work; other factors wait for OnShotEvent and the timer.
    /// </summary>
    public override void Update(PetActor a)
    {
        if (null == GameStageManager.Instance.CurrentStage)
        {
            UpdateState(a);
            return;
        }
        if (null == GameStageManager.Instance.CurrentStage.actorMng)
        {
            UpdateState(a);
            return;
        }
        if (IsNextState())
        {
            UpdateState(a);
        }
        else
        {
            if (null != petSkillAttribute)
            {
                Type_PetSkillFactor fSkillFactor = (Type_PetSkillFactor)petSkillAttribute.Skill_Factor;
                if (Type_PetSkillFactor.Turn_MoveAttack == fSkillFactor)
                {
                    UpdateMoveAttack(a);
                }
                else if(Type_PetSkillFactor.Buff_Survive == fSkillFactor)
                {
                    // With Time.timeScale at 0 the scaled delta is zero, so the state machine is
                    // advanced with RealTime.deltaTime instead.
                    a.m_StateMachine.Update(RealTime.deltaTime);
                }
            }
            
        }
    }

    /// <summary>
    /// Undoes what Enter started: the time scale goes back to 1.0 for Buff_Survive, and the follow
    /// effect returns to the particle pool.
    /// </summary>
    public override void Exit(PetActor entity)
    {
        //펫 스킬 타입에 따른 종료처리로 상태 추가시 합니다..
        if (null != petSkillAttribute)
        {
            Type_PetSkillFactor fSkillFactor = (Type_PetSkillFactor)petSkillAttribute.Skill_Factor;
            if (Type_PetSkillFactor.Buff_Survive == fSkillFactor)
            {
                Time.timeScale = 1.0f;  //모든 오브젝트 타임 스케일에 영향을 받음..
            }
        }
        if (null != m_objSkillEffect)
        {
            GameParticleManager.Instance.Despawn(m_objSkillEffect);   //파티클 다시 삭제
            m_objSkillEffect = null;
        }
        return;
    }

    //스킬 진행
    //keep 스킬을 유지하여 다음 이벤트까지 참조 유지해둔다 : attack 과 관련이 있으나 여기서는 관계없다.
    //보조 : skill이 OnShotEvent 이벤트가 없을시(없어도 스킬 적용후)
    public override void OnShotEvent(PetActor entity, bool keep)
    {
        // Applies the skill's effect once, dispatched on Skill_Factor; the keep flag is not read
        // here.
        if(null == petSkillAttribute)
            return;
        if (null == GameStageManager.Instance.CurrentStage)
        {
            UpdateState(entity);
            return;
        }
        if (null == GameStageManager.Instance.CurrentStage.actorMng)
        {
            UpdateState(entity);
            return;
        }

        Type_PetSkillFactor fSkillFactor = (Type_PetSkillFactor)petSkillAttribute.Skill_Factor;
        switch (fSkillFactor)
        {
            case Type_PetSkillFactor.Make_Item:       //코인을 획득함.
                // Skill_Value is read as an IngameItem id here. Other factors use it as a hop
                // speed, a recovery time or the argument to the player's OnSkill.
                DropSkill(entity, petSkillAttribute.Skill_Value);
                break;

            case Type_PetSkillFactor.TargetAttack:
            case Type_PetSkillFactor.Turn_TargetAttack:
            case Type_PetSkillFactor.ChildRescue:
            case Type_PetSkillFactor.PeneAttack:
                //이펙트를 생성하면서 타격함. 
                //Effect_Skeleton_TargetBO_Pet은 3개의 이펙트로 구성되어있는데 1은 바닥 나머지 2개는 Enemy에 달려있슴. 
                TargetSkill(entity);
                break;

            case Type_PetSkillFactor.Twist:   //한방향으로 타격 이펙트 방식
                DirectionSkill(entity);
                break;

            case Type_PetSkillFactor.Circle_AreaAttack:     //주변에 이펙트 방식 --> 다사용하지는 않지만 처리하는게 간편함.
                AreaCircleSkill(entity);
                break;
            case Type_PetSkillFactor.AllStop:
                { 
                    // Skill_ContinueTime goes to Stop, Slow and Stun unchanged, not divided by
                    // 1000 as it is for NextStateTime.
                    GameStageManager.Instance.CurrentStage.actorMng.Stop((float)petSkillAttribute.Skill_ContinueTime);
                }
                break;
            case Type_PetSkillFactor.Slow:
                {
                    GameStageManager.Instance.CurrentStage.actorMng.Slow((float)petSkillAttribute.Skill_ContinueTime);
                }
                break;
            case Type_PetSkillFactor.Stun:
                {
                    GameStageManager.Instance.CurrentStage.actorMng.Stun((float)petSkillAttribute.Skill_ContinueTime);
                }
                break;
            case Type_PetSkillFactor.Buff_Survive:
                {
                    // Skill_Value becomes the player's recovery time before AppendRecoveryHP is
                    // called.
                    Global.GetPlayerActor().m_fHPRecoveryTime = petSkillAttribute.Skill_Value;
                    Global.GetPlayerActor().AppendRecoveryHP();

                    GameStageManager.Instance.bAlwaysShowBoss = false; //(스테이지 연출 BOSS 살려두면 한방에 넘어가서 일단 많도록 스킬쓸 때 연출 중지)

                    MoveCamera moveCamera = Camera.main.GetComponent<MoveCamera>();
                    moveCamera.LookAtEnable(false);
                    GameObject objScene = GameObject.Find("SceneGame");
                    // If the SceneGame object or component is missing, the method returns here,
                    // after the recovery and camera changes have already been made.
                    if (null == objScene)
                        return;
                    SceneGame scene = objScene.GetComponent<SceneGame>();
                    if (null == scene)
                        return;
                    scene.InitCountUI(3.0f);//타임아웃 초기화

                }
                break;
            case Type_PetSkillFactor.Buff_Demage:
                {
                    PlayerActor player = Global.GetPlayerActor();
                    if(null != player)
                        player.GetSkill().OnSkill(petSkillAttribute.Skill_Value, Vector3.zero, null);
                }
                break;
        }

        // Only these screen-wide factors get a second effect attached to the camera's
        // Effect_Position child.
        if (fSkillFactor == Type_PetSkillFactor.AllStop || fSkillFactor == Type_PetSkillFactor.Slow
            || fSkillFactor == Type_PetSkillFactor.Stun
            || fSkillFactor == Type_PetSkillFactor.Buff_Demage)
        {
            GameObject objSkillPos = Global.FindChildObject(Camera.main.gameObject, "Effect_Position");
            if (null != objSkillPos)
            {
                GameObject objSkillEffect = GameParticleManager.Instance.Spawn(petSkillAttribute.Skill_Fire_Effect, objSkillPos.transform.position);
                if (null != objSkillEffect)
                {
                    ParticleAutoDestruct objParticleAutoDestruct = objSkillEffect.GetComponent<ParticleAutoDestruct>();
                    // The effect's own auto-destruct component is removed and replaced by a timed
                    // one, so its lifetime comes from SetRemoveTime with Skill_ContinueTime.
                    Object.Destroy(objParticleAutoDestruct);    //시간 파티클로 제거 처리

                    ParticleAutoTimeDestruct objParticleAutoTimeDestruct = objSkillEffect.AddComponent<ParticleAutoTimeDestruct>();
                    if (null != objParticleAutoTimeDestruct)
                    {
                        objParticleAutoTimeDestruct.SetRemoveTime(petSkillAttribute.Skill_ContinueTime);
                    }
                    // Parented after setup so the effect moves with the camera.
                    objSkillEffect.transform.parent = objSkillPos.transform;  //카메라 robot 에 붙이는것.
                }
            }
        }

    }

    //다음 액션을 결정함 UpdateState가 끝나면 OnTransition호출됨. 필요 룰일경우 구현 
    //스킬 이펙트를 정리하고 스킬 쿨타임을 설정한 뒤 이동 상태로 전환
    public override void UpdateState(PetActor entity)
    {
        // Returned to the particle manager's transform before despawning, so the pooled effect no
        // longer hangs under the pet.
        if (null != m_objSkillEffect)
        {
            m_objSkillEffect.transform.parent = GameParticleManager.Instance.transform;
            GameParticleManager.Instance.Despawn(m_objSkillEffect);
            m_objSkillEffect = null;
        }

        if (true == entity.IsBuffPet)
        {
            // A buff pet at its execution limit gets a SkillTimer of 10,000,000 instead of a
            // cooldown; below the limit SkillTimer is not touched here.
            if (entity.Skill_Execute_Count >= entity.Limit_Skill_Count)
                entity.SkillTimer = 10000000.0f;
        }
        else
        {
            //펫 쿨타임 아티펙트 효과
            int valueArtifact = (int)PlayerArtifact.GetValue(Type_Entity.None, Type_Artifact_SkillFactor.Pet_Cooltime, entity.PetData.Skill_Time);
            entity.SkillTimer = (entity.PetData.Skill_Time + valueArtifact) / 1000.0f;
        }
        // Every exit from the skill, including early failures in Enter, OnShotEvent or the
        // helpers, ends in MOVE.
        entity.ChangeState(eState.MOVE);
    }


}




/// <summary>
/// Basic attack: Enter validates the target and starts the animation, and OnShotEvent deals the
/// hit. The state returns to STAND when its Attack_Contime timer runs out or the target turns out
/// invalid.
/// </summary>
public class StatePetAttack : FSMState<PetActor>
{
    //이펙트 
    private EffectBase m_objEffectBase  = null;

    //시작할때 뭔기 설정할 경우
    public override void Enter(PetActor entity, int arg)
    {
        NextStateDeltaTime  = 0.0f;
        // Attack_Contime is divided by 1000, so 800 gives 0.8 seconds.
        NextStateTime       = (float)entity.PetData.Attack_Contime / 1000;
        
        // Every failed check sends the pet back to STAND.
        if(false == entity.IsTargetFind())
        {
            UpdateState(entity);
            return;
        }

        //유효 타겟 인지 검사
        if (null == entity.m_TargetEnemy)
        {
            UpdateState(entity);
            return;
        }

        GameActor enemy = entity.m_TargetEnemy.GetComponent<GameActor>();
        if (null != enemy)
        {
            // A normal enemy must have HP left and have appeared; a boss must have Boss_HP left
            // and IsTransparentAttack true. A target with both components is checked against both.
            // One with neither gets no attack animation but still waits out the timer.
            if (enemy.HP <= 0 || false == enemy.m_bAppear)
            {
                UpdateState(entity);
                return;
            }
            entity.SetAnimationIndex(PetActor.Pet_State.ATTACK);

            // AttackCooltime records Time.time at the start of the attack.
            entity.AttackCooltime = Time.time;
        }

        BossActor boss = entity.m_TargetEnemy.GetComponent<BossActor>();
        if (null != boss)
        {
            if (boss.Boss_HP <= 0 || false == boss.IsTransparentAttack)
            {
                UpdateState(entity);
                return;
            }
            entity.SetAnimationIndex(PetActor.Pet_State.ATTACK);
            entity.AttackCooltime = Time.time;
        }

        
    }




    //업데이트
    public override void Update(PetActor a)
    {
        //상태 변경 검사
        if (IsNextState())
        {
            UpdateState(a);    //제일 처음으로 일단 돌아간다. 몬스터 발견을 하나, 어떠한 이벤트의 지연시간이 지나면 Move로 이동
        }

    }

    public override void Exit(PetActor a)
    {
        // Removes the effect stored by OnShotEvent when keep was true.
        if (null != m_objEffectBase)
        {
            GameParticleManager.Instance.Despawn(m_objEffectBase.gameObject);    //파티클 제거 또는 파티클이 끝나는 이벤트 발생 
            m_objEffectBase = null;
        }
        return;
    }

    //스킬 진행
    //keep : aggro에 영향 : 마지막에 이펙트참조 넘길지 결정
    public override void OnShotEvent(PetActor entity, bool keep)
    {
        // Re-validates the target at the moment of the hit, since it may have changed since Enter.
        if (null == entity.m_TargetEnemy)
        {
            UpdateState(entity);
            return;
        }

        if (null != entity.m_TargetEnemy)
        {
            GameActor enemy = entity.m_TargetEnemy.GetComponent<GameActor>();
            if (null != enemy)
            {
                if (enemy.HP <= 0 || false == enemy.m_bAppear)
                {
                    UpdateState(entity);
                    return;
                }
            }
            BossActor boss = entity.m_TargetEnemy.GetComponent<BossActor>();
            if (null != boss)
            {
                if (boss.Boss_HP <= 0 || false == boss.IsTransparentAttack)
                {
                    UpdateState(entity);
                    return;
                }
            }

            Vector3 vPosTarget = entity.m_TargetEnemy.transform.position;
            Vector3 vPetPos = entity.transform.position;
            GameObject objShotDummy = Global.FindChildObject(entity.gameObject, "Shot_Dummy");
            if (null != objShotDummy)
            {
                vPetPos = objShotDummy.transform.position;
            }
            // The attack effect is spawned for any AttackType when Attack_Effect is non-empty, but
            // only type 2 gets a target through EffectBase.Init.
            if (entity.PetData.Attack_Effect.Length > 0)
            {
                GameObject objSkillEffect = GameParticleManager.Instance.Spawn(entity.PetData.Attack_Effect, vPetPos);
                if (entity.PetData.AttackType == 2)
                {
                    if (null != objSkillEffect)
                    {
                        EffectBase objEffectBase = objSkillEffect.GetComponent<EffectBase>();
                        if (null != objEffectBase)
                        {
                            objEffectBase.TargetCharacter = entity.gameObject;
                            objEffectBase.Init(entity.m_TargetEnemy, entity.m_TargetEnemy.transform.position);  //초기화호출
                            // Keeping the reference lets Exit despawn this effect when the state
                            // ends.
                            if (keep)
                                m_objEffectBase = objEffectBase;
                        }
                    }
                }
            }
            //근접형이면 직접 몬스터에 데미지를 발생 시킴 
            if (entity.PetData.AttackType == 1)
            {
                int AttackPoint = entity.PetData.Dmg;
                //펫 아티펙트 효과
                int valueArtifact = (int)PlayerArtifact.GetValue(Type_Entity.None, Type_Artifact_SkillFactor.Pet_Attack, AttackPoint);
                AttackPoint += valueArtifact;
                // A GameActor component takes priority; BossActor.OnHit is used only when there is
                // none.
                if (null != enemy)
                {
                    enemy.OnDamage(AttackPoint, entity.m_TargetEnemy.transform.position, false);
                }
                else if (null != boss)
                {
                    boss.OnHit(AttackPoint, entity.m_TargetEnemy.transform.position, false);
                }
                Vector3 targetTop = entity.m_TargetEnemy.transform.position;
                // The hit effect appears 0.7 above the target's position.
                targetTop.y += 0.7f;
                GameParticleManager.Instance.Spawn(entity.PetData.Hit_Effect, targetTop);
            }

            // Both heights are zeroed so the pet turns only around the vertical axis.
            vPosTarget.y = 0.0f;
            Vector3 vPosPet		 = entity.transform.position;
            vPosPet.y			 = 0.0f;
            Vector3 Direction	 = vPosTarget - vPosPet;
            entity.transform.rotation = Quaternion.LookRotation(Direction);
        }
    }

    //다음 액션을 결정함 UpdateState가 끝나면 OnTransition호출됨. 필요 룰일경우 구현 
    public override void UpdateState(PetActor entity)
    {
        entity.ChangeState(eState.STAND);

    }
}

//몹따라다니면서 근접공격
public class StatePetMove : FSMState<PetActor>
{
    /// <summary>
    /// Point the pet steers toward while chasing: Attack_Range ahead of the target along the
    /// target's forward axis.
    /// </summary>
    private Vector3 ChaseTargetPos;
    /// <summary>
    /// Wander direction, kept at exactly (-1,0,0) or (1,0,0) so the equality tests in Update hold.
    /// </summary>
    private Vector3 m_Dir;
    //시작할때 뭔기 설정할 경우
    public override void Enter(PetActor entity, int arg)
    {

        // Wandering lasts 3 seconds before UpdateState, and chasing lasts 2 seconds.
        NextStateTime      = 3.0f;
        NextStateDeltaTime = 0.0f;


        if (null != entity.m_TargetEnemy)
        {
            NextStateTime = 2.0f;
        }
        else
        {
            // Wandering needs the room manager's waypoints as bounds, so without one the state is
            // left at once; with no target that means STAND.
            if(null == GameStageManager.Instance.GetRoomManager)
            {
                UpdateState(entity);
                return;
            }
            ChaseTargetPos = Vector3.zero;
            // Random.Range with integer bounds returns 0 to 99, so each direction has an even
            // chance.
            int random = Random.Range(0, 100);
            if(random<50)
                m_Dir = new Vector3(-1, 0, 0);
            else
                m_Dir = new Vector3(1, 0, 0);

            entity.transform.rotation = Quaternion.LookRotation(m_Dir);
        }
        entity.SetAnimationIndex(PetActor.Pet_State.MOVE);
    }

    //업데이트
    public override void Update(PetActor a)
    {
        if (null != a.m_TargetEnemy)
        {
            
            // The aim point is recomputed every frame; a target at the origin facing +Z with
            // Attack_Range 1 gives (0,0,1).
            ChaseTargetPos = a.m_TargetEnemy.transform.position + a.m_TargetEnemy.transform.forward * a.PetData.Attack_Range;
            Vector3 distance = ChaseTargetPos - a.transform.position;
            // Height is ignored for both the range test and the movement.
            distance.y = 0.0f;
            Vector3 speed = a.PetData.RunSpeed/1000.0f * distance.normalized * Time.smoothDeltaTime;


            //캐릭터 타겟으로 이동 : 공격 맴버 사거리에 진입하면 공격 상태로 변경
            if (distance.magnitude <= a.PetData.Attack_Range)
            {
                // The range test is against the aim point, not the target itself; in the example
                // above a pet at (0,0,1.8) is 0.8 away and switches to ATTACK.
                UpdateState(a);
            }
            //추적이 아직 안끝났는데 : 시간 만료
            else if (IsNextState())
            {
                // Because a target exists, UpdateState picks ATTACK on timeout too, even out of
                // range.
                UpdateState(a);    //제일 처음으로 일단 돌아간다. 몬스터 발견을 하나, 어떠한 이벤트의 지연시간이 지나면 Move로 이동
            }
            else
            {
                a.transform.position = a.transform.position + speed;
                if(distance != Vector3.zero)
                {
                    a.transform.rotation = Quaternion.LookRotation(distance);
                }
            }
        }
        else
        {
            //추적이 아직 안끝났는데 : 시간 만료
            if(IsNextState())
            {
                UpdateState(a);    //제일 처음으로 일단 돌아간다. 몬스터 발견을 하나, 어떠한 이벤트의 지연시간이 지나면 Move로 이동
            }
            else
            {
                //타겟팅이 없어 UP위치에서 배회한다.
                Vector3 speed = m_Dir * (a.PetData.RunSpeed / 1000.0f) * Time.smoothDeltaTime;
                Vector3 targetPos = a.transform.position + speed;

                // The x values of waypoint 1 and of the last waypoint bound the patrol.
                Vector3 MinPos   = GameStageManager.Instance.GetRoomManager.FindWayPoint(1).transform.position;
                Vector3 MaxPos   = GameStageManager.Instance.GetRoomManager.FindWayPoint(GameStageManager.Instance.GetRoomManager.MaxWayPointCount()).transform.position;

                if(m_Dir.x == -1.0f)
                {
                    // The reversal takes effect next frame. This frame still moves to targetPos,
                    // so the pet can pass a bound by one step.
                    if (targetPos.x < MinPos.x)
                    {
                        m_Dir.x = 1.0f;
                    }
                }
                else if(m_Dir.x == 1.0f)
                {
                    if (targetPos.x > MaxPos.x)
                    {
                        m_Dir.x = -1.0f;
                    }
                }

                a.transform.rotation = Quaternion.LookRotation(m_Dir);
                a.transform.position = targetPos;

                // Targets are searched every wandering frame; once one is found, the next Update
                // takes the chase branch.
                a.SetAttackTarget();
                if (null != a.m_TargetEnemy)
                {
                    ChaseTargetPos = a.m_TargetEnemy.transform.position + a.m_TargetEnemy.transform.forward * a.PetData.Attack_Range;
                }
            }
        }

        Vector3 vMonsterPos = a.transform.position;
        // Runs every frame after either branch, even right after UpdateState has changed state,
        // keeping the pet at ground height.
        float height = Global.GetGroundHeight(vMonsterPos);
        vMonsterPos.y = height;
        a.transform.position = vMonsterPos;
    }

    



    //끝날때 필요할경우 
    public override void Exit(PetActor a)
    {

    }

    //다음 액션을 결정함 UpdateState가 끝나면 OnTransition호출됨. 필요 룰일경우 구현 
    public override void UpdateState(PetActor entity)
    {
        //타겟 추적이면 공격으로 이동
        if (null != entity.m_TargetEnemy)
        {
            entity.ChangeState(eState.ATTACK);
        }
        else
        {
            entity.ChangeState(eState.STAND);
        }
    }
}

/// <summary>
/// Short idle: waits arg milliseconds, or 0.2 seconds when arg is 0, then refreshes the target and
/// moves on to MOVE.
/// </summary>
public class StatePetStand : FSMState<PetActor>
{
    //시작할때 뭔기 설정할 경우
    public override void Enter(PetActor entity, int arg)
    {
        // arg 1500 gives 1.5 seconds.
        if (arg != 0)
            NextStateTime = (float)arg / 1000;
        else
            NextStateTime = 0.2f;

        NextStateDeltaTime = 0.0f;
        entity.SetAnimationIndex(PetActor.Pet_State.STAND);

    }

    //업데이트
    public override void Update(PetActor a)
    {
        //상태 변경 검사
        if (IsNextState())
        {
            //try again
            UpdateState(a);
        }

    }

    //끝날때 필요할경우
    public override void Exit(PetActor a)
    {

    }

    //다음 액션을 결정함 UpdateState가 끝나면 OnTransition호출됨. 필요 룰일경우 구현 
    public override void UpdateState(PetActor entity)
    {
        // Refreshing the target first lets MOVE's Enter choose the 2-second chase or the 3-second
        // wander.
        entity.SetAttackTarget();
        entity.ChangeState(eState.MOVE);
    }
}

/// <summary>
/// Pauses the pet for arg milliseconds with the tired animation and an optional speech balloon,
/// then refills Stamina and returns to MOVE.
/// </summary>
public class StatePetTired : FSMState<PetActor>
{
    /// <summary>
    /// Pooled balloon shown for the state's duration; null when no speech is shown.
    /// </summary>
    private GameObject objBalloon = null;

    //시작할때 뭔기 설정할 경우
    public override void Enter(PetActor entity, int arg)
    {
        // Unlike Stand there is no default, so arg 0 gives a zero-length pause.
        NextStateTime = (float)arg / 1000;
        NextStateDeltaTime = 0.0f;
        entity.SetAnimationIndex(PetActor.Pet_State.TIRED);


        // Turns the pet to face along -Z.
        entity.transform.rotation = Quaternion.LookRotation(new Vector3(0,0,-1));

        //풍선 뛰우기
        string summonInfo = entity.GetSpeech();
        // No balloon is spawned when GetSpeech returns null or empty.
        if (!string.IsNullOrEmpty(summonInfo))
        {
            Transform trPetBallon = GamePoolManager.Instance.MainPool.Spawn("PetSpeech");
            if (null != trPetBallon)
            {
                objBalloon = trPetBallon.gameObject;
                UILabel pszBalloon = objBalloon.GetComponentInChildren<UILabel>();
                if (null != pszBalloon)
                {
                    pszBalloon.text = summonInfo;

                    GameObject objBalloonPos = Global.FindChildObject(entity.gameObject, "Balloon_Pos");
                    // The balloon is kept only if both a UILabel and the Balloon_Pos child exist;
                    // otherwise it goes back to the pool and objBalloon is cleared, so Exit does
                    // not despawn it again.
                    if (null != objBalloonPos)
                    {
                        objBalloon.transform.position = objBalloonPos.transform.position;
                        // Parenting to Balloon_Pos makes the balloon follow the pet.
                        objBalloon.transform.parent = objBalloonPos.transform;
                    }
                    else
                    {
                        GamePoolManager.Instance.MainPool.Despawn(trPetBallon);
                        objBalloon = null; 
                    }


                }
                else
                {
                    GamePoolManager.Instance.MainPool.Despawn(trPetBallon);
                    objBalloon = null;
                }

            }


        }
    }

    //업데이트
    public override void Update(PetActor a)
    {
        //상태 변경 검사
        if (IsNextState())
        {
            UpdateState(a);
        }

    }

    //끝날때 필요할경우
    public override void Exit(PetActor entity)
    {
        if(null != objBalloon)
        {
            GamePoolManager.Instance.MainPool.Despawn(objBalloon.transform);
            objBalloon = null;
        }


    }

    //다음 액션을 결정함 UpdateState가 끝나면 OnTransition호출됨. 필요 룰일경우 구현 
    public override void UpdateState(PetActor entity)
    {
        // Stamina is refilled from PetData divided by 1000, so 30000 becomes 30.0.
        entity.Stamina = entity.PetData.Stamina/1000.0f;
        entity.ChangeState(eState.MOVE);
    }
}
