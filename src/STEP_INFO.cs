// Boss phase (BossActor.eStep).
public enum STEP_INFO
{
	FIRST_STEP,
	SECOND_STEP,
	THIRD_STEP
}
