// Message_UI rows of the in-game purchase dialogs that GameClearManager opens (SceneGame.OnPurchaseDlg).
public static class PurchaseType
{
	public const int Cont = 5;
	public const int Relei = 6;
}
