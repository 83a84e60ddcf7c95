// Message_UI rows of the in-game message boxes that GameClearManager opens (SceneGame.OnMessageBox).
public static class MessageBoxType
{
	public const int Cont = (int)Type_FixedMessageUI.STAGE_START_CONTINUE;
	public const int Relay_Exit = (int)Type_FixedMessageUI.STAGE_START_CANCEL;
	public const int Relay_Gun = 3;
}
