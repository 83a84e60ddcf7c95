// Weapon grades: the Type_WeaponGrade table IDs; grade 10 is the highest.
public enum Type_WeaponGrade
{
	Star_1 = 1,
	Star_2 = 2,
	Star_3 = 3,
	Star_4 = 4,
	Star_5 = 5,
	Star_6 = 6,
	Star_7 = 7,
	Star_8 = 8,
	Star_9 = 9,
	Star_10 = 10
}
