/*
 * Holds a freshly spawned actor for arg ms with its destroy timer off. When the time runs out and
 * the wave manager and its actor manager both exist, it hands over to KNOCK using the artifact's
 * saved time; until then the check repeats each frame.
 */
using UnityEngine;

public class StateSpawn : FSMState<GameActor>
{
    public override void Enter(GameActor entity, int arg)
    {
        // The destroy timer is turned off so the actor is not removed while it waits to appear.
        entity.EnableDestroyTimer(false);

        // No default applies, so arg 0 hands over on the first check.
        NextStateTime = arg / 1000f;
        NextStateDeltaTime = 0f;

        AnimSpeed = 1f;
    }

    public override void Update(GameActor a)
    {
        if (IsNextState())
        {
            GameWaveManager _wave = GameStageManager.Instance.Get_WaveManager;
            // Returning leaves the actor in this state, and the check repeats on the next Update.
            if (null == _wave)
                return;
            if (null == _wave.actorMng)
                return;

            SetNextState(a);
        }
    }

    public override void Exit(GameActor a)
    {
    }

    public override void UpdateState(GameActor entity)
    {
        SetNextState(entity);
    }

    // 객체에 원래 저장되어 있었던걸 가지고 옴.
    public virtual void SetNextState(GameActor entity)
    {
        // Without an artifact nothing happens, and the actor stays in this state.
        if (entity.mArtifact != null)
        {
            entity.ApplyState(eState.KNOCK, entity.mArtifact.saveTime);
        }
    }
}
