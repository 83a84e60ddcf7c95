// Kakao message kinds, compared with DBC_Message_KaKao.KakaoMessageType (the Type_KakaoMessage IDs).
public enum Type_Kakao
{
	KakaoTalk_Send_HeartBuy_Message = 1
}
