/*
 * Drives the login scene through platform sign-ins, the nickname and recommender steps, a logout
 * and a dated web notice. It calls the panels' handlers directly and steps frames with
 * TestGame.RunUntil until the expected panel shows. The message-box helpers read the box's text
 * and press its OK through reflection. SignInGooglePlay and ChooseNickname chain, so a test can
 * start from a brand-new account that is waiting on its nickname.
 */
using System;
using System.Reflection;
using Protocol;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using Xunit;

namespace Game.Tests
{
	public class LoginPlatformJobTests
	{
		static SceneLogin Login { get { return Global.FindLoginScene(); } }

		/// <summary>
		/// Uses activeInHierarchy, so a panel under an inactive parent counts as hidden; a null
		/// panel counts as hidden too.
		/// </summary>
		public static bool Shown(GameObject panel) { return panel != null && panel.activeInHierarchy; }

		public static UCommonMessageBoxTypeA Box { get { return UCommonMessageBoxTypeA.Instance; } }

		// The text of the message box when it is up, else null.
		public static string Message
		{
			// The null and visibility checks let callers poll Message before the box exists
			// without throwing.
			get { return Box != null && Shown(Box.MBMessageBox) ? Box.MBMessageBox.transform.FindChild("Message").GetComponent<UILabel>().text : null; }
		}

		// Presses the message box's OK button.
		internal static void Confirm()
		{
			// OnClick is non-public, so it is found by reflection and invoked with no arguments;
			// Box must already be up, as callers ensure by waiting on Message.
			typeof(UCommonMessageBoxBtn).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Box.OkButton.GetComponent<UCommonMessageBoxBtn>(), null);
		}

		// The input label of a login panel, where the player types.
		public static UILabel Input(GameObject panel)
		{
			return panel.transform.FindChild("InputLabel").GetComponent<UILabel>();
		}

		// A new device: accepts the terms, signs in with Google Play as a player new to the server, and waits until the
		// login has been answered (the nickname panel for a new account).
		internal static void SignInGooglePlay()
		{
			// The "N" format gives 32 hex digits without hyphens, so each call signs in with an ID
			// that has not been used before.
			Local.User.id = "gp-" + Guid.NewGuid().ToString("N");
			LoginJobTests.AcceptTerms();
			Login.LoginAndroidPanel.GetComponent<ULoginAndroid>().OnGooglePlayLogin();
			// Either panel ends the wait; the callers assert which one came.
			TestGame.RunUntil(() => Shown(Login.NickPanel) || Shown(Login.TouchPanel));
		}

		// Types a nickname and confirms the server's answer; the recommender step follows.
		internal static void ChooseNickname(string name)
		{
			Input(Login.NickPanel).text = name;
			Login.NickPanel.GetComponent<UNickName>().OnOK();
			TestGame.RunUntil(() => Message != null);
			// The expected text is built from the same UI table entry with the name filled in, so
			// the check holds whatever that entry reads.
			Assert.Equal(string.Format(Global.GetUIText(Type_UIText.UI_TEXT_01), name), Message);
			Confirm();
			Assert.True(Shown(Login.RecommendationNamePanel));
			Assert.False(Shown(Login.NickPanel));
		}

		[Fact]
		public void J4_GooglePlaySignInJoinsAndAsksANewPlayerForANickname()
		{
			SignInGooglePlay();

			Assert.Equal("login_type_gogleplay", GameDataSerializeManager.GetString("login_type"));
			Assert.Equal(Local.User.id, Global.CurrentPlayerInfo.kakaoID);
			Assert.False(string.IsNullOrEmpty(NetPlayManager.Instance.token));
			Assert.True(Shown(Login.NickPanel));
			Assert.False(Shown(Login.LoginAndroidPanel));

			// Logging out in the lobby forgets the sign-in: another player signs in with Facebook.
			ChooseNickname("Hero4");
			// Continues without entering a recommender.
			Login.RecommendationNamePanel.GetComponent<URecommendationName>().OnContinue();
			TestGame.RunUntil(() => Shown(Login.TouchPanel));
			Login.OnTouchSceen();
			TestGame.RunUntil(() => FriendStageJobTests.Lobby != null && Application.loadedLevelName == "LobbyScene");
			FriendStageJobTests.Lobby.OnSetupOpen();
			FriendStageJobTests.Lobby.ObjUISetup.GetComponent<USetup>().OnLogout();
			// Presses OK on the box the logout raised.
			Confirm();
			TestGame.RunUntil(() => Login != null && Shown(Login.TermsPanel));
			// After the logout, the saved login type is cleared to an empty string.
			Assert.Equal("", GameDataSerializeManager.GetString("login_type"));
			// AcceptTerms would boot a new game, so its steps are repeated here to stay in the
			// running session after the logout.
			UTerms terms = Login.TermsPanel.GetComponent<UTerms>();
			foreach (UIToggle toggle in terms.GetComponentsInChildren<UIToggle>(true)) toggle.value = true;
			terms.OnLeftToggle();
			terms.OnRightToggle();
			Login.OnTermsOK();
			Assert.True(Shown(Login.LoginAndroidPanel));
			// A fresh Facebook-style ID, so this player differs from the Google Play one.
			Local.User.id = "fb-" + Guid.NewGuid().ToString("N");
			Login.LoginAndroidPanel.GetComponent<ULoginAndroid>().OnFacebookLogin();
			TestGame.RunUntil(() => Shown(Login.NickPanel));
			Assert.Equal(Local.User.id, Global.CurrentPlayerInfo.kakaoID);
			// The next start finds the Facebook sign-in where it looks, not under the Google player's prefix.
			Assert.Equal("login_type_facebook", GameDataSerializeManager.GetString("login_type"));
		}

		[Fact]
		public void J5_ChoosingANicknameAfterARestartLogsInToTheTitleScreen()
		{
			SignInGooglePlay();
			// Keeps the device's storage path so the second boot reuses it; with the saved
			// sign-in, that boot reaches the nickname panel directly.
			string device = Application.persistentDataPath;
			TestGame.Boot(() => Login != null && Shown(Login.NickPanel), () => PlayerLoop.PersistentDataPath = device);

			ChooseNickname("Hero");
			Login.RecommendationNamePanel.GetComponent<URecommendationName>().OnContinue();
			TestGame.RunUntil(() => Shown(Login.TouchPanel));
			Assert.Equal("Hero", Global.CurrentPlayerInfo.user.NickName);
		}

		[Fact]
		public void J5_EnteringARecommenderConfirmsItAndLogsIn()
		{
			SignInGooglePlay();
			ChooseNickname("Hero5");
			// "Alice" is the nickname of the existing test account 1001.
			Input(Login.RecommendationNamePanel).text = "Alice";
			Login.RecommendationNamePanel.GetComponent<URecommendationName>().OnOK();
			TestGame.RunUntil(() => Message != null);

			Assert.Equal(Global.GetUIText(Type_UIText.UI_TEXT_197), Message);
			// The recommender panel is already closed while the message is still up.
			Assert.False(Shown(Login.RecommendationNamePanel));
			Confirm();
			TestGame.RunUntil(() => Shown(Login.TouchPanel));
		}

		[Fact]
		public void J6_TouchingTheTitleShowsADueWebNoticeThenTheLobby()
		{
			// Notice 7 is shown once and is valid from today for seven days.
			GameServer.Notices.Add(new NoticeInfo { ID = 7, Type = Type_Notice.WebUrl, Show = Type_NoticeShow.OnlyOne, StartTime = DateTime.Today,
				EndTime = DateTime.Today.AddDays(7), Message = "http://127.0.0.1/notice/7" });
			try
			{
				LoginJobTests.LogInPC("1001");
				Login.OnTouchSceen();
				TestGame.RunUntil(() => Global.FindPromoteScene() != null && Shown(Global.FindPromoteScene().WebNoticePanel));

				WebNotification notice = Global.FindPromoteScene().WebNoticePanel.GetComponent<WebNotification>();
				Assert.Equal("http://127.0.0.1/notice/7", notice.GetComponent<UniWebView>().url);
				notice.OnClose();
				TestGame.RunUntil(() => Global.FindLobbyScene() != null && Application.loadedLevelName == "LobbyScene");
				// The saved WebNotice7 key records that notice 7 was shown.
				Assert.True(GameDataSerializeManager.HasKey("WebNotice7"));
			}
			finally
			{
				// The notice is removed even on failure, so other tests never see it.
				GameServer.Notices.Clear();
			}
		}
	}
}
