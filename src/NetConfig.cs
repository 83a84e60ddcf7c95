// Server settings: which server the client is on (compared with Global.GameConfigInfo.CurrentServerDivision).
public static class NetConfig
{
	public enum eSERVER_DIVISION
	{
		REAL
	}
}
