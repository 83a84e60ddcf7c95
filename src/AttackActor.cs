using UnityEngine;

public class AttackActor : GameActor
{

    /// <summary>
    /// Registers one state per eState. Both ࢵ and InitializeFSM call this, so Unregister runs
    /// before any Configure.
    /// </summary>
    public override void ࠀ()
    {
        ࢽ.Unregister();

        ࢽ.SetOwner(this);

        ࢽ.Configure(new StateSpawn(), eState.SPAWN);
        ࢽ.Configure(new StateAppear(), eState.APPEAR);
        ࢽ.Configure(new StateKnock(), eState.KNOCK);
        ࢽ.Configure(new StateMove(), eState.MOVE);
        ࢽ.Configure(new StateStay(), eState.STAY);
        ࢽ.Configure(new StateAttack(), eState.ATTACK);
        ࢽ.Configure(new StateStun(), eState.STUN);
        ࢽ.Configure(new StateDie(), eState.DIE);
        ࢽ.Configure(new StateDisappear(), eState.DISAPPEAR);

        ࢽ.Configure(new StateNothing(), eState.NONE);
        ࢽ.Configure(new StateTemptation(), eState.TEMPTATION);
    }

    /// <summary>
    /// States are registered before base.ࢵ runs.
    /// </summary>
    public override void ࢵ()
    {
        ࠀ();
        base.ࢵ();
    }

    void Start()
    {
    }

    public override void InitializeFSM()
    {
        ࠀ();
    }

    public override void Init()
    {
        ࢵ();
    }
}
