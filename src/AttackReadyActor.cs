/*
 * Builds the state table for an actor with a ready phase before attacking. MOVE and STAY get the
 * ready variants, an extra ATTACK_READY state is added, and the other states use the plain attack
 * set. Init leads to InitActor, which fills the table and then runs the base setup.
 */
using UnityEngine;

public class AttackReadyActor : GameActor
{
	public override
	void InitializeFSM()
	{
		// Configure adds by key with Dictionary.Add, so without this clear a second run would
		// throw on the repeated eState keys.
		_MyStateMachine.Unregister();

		_MyStateMachine.SetOwner(this);

		_MyStateMachine.Configure(new StateSpawn(), eState.SPAWN);
		_MyStateMachine.Configure(new StateAppear(), eState.APPEAR);
		_MyStateMachine.Configure(new StateKnock(), eState.KNOCK);

		_MyStateMachine.Configure(new StateReadyMove(), eState.MOVE);
		_MyStateMachine.Configure(new StateReadyStay(), eState.STAY);

		_MyStateMachine.Configure(new StateReady(), eState.ATTACK_READY);


		_MyStateMachine.Configure(new StateAttack(), eState.ATTACK);
		_MyStateMachine.Configure(new StateStun(), eState.STUN);
		_MyStateMachine.Configure(new StateDie(), eState.DIE);
		_MyStateMachine.Configure(new StateDisappear(), eState.DISAPPEAR);
		_MyStateMachine.Configure(new StateNothing(), eState.NONE);
		_MyStateMachine.Configure(new StateTemptation(), eState.TEMPTATION);
	}

		/// <summary>
		/// States are registered before base.InitActor runs.
		/// </summary>
		public override void InitActor()
	{
		InitializeFSM();
		base.InitActor();
	}

	void Start()
	{
	}


	public override
	void Init()
	{
		InitActor();
	}
}
