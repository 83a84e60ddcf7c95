// Character classes: the Type_Class table IDs (DBC_Attribute_Char.Class).
public enum Type_Class
{
	None = 0,
	Kael = 1,
	Ailee = 2,
	Tanker = 3,
	ST23 = 4,
	Eri = 5,
	Zyden = 6,
	Zaha = 7,
	Eyeless = 8,
	Victoria = 9,
	VanHelsing = 10
}
