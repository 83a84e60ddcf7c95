/*
 * Does nothing in each of its methods, so the actor holds still until another state is applied
 * from outside.
 */
using UnityEngine;

public class StateNothing : FSMState<GameActor>
{
    public override void Enter(GameActor a, int nextStateTime)
    {
    }

    public override void Update(GameActor a)
    {
    }

    public override void Exit(GameActor entity)
    {
    }

    public override void UpdateState(GameActor a)
    {
    }
}
