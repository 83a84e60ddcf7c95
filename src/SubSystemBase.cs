// The platform layer GameManager talks to: push token and device address.
public abstract class SubSystemBase
{
	public abstract void Init();

	public abstract string GetPushToken();

	public abstract string GetMacAddress();
}
