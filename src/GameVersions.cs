// The client version sent in REQ_Ver/REQ_Auth and compared with the server's in ProcVer.
public static class GameVersions
{
	// ProcVer keeps digits, '.' and '-' and reads the rest as one number, so it has a single dot.
	const string ClientVersion = "1.0";

	public static string GetClientVersion()
	{
		return ClientVersion;
	}
}
