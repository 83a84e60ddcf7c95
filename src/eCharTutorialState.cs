// Steps of the character upgrade tutorial, in the order GameCharacterTutorial walks them.
public enum eCharTutorialState
{
	NONE,
	BALLOON_START,
	BALLOON_RUNE,
	RUNEBUTTON,
	RUNE_DLG_OPEN,
	RUNE_RESULT_DLG_CLOSE,
	BALLOON_CHAR_01,
	CHAR_UPGRADE_BUTTON,
	BALLOON_CHAR_02,
	CHAR_UPGRADE,
	CHAR_UPGRADE_RESULT,
	END_UPGRADE_TUTORIAL,
	CLOSE_WND
}
