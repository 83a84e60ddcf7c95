// Drop marks; the values index DropSystem.dropInfos.
public enum DropMarkType
{
	StarMark,
	GoldMark,
	RuneMark
}
