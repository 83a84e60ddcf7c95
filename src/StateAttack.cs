/*
 * Runs the attack phase of an NPC actor. The base state times it with NextStateTime against
 * NextStateDeltaTime. Enter chooses a path: actors that are not a move-attack type leave at once.
 * Actors that have reached the player's join line and are not FB_Move start a charging move
 * attack. Other actors play the attack animation and either arm their shot or go back to moving.
 * During a move attack, Update waits half a second, parents the actor under a pooled "Dummy" and
 * then steers it toward the player each frame. OnShotEvent fires the attack effect only when a
 * shot is armed, and Exit undoes the dummy setup and releases any kept effect and looping sound.
 */
using UnityEngine;
using System;

public class StateAttack : FSMState<GameActor>
{
    /// <summary>
    /// Pooled object the actor is parented under during a move attack; Exit despawns it back to
    /// MainPool and clears it.
    /// </summary>
    private GameObject goDummy;
    /// <summary>
    /// Set only in Enter, when the actor stands 1.5 or more units beyond the join point on z;
    /// OnShotEvent does nothing while it is false.
    /// </summary>
    private bool bAttack;
    /// <summary>
    /// Distance to the player, measured once when the move attack starts and used as units per
    /// second, so that distance would be covered in about one second.
    /// </summary>
    private float MoveAttack_Speed;
    /// <summary>
    /// Effect kept alive past the shot when OnShotEvent is asked to keep it; Exit despawns it.
    /// </summary>
    private EffectBase skillEffectBase;
    /// <summary>
    /// Looping attack sound started together with a kept effect; Exit hands it back to
    /// GameSoundManager.
    /// </summary>
    private GameObject go_MoveAttackSound = null;
    /// <summary>
    /// Stays false until the first Update after the 0.5 second delay has set up the dummy and
    /// speed; later Updates only steer.
    /// </summary>
    private bool bMoveAttackInited = false;

    public override void Enter(GameActor entity, int arg)
    {
        NextStateDeltaTime = 0f;
        // AttackContime is in milliseconds, e.g. 1500 gives 1.5 seconds; the move-attack branch
        // below overwrites it.
        NextStateTime = entity.GetNPCData().AttackContime / 1000f;

        // Both flags are reset on every entry so an armed shot or a move attack from an earlier
        // entry does not carry over.
        bAttack = false;
        bMoveAttack = false;

        ///얘 타입을 지워버리면 격발전용
        if (!entity.IsMoveAttackType())
        {
            // With bMoveAttack just cleared, SetNextState sends the actor back to MOVE.
            SetNextState(entity);
            return;
        }

        // Coordinate 1 of the room manager serves as the player's join line on z, and the
        // comparisons below measure against it.
        Vector3 _playerJoinPos = GameStageManager.Instance.GetRoomManager.GetCoor(1);
        NPCData npcd = entity.GetNPCData();
        // Defaults to Class_None, so missing NPC data never counts as FB_Move.
        Type_MoveType movetype = Type_MoveType.Class_None;
        if (npcd != null)
            movetype = (Type_MoveType)npcd.MoveType;

        // The 0.1 margin lets an actor count as arrived slightly short of the line, e.g. join z
        // 2.0 and actor z 2.05 gives 1.95 <= 2.0.
        if (entity.transform.position.z - 0.1f <= _playerJoinPos.z && movetype != Type_MoveType.FB_Move)
        {
            bMoveAttackInited = false;
            bMoveAttack = true;
            NextStateTime = 1.5f;   // mecanim의 ChargeUp 상태에 해당하는 길이.

            // The warning mark spawns 0.3 above the "GaugePos" child and is parented to it so it
            // follows the actor; without that child no mark appears.
            GameObject _ManagusTail = Global.FindChildObject(entity.gameObject, "GaugePos");
            if (null != _ManagusTail)
            {
                Vector3 _vpos = _ManagusTail.transform.position;
                _vpos.y += 0.3f;

                GameObject _goMark = GameParticleManager.Instance.Spawn("ExclamationMark", _vpos);
                _goMark.transform.parent = _ManagusTail.transform;
            }
        }
        else
        {
            entity.ApplyAni(eMecanimState.Attack);   /// 맨 이미지를 위해서 공격 모션을 취함.

            //////최초 등장시 시작 위치가 이미 공격 범위 안에 들어온 경우 
            if (entity.transform.position.z >= _playerJoinPos.z + 1.5f)
            {
                // E.g. join z 2.0 and actor z 3.5: the shot is armed and the actor stays in this
                // state until NextStateTime runs out.
                bAttack = true;
            }
            else if (entity.transform.position.z < _playerJoinPos.z + 1.5f)
            {
                //attack범위 -2보다 컺경우는 이동 공격형 타입의 몬스터
                //이동 형태 몬스터는 이동형태로...
                SetNextState(entity);
            }
        }
    }

    public override void Update(GameActor a)
    {
        // AnimSpeed follows the animator each frame.
        AnimSpeed = a.GetAnimator().speed;
        // SetNextState does not end this call, so the move-attack code below still runs in the
        // same frame.
        if (IsNextState())
            SetNextState(a);

        // For the first 0.5 seconds of the 1.5 second move attack the actor does not move.
        if (bMoveAttack && NextStateDeltaTime >= 0.5f)
        {
            if (!bMoveAttackInited)
            {
                a.ApplyAni(eMecanimState.MoveAttack);

                // The actor is reparented under a pooled Dummy placed at its position, whose
                // animator gets "Attack" set to true.
                Transform goTrans = GamePoolManager.Instance.MainPool.Spawn("Dummy");
                if (null != goTrans)
                {
                    a.Move_Dummy = goTrans.gameObject;
                    goTrans.transform.position = a.transform.position;
                    Animator _animator = goTrans.GetComponent<Animator>();
                    if (null != _animator)
                    {
                        _animator.SetBool("Attack", true);
                    }

                    a.transform.parent = goTrans;

                    goDummy = goTrans.gameObject;
                }
                PlayerActor _pact = Global.GetPlayerActor();
                if (null != _pact)
                    MoveAttack_Speed = (_pact.transform.position - a.transform.position).magnitude / 1f;

                bMoveAttackInited = true;

                // The tutorial is told once, when the move attack actually starts.
                GameTutorialManager.Get.SetMoveAttackReady();
            }
            else
            {
                PlayerActor _pact = Global.GetPlayerActor();
                if (null == _pact)
                    return;

                // The direction is measured from the dummy's position, not the actor's.
                Vector3 Target_dir = _pact.transform.position - goDummy.transform.position;

                // smoothDeltaTime evens out frame-time spikes, so the step stays steady.
                Vector3 MoveMent = Target_dir.normalized * Time.smoothDeltaTime * MoveAttack_Speed;

                a.transform.position += MoveMent;
                //회전
                Vector3 dir = Global.GetPlayerActor().transform.position - a.transform.position;
                dir.Normalize();
                // Only the yaw comes from the look rotation; pitch and roll are kept, so the actor
                // turns toward the player on the ground plane.
                Vector3 eulerAngles = Quaternion.LookRotation(dir).eulerAngles;
                eulerAngles.x = a.transform.rotation.eulerAngles.x;
                eulerAngles.z = a.transform.rotation.eulerAngles.z;
                a.transform.rotation = Quaternion.Euler(eulerAngles);
            }
        }
    }

    public override void Exit(GameActor entity)
    {
        if (bMoveAttack)
        {
            if (null == GamePoolManager.Instance.MainPool)
                return;
            if (null == GamePoolManager.Instance.MainPool)
                return;

            // The actor is detached from the dummy and put back under the pool's transform before
            // the dummy is despawned.
            entity.transform.parent = GamePoolManager.Instance.MainPool.transform;
            if (null != goDummy)
            {
                GamePoolManager.Instance.MainPool.Despawn(goDummy.transform);
                goDummy = null;
                entity.Move_Dummy = null;
            }

            // After a move attack the tutorial records both the attack and the actor's death; an
            // ordinary attack is reported in the else branch.
            GameTutorialManager.Get.SetMoveAttack();
            GameTutorialManager.Get.SetSpawnActorDeath(entity);
        }
        else
        {
            GameTutorialManager.Get.SetActorAttack();
        }

        // 액터가 없어질 때 파티클 제거.
        if (null != skillEffectBase)
        {
            // The kept effect and the looping sound are released here so they do not outlive the
            // state.
            skillEffectBase.Despawn();
            skillEffectBase = null;
        }

        if (null != go_MoveAttackSound)
        {
            GameSoundManager.Instance.Despawn(go_MoveAttackSound.transform);
            go_MoveAttackSound = null;
        }

    }

    public override void OnShotEvent(GameActor entity, bool keep)
    {
        if (!bAttack)
            return;

        // The cooldown is in milliseconds, e.g. 2000 sets SelectedTime 2 seconds after now.
        entity.SelectedTime = Time.time + (entity.GetNPCData().AttackCooltime / 1000f);

        // An empty AttackEffect name skips the shot entirely.
        if (entity.GetNPCData().AttackEffect.Length > 0)
        {
            {
                Quaternion q = Quaternion.identity;
                q.eulerAngles = new Vector3(0f, 180f, 0f);
                // The actor is set to yaw 180 first, so the effect's yaw below works out to 180 -
                // 180 = 0.
                entity.transform.rotation = q;

                // The "Shot_Dummy" child marks the muzzle; without it the effect spawns at the
                // actor's position.
                GameObject go_ShotObject = Global.FindChildObject(entity.gameObject, "Shot_Dummy");

                Vector3 createPos = entity.transform.position;
                if (null != go_ShotObject)
                    createPos = go_ShotObject.transform.position;

                q.eulerAngles = new Vector3(0f, entity.transform.rotation.eulerAngles.y - 180f, 0f);
                GameObject go = GameParticleManager.Instance.Spawn(
                        entity.GetNPCData().AttackEffect,
                        createPos,
                        q);

                if (null != go)
                {
                    EffectBase eff = go.GetComponent<EffectBase>();

                    // Only a kept effect is stored for Exit to end; its looping sound starts only
                    // when AttackSound is not empty.
                    if (keep)
                    {
                        // 다른 상태로 전이될 때 종료해주어야 하는것.
                        skillEffectBase = eff;

                        // 사운드 처리.
                        if (!String.IsNullOrEmpty(entity.GetNPCData().AttackSound))
                            go_MoveAttackSound = GameSoundManager.Instance.PlaySFX(entity.GetNPCData().AttackSound, true);
                    }
                    else
                    {
                        // A non-kept effect is not tracked, so Exit leaves it alone.
                        skillEffectBase = null;
                    }

                    if (null != eff)
                    {
                        // The effect learns its owner and is initialised with the player as
                        // target.
                        eff.TargetCharacter = entity.gameObject;
                        eff.Init(Global.GetPlayerActor().gameObject, Vector3.zero);
                    }
                }
            }
        }
    }

    public override void UpdateState(GameActor entity)
    {
        // Forces the transition at once, without waiting for the timer.
        SetNextState(entity);
    }

    // 다음에 SetNextstate로 오기가 힘든 몬스터만 하면됨(NextState구문 처리하면 됨)
    public virtual void SetNextState(GameActor entity)
    {
        // A finished move attack adds outgame time to the player from MoveSpeedMax plus the
        // artifact's A_S_OutSpeed, then the actor disappears.
        if (bMoveAttack)
        {
            //다음 공격 까지 딜레이 하기 위한 시간
            float vOut_Speed = entity.GetNPCData().MoveSpeedMax;

            if (entity.mArtifact != null)
                vOut_Speed += entity.mArtifact.A_S_OutSpeed;

            Global.GetPlayerActor().ApplyMoveAttack2OutgameTime(vOut_Speed);
            entity.ApplyState(eState.DISAPPEAR, 0);
        }
        else
        {
            ///이동시 시간 lmrt 이동 시간을 공유
            int pixcel = UnityEngine.Random.Range(entity.GetNPCData().MoveTimeMin, entity.GetNPCData().MoveTimeMax);
            // The integer Random.Range excludes its upper bound, e.g. MoveTimeMin 1000 and
            // MoveTimeMax 3000 give 1000 to 2999 ms.
            entity.ApplyState(eState.MOVE, pixcel);
        }
    }

}
