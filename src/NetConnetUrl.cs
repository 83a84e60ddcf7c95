public static class NetConnetUrl
{
	static string[] wsocket_url = 
	{
		// 글로벌
		"ws://global.server.example:17000/Notice",

        // ios공개서버	
		"ws://ios01.server.example:17000/Notice",
		
		// 3페이 공개서버
		"ws://b77.server.example:15000/Notice",
		
		// 알파 서버
		"ws://alpha.server.example:17000/Notice",
		
		// 내부망
		"ws://192.168.0.60:17000/Notice",

		// 개발자 1
		"ws://192.168.0.9:17000/Notice",
		
		// 개발자 2
		"ws://192.168.0.102:17000/Notice",
	};
	
	static string[] restkit_url =
	{
		// 글로벌
		"http://global.server.example:15000",
		
        // ios공개서버	
		"http://ios01.server.example:15000",
		
		// 3페이 공개서버
		"http://b77.server.example:15000",
		
		// 알파 서버
		"http://alpha.server.example:15000",
		
		// 내부망
		"http://192.168.0.60:15000",
		
		// 개발자 1
		"http://192.168.0.90:15000",
		
		// 개발자 2
		"http://192.168.0.102:15000",
	};
	
	static int idx_beta = 0;
	static int idx_real = 0;

	// The game server's address that every request goes to. It is a setting: the start (--server)
	// and the tests set it to a server on this machine; the addresses listed above are not used.
	public static string Url { get; set; } = "http://127.0.0.1:15000";
	
	static bool isBetaServer
	{
		get
		{
#if UNITY_IPHONE || UNITY_ANDROID
#if SHIP
			return false;
#else
			return true;
#endif
#else
			return false;
#endif
		}
	}

	public static string ws_real_url
	{
		get
		{
			if( isBetaServer )
				return wsocket_url[idx_beta];
			return wsocket_url[idx_real];
		}
	}
	
	public static string rk_real_url
	{
		get
		{
			if( isBetaServer )
				return restkit_url[idx_beta];
			return restkit_url[idx_real];
		}
	}
	
	public static string GetChatServer()
	{		
		string str = string.Empty;
				
		int nIdex = 0;
		if( isBetaServer )
			nIdex = idx_beta;
		else
			nIdex = idx_real;
				
		switch( nIdex )
		{
        case 0 : str = "Alpha"; break;
        case 1 : str = "Beta"; break;
        case 2 : str = "Internal"; break;
        case 3 :
        case 4: str = "Private"; break;
		}
		
		str = string.Format("{0} Server\nClient Ver: {1}", str, GameManager.Instance.GetClientVersion());
		
		return str;
	}
	
	public static string GetServer()
	{
		return GetChatServer();
	}
}
