// Actor animation states; GameActor.ApplyAni writes the value to the Animator int "State".
public enum eMecanimState
{
	Stand,
	Move,
	MoveAttack,
	Attack,
	Attack_Ready,
	Hit,
	WrongHit,
	Stun,
	Die,
	Skill,
	Intro,
	Landing,
	Boss_Attack1,
	Boss_Attack1_Ready,
	Boss_Attack2,
	Boss_Attack2_Ready,
	Boss_Attack3,
	Boss_Attack3_Ready,
	Boss_Attack4
}
