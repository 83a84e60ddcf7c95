/*
 * Keeps one state object per eState for an owner and passes each frame's update to the current
 * state. ChangeState looks up the target and records the old index, the old state object and its
 * remaining time in milliseconds. It then calls Exit on the old state and Enter on the new one
 * with the given argument. An unregistered index leaves everything unchanged.
 * RevertToPreviousState replays the stored index and passes that remaining time as the argument.
 */
using System.Collections.Generic;
using UnityEngine;

public class FiniteStateMachine<T>
{
    private T Owner;
    private FSMState<T> CurrentState;
    private FSMState<T> PreviousState;

    private eState CurrentStateIndex;
    private eState PreviousStateIndex;
    private int PreviousStateValue;

    protected Dictionary<eState, object> StateList = new Dictionary<eState, object>();

    public FSMState<T> GetState(eState stateIndex)
    {
        object Result = null;
        if (StateList.TryGetValue(stateIndex, out Result) == false)
        {
            return null;
        }

        return (FSMState<T>)Result;
    }

    public eState GetState()
    {
        return CurrentStateIndex;
    }

    public void Awake()
    {
        CurrentState = null;
        PreviousState = null;
    }

    public void SetOwner(T owner)
    {
        Owner = owner;
    }

    public void Configure(FSMState<T> State, eState StateIndex)
    {
        // Dictionary.Add throws on a repeated index, so callers clear the table with Unregister
        // before configuring it again.
        StateList.Add(StateIndex, State);
    }

    public void Update()
    {
        if (CurrentState != null)
        {
            CurrentState.Update(Owner);
        }
    }

    public void ChangeState(eState stateIndex, int arg)
    {
        FSMState<T> Result = GetState(stateIndex);

        if (Result != null)
        {
            PreviousStateIndex = CurrentStateIndex;
            PreviousState = CurrentState;

            if (CurrentState != null)
            {
                // Read before Exit, so a later revert gets the time the old state had left while
                // it was still running.
                PreviousStateValue = CurrentState.GetRemainNextStateTime();
            }

            if (CurrentState != null)
            {
                CurrentState.Exit(Owner);
            }

            CurrentStateIndex = stateIndex;
            CurrentState = Result;

            CurrentState.Enter(Owner, arg);
        }
    }

    public void RevertToPreviousState()
    {
        if (PreviousState != null)
        {
            ChangeState(PreviousStateIndex, PreviousStateValue);
        }
    }

    public void Unregister()
    {
        StateList.Clear();
    }
    // Steps the current state; the time step is taken from the frame, as in Update().
    public void Update(float deltaTime)
    {
        Update();
    }
}
