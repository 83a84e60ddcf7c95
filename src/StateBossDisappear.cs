/*
 * Final boss state. It hides the mesh, marks the boss ended and, for bosses not spawned in a wave,
 * ends the stage. Its UpdateState is empty, so the timeout leads to no further state.
 */
using UnityEngine;

public class StateBossDisappear : FSMState<BossActor>
{
	public virtual void InitState(BossActor entity, int arg)
	{
		if (arg != 0)
			NextStateTime = arg * 0.001f;
		else
			NextStateTime = 1f;

		if (!entity.IsSpawInWave)
		{
			entity.CallEndStage();
		}
		entity.SetMeshRenderEnable(false);
		entity.IsEnd = true;
	}

	public override void Update(BossActor a)
	{
		AnimSpeed = a.Anim.speed;
		if (IsNextState())
			UpdateState(a);
	}

	public override void Exit(BossActor a) { }
	public override void UpdateState(BossActor a) { }

	// 이벤트 등을 위한 오버라이딩용
	public override void Enter(BossActor entity, int arg)
	{
		InitState(entity, arg);
	}
}
