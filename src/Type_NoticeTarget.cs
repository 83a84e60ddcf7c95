// Notice targets: the Type_NoticeTarget table IDs (no member is named in the code).
public enum Type_NoticeTarget
{
}
