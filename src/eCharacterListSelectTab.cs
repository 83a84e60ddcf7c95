// Tabs of the character list; UCharacterList walks the values 0 to 4.
public enum eCharacterListSelectTab
{
	TAB_BP,
	SELECT_CHARACTER,
	SELECT_PET,
	SELECT_SYMBOL,
	SELECT_WEAPON
}
