// The Android platform layer (GameManager always creates this one).
using System.Net.NetworkInformation;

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

	// The hardware address of the first network interface that has one, as hex digits; empty when
	// there is none.
	public override string GetMacAddress()
	{
		foreach (NetworkInterface nic in NetworkInterface.GetAllNetworkInterfaces())
		{
			string address = nic.GetPhysicalAddress().ToString();
			if (nic.NetworkInterfaceType != NetworkInterfaceType.Loopback && address.Length > 0)
			{
				return address;
			}
		}
		return string.Empty;
	}
}
