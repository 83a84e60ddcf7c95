/*
 * Death state for summoned bosses. It plays Die for 2.5 seconds by default, then moves to
 * DISAPPEAR, without the music, UI or wave-clear handling of the main boss death.
 */
using UnityEngine;


public class StateBossSummonDeath : FSMState<BossActor>
{
	public virtual void InitState(BossActor entity, int arg)
	{
		NextStateDeltaTime = 0;
		if (arg == 0)
			NextStateTime = 2.5f;
		else
			NextStateTime = arg * 0.001f;

		//죽는 애니메이션이 나오기 전에 스톱하던가 하면 다음 햇갈림.
		entity.bStopAni = false;
		entity.Anim.speed = 1f;

		entity.ChangeAni(eMecanimState.Die);

		AnimSpeed = 1f;
	}

	public override void Update(BossActor a)
	{
		if (IsNextState())
		{
			ChangeNextState(a);
		}
	}

	public virtual void ExitState(BossActor entity)
	{
		// Leaves time at normal speed on exit, the same as the main death state.
		Time.timeScale = 1f;
	}

	public virtual void ChangeNextState(BossActor entity)
	{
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
