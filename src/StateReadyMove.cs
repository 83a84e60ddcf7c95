/*
 * Moves like StateMove and changes only how the next state is chosen. It registers a first move
 * inline. An actor at or past the join line attacks at once. Otherwise it rolls for attack and
 * then skill, and a plain attack goes through ATTACK_READY for ChargingTime ms first. A failed
 * roll re-enters movement. Unlike StateMove, it does not check HP or whether the current state is
 * MOVE.
 */
using UnityEngine;

public class StateReadyMove : StateMove
{
    public override void SetNextState(GameActor entity)
    {
        // 처음인 경우 잔류할애들 처리 후에 정리.
        if (bFirst)
        {
            // Same registration as RegisterFirstMove, with bFirst cleared right after.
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

            bFirst = false;
        }


        Vector3 _PlayerJoinPos = GameStageManager.Instance.GetRoomManager.GetCoor(1);
        int iTargetRoll = UnityEngine.Random.Range(0, 100000);
        
        // There is no 0.1 margin here, e.g. join z 2.0 and actor z 2.05 keeps moving, where
        // StateMove would attack.
        if (entity.transform.position.z <= _PlayerJoinPos.z)
        {
            entity.ApplyState(eState.ATTACK, 0);
        }
        else
        {
            int f = entity.GetNPCData().AttackProb;
            f += (int)PlayerArtifact.GetValue(Type_Entity.None, Type_Artifact_SkillFactor.AttackChance, f);

            if (iTargetRoll <= f)
            {
                // skill 발동여부
                if (entity.GetNPCData().Skill01 != 0 && entity.Skill_Shot_Count < entity.GetNPCData().SkillCountMax)
                {
                    int iSkillRoll = UnityEngine.Random.Range(0, 100000);
                    if (iSkillRoll < entity.GetNPCData().SkillProb)
                    {
                        entity.ApplyState(eState.SKILL, entity.GetNPCData().Skill01);
                        return;
                    }
                }

                // The charge time is passed as milliseconds to StateReady, which then goes on to
                // ATTACK.
                entity.ApplyState(eState.ATTACK_READY, entity.GetNPCData().ChargingTime);
            }
            else
            {
                int pixcel = Random.Range(entity.GetNPCData().MoveTimeMin, entity.GetNPCData().MoveTimeMax);
                // Re-enters directly, so direction and duration are rolled again.
                Enter(entity, pixcel);
            }
        }
    }

    public override void UpdateState(GameActor entity)
    {
        SetNextState(entity);
    }
}
