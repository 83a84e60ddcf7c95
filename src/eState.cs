// Keys of the actor state machines (FiniteStateMachine.StateList).
public enum eState
{
	NONE,
	SPAWN,
	APPEAR,
	KNOCK,
	MOVE,
	STAY,
	ATTACK,
	ATTACK_READY,
	STUN,
	DIE,
	DISAPPEAR,
	DISAPPEARGOOD,
	TEMPTATION,
	HIT,
	IDLE,
	RUN,
	STAND,
	LANDING,
	SKILL,
	OPEN,
	CLOSE,
	PET_SKILL,
	PET_TIRED,
	PET_VICTORY
}
