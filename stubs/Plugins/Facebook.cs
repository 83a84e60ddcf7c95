// Stand-in for the Facebook SDK (FB, FBResult, Facebook.InitDelegate/HideUnityDelegate/FacebookDelegate): Login signs in the one local user the start names (Social's local user).
using UnityEngine.SocialPlatforms;
using Plugins;

namespace Facebook
{
	public delegate void InitDelegate();
	public delegate void HideUnityDelegate(bool isUnityShown);
	public delegate void FacebookDelegate(FBResult result);
}

public class FBResult
{
	public string Error;
}

public static class FB
{
	public static bool IsLoggedIn { get; private set; }

	public static string UserId
	{
		get { return IsLoggedIn ? Local.User.id : ""; }
	}

	public static string UserName
	{
		get { return IsLoggedIn ? Local.User.userName : ""; }
	}

	// The SDK is ready on the next frame.
	public static void Init(Facebook.InitDelegate onInitComplete, Facebook.HideUnityDelegate onHideUnity)
	{
		FrameLoop.Post(FrameLoop.EnsureHost(), () => onInitComplete());
	}

	public static void Login(string scope, Facebook.FacebookDelegate callback)
	{
		IsLoggedIn = true;
		callback(new FBResult());
	}

	public static void Logout()
	{
		IsLoggedIn = false;
	}
}
