// Store tabs: the Type_StoreTab table IDs (DBC_Store_List.Tab).
public enum Type_StoreTab
{
	Crystal = 1,
	Gold = 2,
	Heart = 3,
	PresentCrystal = 4
}
