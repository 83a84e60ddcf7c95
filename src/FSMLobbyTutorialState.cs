/*
 * Base for lobby tutorial states. Subclasses implement the enter, update and exit hooks and use
 * IsNextState as a timer that adds frame time until it reaches NextStateTime in seconds.
 */
using UnityEngine;


/// <summary>
/// FSM state for lobby tutorial.
/// </summary>
public abstract class FSMLobbyTutorialState<T>
{
	protected float NextStateTime;
    protected float NextStateDeltaTime;

	public abstract void Enter(T Entity, int ID);
	public abstract void Update(T Entity);
	public abstract void Exit(T Entity);
	public abstract void UpdateState(T Entity);

    protected bool IsNextState()
    {
        if(NextStateDeltaTime < NextStateTime)
        {
            NextStateDeltaTime += Time.deltaTime;
            return false;
        }
        else
        {
            NextStateDeltaTime = 0;
            return true;
        }
    }

    public int GetRemainNextStateTime()
    {
        // Remaining time in milliseconds: a 1.5 s target with 0.4 s elapsed gives 1100. It can dip
        // below zero by up to one frame before IsNextState resets.
        float time = (NextStateTime - NextStateDeltaTime) * 1000;
        return (int)time;
    }

    public void SetNextStateTimePlus(int time)
    {
        NextStateTime += (time/1000f);
    }
}
