// Kind of weapon summon that UWeaponRecallResultDlg shows.
public enum eWeaponRecallType
{
	TYPE_SYMBOLRECALL
}
