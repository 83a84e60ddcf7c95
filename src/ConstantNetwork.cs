// Error codes NetPlayManager puts in an error when the request does not reach the server, and the server's game-over code.
public static class ConstantNetwork
{
	public const int TIMEOUT = -1;
	public const int CONNREFUSED = -2;
	public const int UNKNOWNERR = -3;
	public const int GD_KO_GET_OVER = 7;
}
