/*
 * Holds a table of tutorial states keyed by Type_Tutorial and runs one of them at a time. States
 * are registered with AddState or Configure, and Update forwards each frame to the running state.
 * SwitchState or ChangeState looks up the target, calls Exit on the running state, then calls
 * OnEnter with an argument on the new one. Before leaving a state it remembers that state, its key
 * and its remaining time in milliseconds, so RevertState can re-enter it with that time as the
 * argument.
 */
using UnityEngine;
using System.Collections.Generic;

public class FSMMachine
{
    private FSMTutorialState m_CurrentState;
    private FSMTutorialState m_PreviousState;

    private Type_Tutorial m_CurrentStateKey;
    private Type_Tutorial m_PreviousStateKey;

    /// 이전 상태로 바꿀 때, 시간을 보존해준다.
    private int m_PreviousStateTime;

    protected Dictionary<Type_Tutorial, object> m_availableState = new Dictionary<Type_Tutorial, object>();

    public FSMTutorialState FindState( Type_Tutorial state )
    {
        object obj = null;
        if( !m_availableState.TryGetValue( state, out obj ) )
        {
            return null;
        }

        return ( FSMTutorialState )obj;
    }

    public Type_Tutorial GetCurrentStateKey()
    {
        return m_CurrentStateKey;
    }

    public void Awake()
    {
        m_CurrentState = null;
        m_PreviousState = null;
    }

    public void AddState( FSMTutorialState InitialState, Type_Tutorial state )
    {
        // Dictionary.Add throws on a key that is already registered, so each Type_Tutorial can be
        // added only once until ClearStates runs.
        m_availableState.Add( state, InitialState );
    }

    public void Update()
    {
        if (m_CurrentState != null)
            m_CurrentState.Update();
    }
    public void SwitchState( Type_Tutorial NewState, int arg  )
    {
        FSMTutorialState newState = FindState( NewState );

        // An unregistered key leaves the current state, the previous state and the saved time
        // untouched.
        if (newState != null)
        {
            m_PreviousStateKey = m_CurrentStateKey;
            m_PreviousState = m_CurrentState;

            if (m_CurrentState != null)
                m_PreviousStateTime = m_CurrentState.GetLeftTime();

            if (m_CurrentState != null)
                m_CurrentState.Exit();

            m_CurrentStateKey = NewState;
            m_CurrentState = newState;
            m_CurrentState.OnEnter(arg);
        }
    }
    public void RevertState()
    {
        if( m_PreviousState != null )
            SwitchState( m_PreviousStateKey, m_PreviousStateTime );
    }
    public void ClearStates()
    {
        m_availableState.Clear();
    }

    public FSMTutorialState GetState(Type_Tutorial state)
    {
        return FindState( state );
    }

    public void Configure( FSMTutorialState InitialState, Type_Tutorial state )
    {
        AddState( InitialState, state );
    }

    public void ChangeState(Type_Tutorial NewState, int arg  )
    {
        SwitchState( NewState, arg );
    }

    public void RevertToPreviousState()
    {
        RevertState();
    }

    public void Unregister()
    {
        ClearStates();
    }
}
