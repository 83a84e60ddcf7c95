/*
 * Plays the boss death, waiting 2.5 seconds by default. On entry it restarts the animator at
 * normal speed. A boss outside a wave slows time during an active combo, while a wave boss returns
 * its UI to the pool. On timeout it stops the boss music during a combo and, for a wave boss,
 * checks wave clear; it then moves to DISAPPEAR.
 */
using UnityEngine;

public class StateBossDeath : FSMState<BossActor>
{
	public virtual void InitState(BossActor entity, int arg)
	{
		NextStateDeltaTime = 0;
		if (arg == 0)
			NextStateTime = 2.5f;
		else
			NextStateTime = arg * 0.001f;

		// Clears any animation stop so the Die animation actually plays.
		entity.bStopAni = false;
		entity.Anim.speed = 1f;

		if (!entity.IsSpawInWave)
		{
			if (GameStageManager.Instance.Get_WaveManager != null && (GameStageManager.Instance.Get_WaveManager.actorMng != null && GameStageManager.Instance.Get_WaveManager.actorMng.IsCombo()))
			{
				Time.timeScale = 0.6f;
			}
		}
		else
		{
			GamePoolManager.Instance.MainPool.Despawn(entity.Boss_UI.transform);
			entity.Boss_UI = null;
		}

		entity.SetTransparentOff(true);
		entity.ChangeAni(eMecanimState.Die);
	}

	public override void Update(BossActor a)
	{
		AnimSpeed = a.Anim.speed;
		if (IsNextState())
		{
			ChangeNextState(a);
		}
	}

	public virtual void ExitState(BossActor entity)
	{
		// Undoes the 0.6 time scale that InitState may set.
		Time.timeScale = 1f;
	}

	public virtual void ChangeNextState(BossActor entity)
	{
		if (GameStageManager.Instance.Get_WaveManager != null && (GameStageManager.Instance.Get_WaveManager.actorMng != null && GameStageManager.Instance.Get_WaveManager.actorMng.IsCombo()))
		{
			GameStageManager.Instance.EnableBossBGM(entity, false);

			if (entity.IsSpawInWave)
			{
				GameStageManager.Instance.CheckStageWaveClear();
			}
		}
		entity.ChangeState(eState.DISAPPEAR, 0);
	}

	// 이벤트 등을 위한 오버라이딩용
	public override void Enter(BossActor entity, int arg)
	{
		InitState(entity, arg);
	}
	public override void Exit(BossActor entity)
	{
		ExitState(entity);
	}
	public override void UpdateState(BossActor entity)
	{
		ChangeNextState(entity);
	}
}
