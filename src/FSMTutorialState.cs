/*
 * Base class for tutorial states: subclasses supply the enter, per-frame and exit hooks, and share
 * a countdown kept in seconds but passed in and out in milliseconds, so 2.0 seconds left comes
 * back from GetLeftTime as 2000.
 */
using UnityEngine;

public abstract class FSMTutorialState
{
    protected float m_NextStateTime;
    protected float m_NextStateDeltaTime;

    public abstract void OnEnter( int arg );
    public abstract void Update();
    public abstract void Exit();
    public abstract void UpdateState();

    protected bool IsNextState()
    {
        // Adds RealTime.deltaTime until the elapsed time reaches m_NextStateTime, then resets the
        // count and reports true once.
        if (m_NextStateDeltaTime < m_NextStateTime)
        {
            m_NextStateDeltaTime += RealTime.deltaTime;
            return false;
        }

        m_NextStateDeltaTime = 0.0f;
        return true;
    }

    public int GetLeftTime()
    {
        float time = ( m_NextStateTime - m_NextStateDeltaTime ) * 1000.0f;
        return ( int )time;
    }
    public void AddNextStateTime( int arg )
    {
        m_NextStateTime += (float)arg / 1000.0f;
    }

    public void SetNextStateTimePlus( int arg )
    {
        AddNextStateTime( arg );
    }
}
