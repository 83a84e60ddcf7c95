// Mail message types, compared with MessageData.MsgType (the Type_Message ids).
public enum eMessageType
{
	MESSGE_CHAT_NOTICE_TYPE = 1,
	MESSGE_ITEM_MANYTYPE
}
