// Stand-in for the Unity engine: Social API (UnityEngine.SocialPlatforms). One local user signs in at once.
using System;

namespace UnityEngine.SocialPlatforms
{
	public interface IUserProfile
	{
		string id { get; }
		string userName { get; }
	}

	public interface ILocalUser : IUserProfile
	{
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}

	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
	}

	// The platform Social.Active holds until a plug-in activates its own. Its user's id and name are set by the start.
	public class Local : ISocialPlatform
	{
		public static readonly LocalUser User = new LocalUser();
		public ILocalUser localUser { get { return User; } }
	}

	public class LocalUser : ILocalUser
	{
		public string id { get; set; } = "local-user";
		public string userName { get; set; } = "Player";
		public bool authenticated { get; private set; }
		public void Authenticate(Action<bool> callback)
		{
			authenticated = true;
			callback(true);
		}
	}
}

namespace UnityEngine.SocialPlatforms.GameCenter
{
	// Only the namespace is used by the scripts (iOS Game Center); nothing in it is called.
	public class GameCenterPlatform { }
}

namespace UnityEngine
{
	using UnityEngine.SocialPlatforms;

	public static class Social
	{
		public static ISocialPlatform Active { get; set; } = new Local();
		public static ILocalUser localUser { get { return Active.localUser; } }
	}
}
