/*
 * Movement state for a bomb enemy. State_Enter picks a direction and a duration: an actor at or
 * behind room 1's depth is pushed forward fast for half a second, and otherwise its NPC data
 * chooses between a front/back patrol and a weighted random pick. Update moves the actor each
 * frame along m_MoveVector, clamps it to the room bounds, sets it on the ground and turns it to
 * face the player. When the timer runs out, State_UpdateState may advance the room for a
 * first-push actor and then calls State_Enter again, so the actor stays in this state with a fresh
 * direction.
 */
using UnityEngine;

public class StateBombMove : FSMState<GameActor>
{
    /// <summary>
    /// Persists between entries, so any branch that does not assign it keeps the previous vector.
    /// </summary>
    Vector3 m_MoveVector = Vector3.zero;

    #region Functions
    public StateBombMove() { }    // For Factory Method

    public override void Enter(GameActor entity, int arg)
    {
        State_Enter(entity, arg);

    }
    public override void UpdateState(GameActor entity)
    {
        State_UpdateState(entity);
    }
   virtual public void State_Enter(GameActor entity, int arg)
   {
            // FSM Start.
            if (arg != 0)
            {
                // arg is in milliseconds, so 2500 gives 2.5 s, and 0 falls back to 0.1 s.
                NextStateTime = arg / 1000.0f;
            }
            else
            {
                NextStateTime = 0.1f;
            }

            NextStateDeltaTime = 0;

            // In this method back_right holds room 1's position and back_left the last room's;
            // Update reads the same two rooms under the opposite names.
            Vector3 back_right = GameStageManager.Instance.GetRoomManager.GetRoomPos(1).transform.position;
            Vector3 back_left = GameStageManager.Instance.GetRoomManager.GetRoomPos(GameStageManager.Instance.GetRoomManager.GetMaxRoom()).transform.position;
            Vector3 front_z = GameStageManager.Instance.GetRoomManager.Get_Front_Z_pos(1);

            // bFirst marks the fast initial push and is cleared on every entry.
            bFirst = false;
            // Enter로 들어 왔다는 의미는, 처음 MOVE 상태에 들어 왔다는 것이므로
            // 강시는 Forword로 밀어 준다. 
            if (entity.transform.position.z >= back_right.z)
            {
                // At or behind room 1's depth the NPC data is ignored: the actor heads toward -z
                // for 0.5 s, and Update uses speed 6 in place of MoveSpeed while bFirst is set.
                entity.Move_Direction = GameActor_Move_Direction.Move_Forward;

                m_MoveVector = new Vector3(0f, 0f, -1f);
                NextStateTime = 0.5f;
                bFirst = true;
            }
            else
            {
                NPCData npc_data = entity.GetNPCData();

                switch ((Type_MoveType)npc_data.MoveType)
                {
                    case Type_MoveType.FB_Move:
                        
                        // FB_Move: at or in front of the front line the actor turns back (+z),
                        // within 5 units of room 1's depth it turns forward (-z), and in between
                        // it keeps going forward if it was, otherwise it moves back.
                        if (entity.transform.position.z <= front_z.z)
                        {
                            entity.Move_Direction = GameActor_Move_Direction.Move_Backward;
                            m_MoveVector = new Vector3(0f, 0f, 1f);
                        }
                        else if (entity.transform.position.z >= back_right.z - 5)
                        {
                            entity.Move_Direction = GameActor_Move_Direction.Move_Forward;
                            m_MoveVector = new Vector3(0f, 0f, -1f);
                        }
                        else
                        {
                            // 현재 앞으로 오는 중이면
                            if (entity.Move_Direction == GameActor_Move_Direction.Move_Forward)
                                m_MoveVector = new Vector3(0f, 0f, -1f);
                            else
                                m_MoveVector = new Vector3(0f, 0f, 1f);
                        }
                       break;

                    // RL_Move and F_Move share a weighted draw: random_value runs from 0 to 99999
                    // and is compared with running totals of FrontProb, LeftProb, RightProb and
                    // BackProb.
                    case Type_MoveType.RL_Move:
                    case Type_MoveType.F_Move:
                        {
                        // 확률표를 읽어 온다.
                        int total_percent =  0;

                        // 확률에 대한 계산값.
                        int random_value = Random.Range(0, 100000);

                        // Forwrod Move 확률
                        int each_value = entity.GetNPCData().FrontProb;

                        // Stay is the result when the draw exceeds the sum of all four weights.
                        entity.Move_Direction = GameActor_Move_Direction.Stay;

                        // Example with FrontProb 30000 and LeftProb 20000: a draw of 45000 misses
                        // the first threshold of 30000 and falls within the second of 50000, so
                        // the actor goes left.
                        if (random_value <= (each_value + total_percent))
                        {
                            entity.Move_Direction = GameActor_Move_Direction.Move_Forward;
                            m_MoveVector = new Vector3(0f, 0f, -1f);
                        }
                        else
                        {
                            total_percent = total_percent + each_value;
                            // Left Move 확률
                             each_value = entity.GetNPCData().LeftProb;

                             if (random_value <= (each_value + total_percent))
                             {
                                 entity.Move_Direction = GameActor_Move_Direction.Move_Left;
                                 m_MoveVector = new Vector3(-1f, 0f, 0f);

                                 // 왼쪽으로 가는 상태에서 가장 왼쪽으로 가버렸으면
                                 if (entity.transform.position.x <= back_right.x)
                                {
                                    // The actor is already at or left of room 1's x, so the left
                                    // pick becomes a right move.
                                    entity.Move_Direction = GameActor_Move_Direction.Move_Right;
                                    m_MoveVector = new Vector3(1f, 0f, 0f);
                                }
                             }
                             else
                             {
                                 total_percent = total_percent + each_value;
                                 // Right Move 확률
                                 each_value = entity.GetNPCData().RightProb;

                                 if (random_value <= (each_value + total_percent))
                                 {
                                     entity.Move_Direction = GameActor_Move_Direction.Move_Right;
                                     m_MoveVector = new Vector3(1f, 0f, 0f);

                                     // 오른쪽으로 가는 상태에서 가장 오른쪽으로 가버렸으면
                                     if (entity.transform.position.x >= back_left.x)
                                     {
                                         // The actor is already at or right of the last room's x,
                                         // so the right pick becomes a left move.
                                         entity.Move_Direction = GameActor_Move_Direction.Move_Left;
                                         m_MoveVector = new Vector3(-1f, 0f, 0f);
                                     }
                                 }
                                 else
                                 {
                                     total_percent = total_percent + each_value;
                                     // Backward Move 확률
                                     each_value = entity.GetNPCData().BackProb;

                                     if (random_value <= (each_value + total_percent))
                                     {
                                         entity.Move_Direction = GameActor_Move_Direction.Move_Backward;
                                         m_MoveVector = new Vector3(0f, 0f, 1f);

                                         // Forward로 밀고 있는 중에 가장 앞으로 갔으면 최소 값도 적용해 줍니다.
                                         if (entity.transform.position.z >= back_right.z - 5)
                                         {
                                             // A back pick within 5 units of room 1's depth is
                                             // turned into a forward move.
                                             entity.Move_Direction = GameActor_Move_Direction.Move_Forward;
                                             m_MoveVector = new Vector3(0f, 0f, -1f);
                                         }
                                     }
                                 }
                             }
                        }
                        }
                        break;

                    // Random_Move changes nothing here, so the direction and vector stay as they
                    // were before this entry.
                    case Type_MoveType.Random_Move:
                        break;
                }
            }

            // 강시의 StateMoveControl 방식이, StateController_Real 는 Idle이나 Staying이면 Stand로 처리 해주고, 
            if (entity.Move_Direction == GameActor_Move_Direction.Stay)
                entity.ApplyAni(eMecanimState.Stand);
            // 움직이는 방식이면 마찬가지로 그 방향에 따라서 움직이게 해준다.
            else
            { 
                // 애니메이션 방향 처리
                entity.GetAnimator().SetFloat("Dir", m_MoveVector.x);
                // Dir was given m_MoveVector.x: -1 for left, 1 for right and 0 for forward or
                // backward moves.
                entity.ApplyAni(eMecanimState.Move);
            }
    }

    public override void Update(GameActor a)
    {
        AnimSpeed = a.GetAnimator().speed;

        // In the frame the timer expires, the actor picks its next move and does not also move.
        if (IsNextState())
        {
            State_UpdateState(a);
        }
        else
        {
            if (a.Move_Direction == GameActor_Move_Direction.Stay)
                return;

            float moveSpeed = a.MoveSpeed;

            // 첨에 밀릴 때만 processing 
            if (bFirst)
                moveSpeed = 6f;

            Vector3 movedAmount = m_MoveVector * moveSpeed * Time.smoothDeltaTime;

            // 마지막에 가지고 가야 하는 좌표값.
            Vector3 final_pos = a.transform.position + movedAmount;

            // 레일 밖으로 나가지 않게 최대/최소값 제한을 둬 준다.
            Vector3 front_z = GameStageManager.Instance.GetRoomManager.Get_Front_Z_pos(1);
            // Here back_left is room 1's position and back_right the last room's.
            Vector3 back_left = GameStageManager.Instance.GetRoomManager.GetRoomPos(1).transform.position;
            Vector3 back_right = GameStageManager.Instance.GetRoomManager.GetRoomPos(GameStageManager.Instance.GetRoomManager.GetMaxRoom()).transform.position;

            // Forward 
            if (a.Move_Direction == GameActor_Move_Direction.Move_Forward)
            {
                // Only the axis of the current direction is clamped: forward stops at the front
                // line, backward 1.5 units before room 1's depth, left at room 1's x and right at
                // the last room's x.
                if (final_pos.z < front_z.z)
                    final_pos.z = front_z.z;
            }
            // Backward
            else if (a.Move_Direction == GameActor_Move_Direction.Move_Backward)
            {
                if (final_pos.z > back_left.z - 1.5)
                    final_pos.z = back_left.z - 1.5f;
            }
            // Left
            else if (a.Move_Direction == GameActor_Move_Direction.Move_Left)
            {
                if (final_pos.x < back_left.x)
                    final_pos.x = back_left.x;
            }
            // Right
            else if (a.Move_Direction == GameActor_Move_Direction.Move_Right)
            {
                if (final_pos.x > back_right.x)
                    final_pos.x = back_right.x;
            }

            // Ground Floor 의 Collider 값을 추적 해 들어 간다.
            float yPos = Global.GetGroundHeight(final_pos);

            // 땅바닥이면
            if (yPos != 0)
            {
                // A ground height of exactly 0 is treated as no ground found, and the front line's
                // height is used instead; in both cases the actor is lifted 0.5 units.
                final_pos.y = yPos + 0.5f;
            }
            else
            {
                final_pos.y = front_z.y + 0.5f;
            }

            a.transform.position = final_pos;

            // 적 바라보기
            Vector3 plaverPos = Global.GetPlayerActor().transform.position - a.transform.position;
            plaverPos.Normalize();

            // Only the yaw of the look rotation is kept, and the x and z euler angles stay as they
            // were, so the actor turns to face the player without tilting.
            Vector3 rot = Quaternion.LookRotation(plaverPos).eulerAngles;
            rot.x = a.transform.rotation.eulerAngles.x;
            rot.z = a.transform.rotation.eulerAngles.z;
            a.transform.rotation = Quaternion.Euler(rot);
        }
    }
    public override void Exit(GameActor a) {  }
    virtual public void State_UpdateState(GameActor entity)
    {
        // After the fast first push, an actor that the wave's actor manager does not hold is moved
        // on by the room manager using its counter key.
        if (bFirst && null != GameStageManager.Instance.Get_WaveManager && 
            null != GameStageManager.Instance.Get_WaveManager.actorMng)
        {
            if (!GameStageManager.Instance.Get_WaveManager.actorMng.isHaveActor (entity))
            {
                // 다음 방으로 넘어 간다. 
                GameStageManager.Instance.GetRoomManager.Move(entity.mCounterKey);
            }
            
        }

        int tempTime = Random.Range(entity.GetNPCData().MoveTimeMin, entity.GetNPCData().MoveTimeMax);

        // Calling State_Enter directly keeps the actor in this state while restarting its timer
        // and direction pick with a random duration in milliseconds.
        State_Enter(entity, tempTime);
    }
    #endregion
};
