// Balloons of the first-start tutorial, numbered as their Message_Tutorial MentOder; GameStartTutorial resumes one past the saved "TutorialStateStep".
public enum eStartTutorialState
{
	BALLOON_01 = 1,
	BALLOON_02,
	BALLOON_03
}
