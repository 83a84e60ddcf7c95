// Message_UI rows that SceneGame.OnMessageBox formats with the entry count and crystals.
public enum Type_FixedMessageUI
{
	STAGE_START_CONTINUE = 1,
	STAGE_START_CANCEL = 2
}
