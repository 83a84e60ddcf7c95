/*
 * A state whose four handlers all do nothing, leaving the boss idle until another state is set.
 */
using UnityEngine;

public class StateBossNone : FSMState<BossActor>
{
	public override void Enter(BossActor a, int arg) { }
	public override void Update(BossActor a) { }
	public override void Exit(BossActor a) { }
	public override void UpdateState(BossActor a) { }
}
