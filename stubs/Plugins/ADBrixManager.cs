// Stand-in for the ADBrix analytics plug-in (ADBrixManager): logs each event. Members without a readable call keep the callers' names.
using UnityEngine;

public class ADBrixManager
{
	static readonly ADBrixManager instance = new ADBrixManager();

	public static ADBrixManager GetInstance()
	{
		return instance;
	}

	// A first-time (user acquisition) event.
	public void SendUA(string name, string param)
	{
		Debug.Log("ADBrix first-time event: " + name + " " + param);
	}

	// A repeated (retention) event.
	public void __nf299791cddd3d6664f667084(string name, string param)
	{
		Debug.Log("ADBrix event: " + name + " " + param);
	}

	public void __nc2af1c7f4bb596d6643f855e(string userId)
	{
		Debug.Log("ADBrix user: " + userId);
	}

	public void __nd896684e87382922e4162b89(int stageId)
	{
		Debug.Log("ADBrix stage finished: " + stageId);
	}

	public void __nd9d1623e9b9586f34cff0ea2(string name, string param)
	{
		Debug.Log("ADBrix purchase: " + name + " " + param);
	}
}
