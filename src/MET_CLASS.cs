// Player class kind compared with the entity class in LootItemInfo.
public enum MET_CLASS
{
	CLASS_CONSUMER
}
