// Slot picked in the symbol molder and change dialogs.
public enum eSymbolSlot
{
	SYMBOLSLOT_NONE,
	SYMBOLSLOT_ONE,
	SYMBOLSLOT_TWO
}
