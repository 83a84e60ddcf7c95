using UnityEngine;

public class AttackReadyActor : GameActor
{
	public override
	void ࠀ()
	{
		ࢽ.Unregister();

		ࢽ.SetOwner(this);

		ࢽ.Configure(new StateSpawn(), eState.SPAWN);
		ࢽ.Configure(new StateAppear(), eState.APPEAR);
		ࢽ.Configure(new StateKnock(), eState.KNOCK);

		// Unlike AttackActor, MOVE and STAY use the Ready variants, and ATTACK_READY has its own
		// state. The other registrations match.
		ࢽ.Configure(new StateReadyMove(), eState.MOVE);
		ࢽ.Configure(new StateReadyStay(), eState.STAY);

		ࢽ.Configure(new StateReady(), eState.ATTACK_READY);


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

	public override
	void InitializeFSM()
	{
		ࠀ();
	}

	public override
	void Init()
	{
		ࢵ();
	}
}
