// Normal or advanced symbol summon (USymbolRecallResultDlg.SetInfo).
public enum eSymbolRecallType
{
	TYPE_SYMBOLRECALL,
	TYPE_ADVANCEDSYMBOLRECALL
}
