// Login failure codes of the server (XxxError.ErrorCode), switched on in NetRevcFailManager.
public enum eResultCode
{
	GD_LOGIN_FAIL_ID = 1,
	GD_LOGIN_FAIL_KEY,
	GD_LOGIN_FAIL_LEAVE,
	GD_LOGIN_FAIL_BANNED,
	GD_LOGIN_FAIL_WRONG_VERSION,
	GD_LOGIN_FAIL_NOT_YET_NICK
}
