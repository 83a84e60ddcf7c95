// Which symbol panel is open (USymbol, USymbolEquip, USymbolInven).
public enum eSymbolPanel
{
	SYMBOLPANEL_NONE,
	SYMBOLPANEL_EQUIP,
	SYMBOLPANEL_INVEN
}
