using UnityEngine;

/// <summary>
/// Enemy whose attack state is the shield skill; init follows the same order as MirraActor.
/// </summary>
public class SmallWitchActor : GameActor
{
    public override void ࠀ()
    {
        ࢽ.Unregister();
        ࢽ.SetOwner(this);

        ࢽ.Configure(new StateSpawn(), eState.SPAWN);               // Spawn State
        ࢽ.Configure(new StateAppear(), eState.APPEAR);             // Appear State
        ࢽ.Configure(new StateKnock(), eState.KNOCK);               // Knock State
        ࢽ.Configure(new StateMove(), eState.MOVE);                 // Move State
        ࢽ.Configure(new StateStay(), eState.STAY);                 // Stay State (Left or Right)
        ࢽ.Configure(new StateShieldSkill(), eState.ATTACK);            // Attack State
        ࢽ.Configure(new StateStun(), eState.STUN);                 // Stun State
        ࢽ.Configure(new StateDie(), eState.DIE);                   // Die State
        ࢽ.Configure(new StateDisappear(), eState.DISAPPEAR);       // Disappear State

        // Non Use..
        ࢽ.Configure(new StateNothing(), eState.NONE);

        ࢽ.Configure(new StateTemptation(), eState.TEMPTATION);
    }

    public override void ࢵ()
    {
        ࠀ();
        base.ࢵ();
    }

	// Use this for initialization
	void Start () {
		
	}

    #region Implements Interface...
    public override void InitializeFSM()
    {
        ࠀ();
    }

    public override void Init()
    {
        ࢵ();
    }
    #endregion
};
