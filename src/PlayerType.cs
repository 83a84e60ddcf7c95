// Player class numbers compared with the class of the player's character (DBC_Attribute_Char.Class).
public static class PlayerType
{
	public const int PT_ZAHA = (int)Type_Class.Zaha;
}
