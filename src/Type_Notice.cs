// Notice kinds: the Type_Notice table IDs.
public enum Type_Notice
{
	Notice = 1,
	Event = 2,
	WebUrl = 3
}
