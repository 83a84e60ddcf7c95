/*
 * Base for one state of an actor's state machine. FiniteStateMachine calls Enter with an int
 * argument, calls Update every frame and calls Exit on leaving. Subclasses time themselves with
 * NextStateTime in seconds; the int helpers convert to milliseconds.
 */
using UnityEngine;

public abstract class FSMState<T>
{
    protected float NextStateTime;
    protected float NextStateDeltaTime;
    public bool bFirst;
	public bool bMoveAttack;
	public float AnimSpeed = 1f;

	public abstract void Enter(T entity, int arg);
    public abstract void Update(T entity);
    public abstract void Exit(T entity);
    public abstract void UpdateState(T entity);

    public virtual void OnShotEvent(T entity, bool shot)
    
	{
    }

    /// <summary>
    /// Adds the frame time, scaled by AnimSpeed, until NextStateTime is reached, then resets and
    /// returns true. A NextStateTime of 1 at AnimSpeed 2 takes about 0.5 s.
    /// </summary>
    protected bool IsNextState()
    {
        if (NextStateDeltaTime < NextStateTime)
        {
            NextStateDeltaTime += Time.deltaTime * AnimSpeed;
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
        float remainTime = (NextStateTime - NextStateDeltaTime);

        remainTime *= 1000;
        return (int)remainTime;
    }

    public int GetStateTime()
    {
        float fTime = NextStateTime;
        fTime *= 1000;
        return (int)fTime;
    }

    public void SetNextStateTimePlus(int extraTime)
    {
        NextStateTime += (float)extraTime / 1000.0f;
    }
}
