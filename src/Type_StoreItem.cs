// Store items: the Type_StoreItem table IDs (DBC_Item.RefID of a store item; item 6 is the flare).
public enum Type_StoreItem
{
	Friend_Help = 1,
	HP_UP = 2,
	Chance_UP = 3,
	Special_UP = 4,
	Magnet = 5,
	Flare = 6
}
