// Operating systems: the Type_OS table IDs (DBC_Store_List.OS; Android is 1).
public enum Type_OS
{
	AOS = 1
}
