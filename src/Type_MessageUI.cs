// Message box layouts (DBC_Message_UI.UIType).
public enum Type_MessageUI
{
	ONE_BTN = 1,
	TWO_BTN = 2
}
