// The Android platform layer (GameManager always creates this one).
using UnityEngine;

public class AOSSubSystem : SubSystemBase
{
	public override void Init()
	{
	}

	// No push service registers here, so the token stays empty.
	public override string GetPushToken()
	{
		return string.Empty;
	}

	// The device's own ID as the engine gives it (one per device).
	public override string GetMacAddress()
	{
		return SystemInfo.deviceUniqueIdentifier;
	}
}
