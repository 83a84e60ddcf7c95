// Stand-in for the Google Play Games plug-in (GooglePlayGames.PlayGamesPlatform): the platform's user is the one local user the start names (Social's local user).
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform
	{
		static readonly PlayGamesPlatform instance = new PlayGamesPlatform();

		public ILocalUser localUser
		{
			get { return Local.User; }
		}

		// Makes this platform Social.Active.
		public static void Activate()
		{
			Social.Active = instance;
		}

		public string GetUserId()
		{
			return localUser.id;
		}

		public void SignOut()
		{
		}
	}
}
