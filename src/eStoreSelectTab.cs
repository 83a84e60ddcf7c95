// Tabs of the store list; UStoreList walks the values 0 to 4.
public enum eStoreSelectTab
{
	SELECT_RUBY,
	SELECT_GOLD,
	SELECT_HEART,
	SELECT_RUBY_GIFT
}
