/*
 * Moves an actor about the room and decides what it does next. Enter picks a direction. An actor
 * within spawnOffsetZ of the spawn edge makes a first forward walk at fixed speed 6. Others go by
 * MoveType: FB_Move goes back and forth between the join line and the spawn region, and F_Move or
 * RL_Move roll weighted chances. Update steps the actor each frame, clamps it to the room, sets
 * its height from the ground and turns it toward the player. When the timer ends, SetNextState
 * registers a first move, then rolls for attack or skill, or re-enters with a new duration. bFirst
 * is cleared after registering, so a later Exit does not register again.
 */
using UnityEngine;

public class StateMove : FSMState<GameActor>
{
    /// <summary>
    /// Set on the first move to the spawn position moved spawnOffsetZ forward on z.
    /// </summary>
    private Vector3 vSpawn_Offset;
    /// <summary>
    /// Depth of the band in front of the spawn edge; the first walk lasts 4 / 6, about 0.67
    /// seconds, at speed 6.
    /// </summary>
    private float spawnOffsetZ = 4f;
    /// <summary>
    /// Unit vector along x or z; its x also feeds the animator's "Dir" value.
    /// </summary>
    private Vector3 moveDirection = Vector3.zero;

    public override void Enter(GameActor entity, int arg)
    {
        // arg is in milliseconds; 0 selects 0.1 seconds.
        if (arg != 0)
            NextStateTime = arg / 1000f;
        else
            NextStateTime = 0.1f;

        NextStateDeltaTime = 0f;

        // Clamps in Update show that coordinate object 1 bounds the low x side and the last object
        // bounds the high x side; object 1's z is the spawn edge.
        Vector3 _SpawnRegionRight = GameStageManager.Instance.GetRoomManager.GetCoorObject(1).transform.position;
        Vector3 _SpawnRegionLeft = GameStageManager.Instance.GetRoomManager.GetCoorObject(GameStageManager.Instance.GetRoomManager.GetCoorSize()).transform.position;
        Vector3 _PlayerJoinPos = GameStageManager.Instance.GetRoomManager.GetCoor(1);

        // Only the spawn-band branch below turns bFirst back on.
        bFirst = false;

        // E.g. spawn edge z 20: an actor at z 17 is at or beyond 16, so it starts its first
        // forward walk.
        if (entity.transform.position.z >= (_SpawnRegionRight.z - spawnOffsetZ))
        {
            // 등장했는데 스폰위치 + 오프셋 보다 크면
            entity.Move_Direction = GameActor_Move_Direction.Move_Forward;
            moveDirection = new Vector3(0, 0, -1);

            NextStateTime = spawnOffsetZ / 6f;

            bFirst = true;
            vSpawn_Offset = entity.transform.position;
            vSpawn_Offset.z -= spawnOffsetZ;
        }
        else
        {
            NPCData _data = entity.GetNPCData();
            switch ((Type_MoveType)_data.MoveType)
            {
                // FB_Move turns back once at or past the join line; otherwise it keeps going
                // forward if it already was, and backward in every other case.
                case Type_MoveType.FB_Move:
                    // 플레이어 출현 지점을 넘어섰으면
                    if (entity.transform.position.z <= _PlayerJoinPos.z)
                    {
                        entity.Move_Direction = GameActor_Move_Direction.Move_Backward;
                        moveDirection = new Vector3(0, 0, +1);
                    }
                    // 스폰위치 안쪽으로
                    else if (entity.transform.position.z >= (_SpawnRegionRight.z - spawnOffsetZ))
                    {
                        entity.Move_Direction = GameActor_Move_Direction.Move_Forward;
                        moveDirection = new Vector3(0, 0, -1);
                    }
                    else if (entity.Move_Direction == GameActor_Move_Direction.Move_Forward)
                    {
                        moveDirection = new Vector3(0, 0, -1);
                    }
                    else
                    {
                        moveDirection = new Vector3(0, 0, 1);
                    }
                    break;
                case Type_MoveType.F_Move:
                case Type_MoveType.RL_Move:
                    // The rolls use a scale of 0 to 99999; the chances for forward, left, right and
                    // back add up in turn. For example, with Front 20000 and Left 30000, a roll of
                    // 40000 moves left.
                    int m = 0, r = UnityEngine.Random.Range(0, 100000);
                    int doXYZ = _data.FrontProb;

                    // If the roll exceeds the sum of all four chances, the actor stays put and
                    // plays Stand.
                    entity.Move_Direction = GameActor_Move_Direction.Stay;

                    if (r <= doXYZ + m)
                    {
                        entity.Move_Direction = GameActor_Move_Direction.Move_Forward;
                        moveDirection = new Vector3(0, 0, -1);
                        break;
                    }

                    m += doXYZ;
                    doXYZ = _data.LeftProb;
                    if (r <= doXYZ + m)
                    {
                        entity.Move_Direction = GameActor_Move_Direction.Move_Left;
                        moveDirection = new Vector3(-1, 0, 0);

                        // A left move at or past the low x bound turns right instead, and the
                        // right branch mirrors it at the high bound.
                        if (entity.transform.position.x <= _SpawnRegionRight.x)
                        {
                            entity.Move_Direction = GameActor_Move_Direction.Move_Right;
                            moveDirection = new Vector3(1, 0, 0);
                        }

                        break;
                    }

                    m += doXYZ;
                    doXYZ = _data.RightProb;
                    if (r <= doXYZ + m)
                    {
                        entity.Move_Direction = GameActor_Move_Direction.Move_Right;
                        moveDirection = new Vector3(1, 0, 0);

                        if (entity.transform.position.x >= _SpawnRegionLeft.x)
                        {
                            entity.Move_Direction = GameActor_Move_Direction.Move_Left;
                            moveDirection = new Vector3(-1, 0, 0);
                        }

                        break;
                    }

                    m += doXYZ;
                    doXYZ = _data.BackProb;
                    if (r <= doXYZ + m)
                    {
                        entity.Move_Direction = GameActor_Move_Direction.Move_Backward;
                        moveDirection = new Vector3(0, 0, 1);

                        // A backward move within 4 units of the spawn edge turns forward instead.
                        if (entity.transform.position.z >= _SpawnRegionRight.z - 4)
                        {
                            entity.Move_Direction = GameActor_Move_Direction.Move_Forward;
                            moveDirection = new Vector3(0, 0, -1);
                        }

                        break;
                    }
                    break;

                case Type_MoveType.Random_Move:
                    break;
            }
        }

        // The "Dir" value is -1 for left, 1 for right and 0 for forward or back.
        if (entity.Move_Direction == GameActor_Move_Direction.Stay)
        {
            entity.ApplyAni(eMecanimState.Stand);
        }
        else
        {
            entity.GetAnimator().SetFloat("Dir", moveDirection.x);
            entity.ApplyAni(eMecanimState.Move);
        }
    }

    public override void Update(GameActor a)
    {
        AnimSpeed = a.GetAnimator().speed;
        if (IsNextState())
        {
            SetNextState(a);
        }
        else
        {
            if (a.Move_Direction == GameActor_Move_Direction.Stay)
            {
                return;
            }

            // The first walk ignores the actor's MoveSpeed.
            float moveSpeed = a.MoveSpeed;

            if (bFirst)
                moveSpeed = 6f;

            // The step is scaled by animator speed, e.g. speed 2, AnimSpeed 0.5 and deltaTime 0.02
            // give 0.02 units.
            Vector3 _delta = moveDirection * moveSpeed * (Time.deltaTime * AnimSpeed);
            Vector3 _newPos = a.transform.position + _delta;

            Vector3 _PlayerJoinPos = GameStageManager.Instance.GetRoomManager.GetCoor(1);
            Vector3 _SpawnRegionRight = GameStageManager.Instance.GetRoomManager.GetCoorObject(1).transform.position;
            Vector3 _SpawnRegionLeft = GameStageManager.Instance.GetRoomManager.GetCoorObject(GameStageManager.Instance.GetRoomManager.GetCoorSize()).transform.position;

            // Only the axis of the current direction is clamped: forward stops at the join z, back
            // 1.5 short of the spawn edge, left and right at the x bounds.
            if ((a.Move_Direction == GameActor_Move_Direction.Move_Forward) && _newPos.z < _PlayerJoinPos.z) _newPos.z = _PlayerJoinPos.z;
            else if ((a.Move_Direction == GameActor_Move_Direction.Move_Backward) && (_newPos.z > _SpawnRegionRight.z - 1.5f))
                _newPos.z = _SpawnRegionRight.z - 1.5f;           
            else if ((a.Move_Direction == GameActor_Move_Direction.Move_Left) && _newPos.x < _SpawnRegionRight.x)
                _newPos.x = _SpawnRegionRight.x;
            else if ((a.Move_Direction == GameActor_Move_Direction.Move_Right) && _newPos.x > _SpawnRegionLeft.x)
                _newPos.x = _SpawnRegionLeft.x;

            {
                // A height of 0 is treated as no ground and falls back to the join point's height;
                // either way the actor floats 0.5 above.
                float fHeight = Global.GetGroundHeight(_newPos);

                if (fHeight != 0f)
                {
                    _newPos.y = fHeight + 0.5f;
                }
                else
                {
                    _newPos.y = _PlayerJoinPos.y + 0.5f;
                }
            }


            a.transform.position = _newPos;

            //회전
            PlayerActor _pact = Global.GetPlayerActor();
            if (null != _pact)
            {
                Vector3 dir = Global.GetPlayerActor().transform.position - a.transform.position;
                dir.Normalize();
                Vector3 eulerAngles = Quaternion.LookRotation(dir).eulerAngles;
                eulerAngles.x = a.transform.rotation.eulerAngles.x;
                eulerAngles.z = a.transform.rotation.eulerAngles.z;
                a.transform.rotation = Quaternion.Euler(eulerAngles);
            }


        }
    }

    public override void Exit(GameActor entity)
    {
        // Covers leaving the state before SetNextState has registered the first move.
        RegisterFirstMove(entity);
    }

    public override void UpdateState(GameActor entity)
    {
        SetNextState(entity);
    }

    /// <summary>
    /// Registers a first-moving actor: its saved coordinate is dropped if the actor manager does
    /// not hold it yet, then it is added to the manager. The tutorial step runs even when no wave
    /// manager is present.
    /// </summary>
    public virtual void RegisterFirstMove(GameActor entity)
    {
        // 처음인 경우 잔류할애들 처리 후에 정리.
        if (bFirst)
        {
            if (null != GameStageManager.Instance.Get_WaveManager
                && null != GameStageManager.Instance.Get_WaveManager.actorMng)
            {
                // 아직 스테이지에 존재하지 않는 경우 저장 인덱스를 초기화 시켜준다.
                if (!GameStageManager.Instance.Get_WaveManager.actorMng.isExsit(entity))
                {
                    GameStageManager.Instance.GetRoomManager.RemoveSavedCoor(entity.UniqueIndex);
                }

                GameStageManager.Instance.Get_WaveManager.actorMng.SetNewActor(entity);
            }

            GameTutorialManager.Get.SetSpawnStep(entity);
        }
    }

    public virtual void SetNextState(GameActor entity)
    {
        if (bFirst)
        {
            RegisterFirstMove(entity);
            bFirst = false;
        }

        Vector3 _PlayerJoinPos = GameStageManager.Instance.GetRoomManager.GetCoor(1);
        // The roll runs from 0 to 99999, e.g. AttackProb 30000 plus an artifact bonus of 5000
        // attacks on rolls up to 35000, about 35%.
        int iTargetRoll = UnityEngine.Random.Range(0, 100000);
        bool bAttackState = false;
        int f = entity.GetNPCData().AttackProb;
        f += (int)PlayerArtifact.GetValue(Type_Entity.None, Type_Artifact_SkillFactor.AttackChance, f);

        // 플레이어 출현 지점에 닿았거나 공격 확률에 걸리면 공격
        if (entity.transform.position.z - 0.1f <= _PlayerJoinPos.z)
            bAttackState = true;
        else if (iTargetRoll <= f)
            bAttackState = true;

        // Reaching the join line, within the 0.1 margin, always leads to an attack; otherwise the
        // roll decides.
        if (bAttackState)
        {
            // skill 발동여부
            if (entity.GetNPCData().Skill01 != 0 && entity.Skill_Shot_Count < entity.GetNPCData().SkillCountMax)
            {
                // A skill needs Skill01 set and Skill_Shot_Count under SkillCountMax; SkillProb
                // 20000 passes on rolls under 20000, i.e. 20%.
                int iSkillRoll = UnityEngine.Random.Range(0, 100000);
                if (iSkillRoll < entity.GetNPCData().SkillProb)
                {
                    entity.ApplyState(eState.SKILL, entity.GetNPCData().Skill01);
                    return;
                }
            }

            // An actor with no HP left is only logged and keeps its current state.
            if (entity.HP <= 0)
                Debug.Log(string.Format("Death {0}, ChangeState to Attack", entity.name));
            else
                entity.ApplyState(eState.ATTACK, 0);
        }
        else
        {
            // Re-entry happens only while the actor's current state is MOVE.
            if (entity.GetCurrentState() != eState.MOVE)
                return;

            int pixcel = UnityEngine.Random.Range(entity.GetNPCData().MoveTimeMin, entity.GetNPCData().MoveTimeMax);
            // Enter is called directly, without Exit, so the direction and duration are rolled
            // again.
            Enter(entity, pixcel);
        }
    }
}
