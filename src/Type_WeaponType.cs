// Weapon types: the Type_WeaponType table IDs (REQ_BuyNewWeapon.WeaponType; no member is named in the code).
public enum Type_WeaponType
{
}
