// Stand-in for the ADBrix analytics plug-in (ADBrixManager): logs each event.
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
	public void SendRetention(string name, string param)
	{
		Debug.Log("ADBrix event: " + name + " " + param);
	}

	public void SendUserId(string userId)
	{
		Debug.Log("ADBrix user: " + userId);
	}

	public void SendStageClear(int stageId)
	{
		Debug.Log("ADBrix stage finished: " + stageId);
	}

	public void SendPurchase(string name, string param)
	{
		Debug.Log("ADBrix purchase: " + name + " " + param);
	}
}
