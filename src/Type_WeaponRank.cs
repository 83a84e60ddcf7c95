// Weapon ranks: the Type_WeaponRank table IDs.
public enum Type_WeaponRank
{
	None = 0,
	Unique = 1,
	Legendary = 2
}
