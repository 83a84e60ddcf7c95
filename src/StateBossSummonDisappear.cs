/*
 * Final state for summoned bosses. It hides the mesh and marks the boss ended without ending the
 * stage. Its UpdateState is empty, so the timeout triggers nothing.
 */
using UnityEngine;

public class StateBossSummonDisappear : FSMState<BossActor>
{
	public virtual void InitState(BossActor entity, int arg)
	{
		if (arg != 0)
			NextStateTime = arg * 0.001f;
		else
			NextStateTime = 1f;

		entity.SetMeshRenderEnable(false);
		entity.IsEnd = true;

		AnimSpeed = 1f;
	}

	public override void Update(BossActor a)
	{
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
