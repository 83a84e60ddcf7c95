// How often a notice shows: the Type_NoticeShow table IDs.
public enum Type_NoticeShow
{
	EveryTime = 1,
	OnceADay = 2,
	OnlyOne = 3
}
