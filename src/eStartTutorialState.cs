// Balloons of the first-start tutorial; GameStartTutorial saves the step as "TutorialStateStep".
public enum eStartTutorialState
{
	BALLOON_01,
	BALLOON_02,
	BALLOON_03
}
