// Debug log helper.
using UnityEngine;

public static class LogHelper
{
	public static void Log(string message)
	{
		Debug.Log(message);
	}
}
