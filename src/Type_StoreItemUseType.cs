// How a store item is used (DBC_Attribute_StoreItem.UseType).
public enum Type_StoreItemUseType
{
	Passive = 1
}
