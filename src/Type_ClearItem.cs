// Items a clear condition collects: the Type_ClearItem table IDs.
public enum Type_ClearItem
{
	GoldenKey = 1,
	Map = 2,
	Devil_Sword = 3,
	CursedNecklace = 4,
	HolyBone = 5,
	PowerSeal = 6,
	SealedLock = 7,
	SoulBottle = 8
}
