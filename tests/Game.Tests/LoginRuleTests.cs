using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Protocol;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using Xunit;
using static Game.Tests.LoginPlatformJobTests;

namespace Game.Tests
{
	// The rules and error paths the login jobs (J1-J6) rest on.
	public class LoginRuleTests
	{
		static SceneLogin Login { get { return Global.FindLoginScene(); } }

		// Runs frames for about half a second of real time, long enough for a request to be answered.
		static void RunAWhile()
		{
			// 100 frames with a 5 ms sleep each make about 0.5 s. Without the sleep, frames run
			// too fast for a request to come back.
			for (int i = 0; i < 100; i++)
			{
				PlayerLoop.RunFrame();
				Thread.Sleep(5);
			}
		}

		// The client is 1.0; a three-part version is compared part by part.
		[Theory]
		[InlineData("2.0")]
		[InlineData("1.0.1")]
		public void ANewerServerVersionSendsThePlayerToTheStoreAndQuits(string serverVersion)
		{
			GameServer.LatestClientVersion = serverVersion;
			try
			{
				string log = TestGame.Console(() =>
				{
					TestGame.Boot(() => Message != null);
					Assert.Equal(Global.GetUIText(Type_UIText.UI_TEXT_317), Message);
					Assert.False(Shown(Login.TermsPanel));
					Confirm();
					// One frame after OK lets the store link open and the quit request happen.
					PlayerLoop.RunFrame();
				});

				Assert.Contains("Application.OpenURL: " + Global.GetUIText(Type_UIText.UI_TEXT_319), log);
				Assert.True(PlayerLoop.QuitRequested);
			}
			finally
			{
				// Reset to null so later boots see no newer version.
				GameServer.LatestClientVersion = null;
			}
		}

		[Fact]
		public void NoServerListeningShowsTheConnectionMessage()
		{
			string url = null;
			try
			{
				// Port 0 lets the system pick a free port. Stopping the listener leaves nothing on
				// it, so the connection is refused.
				TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
				probe.Start();
				int port = ((IPEndPoint)probe.LocalEndpoint).Port;
				probe.Stop();
				// The old URL is saved inside the setup action. If that action never ran, url
				// stays null and nothing is restored.
				TestGame.Boot(() => Message != null, () => { url = NetConnetUrl.Url; NetConnetUrl.Url = "http://127.0.0.1:" + port; });
				// The message begins with the CONNREFUSED code and a space.
				Assert.StartsWith(ConstantNetwork.CONNREFUSED + " ", Message);
			}
			finally
			{
				if (url != null) NetConnetUrl.Url = url;
			}
		}

		[Fact]
		public void OKWithOnlyOneTermAcceptedShowsTheMessageAndKeepsTheTerms()
		{
			TestGame.Boot(() => Login != null && Shown(Login.TermsPanel));
			UTerms terms = Login.TermsPanel.GetComponent<UTerms>();
			Login.TermsPanel.transform.FindChild("ToggleLeft").GetComponent<UIToggle>().value = true;
			terms.OnLeftToggle();
			Login.OnTermsOK();

			Assert.Equal(Global.GetUIText(Type_UIText.CONTRACT_POPUP_02), Message);
			Assert.True(Shown(Login.TermsPanel));
			Assert.False(Shown(Login.LoginAndroidPanel));
			// TermsOK stays unsaved, so the terms come back at the next start.
			Assert.False(GameDataSerializeManager.GetBool("TermsOK", false));
		}

		[Fact]
		public void APCLoginIDThatIsNotAllDigitsShowsTheMessageAndSendsNothing()
		{
			LoginJobTests.AcceptTerms(() => GameDataSerializeManager.SetString("login_type", "login_type_pc"));
			ULoginPC pc = Login.LoginPCPanel.GetComponent<ULoginPC>();
			// "12a" contains a letter.
			pc.transform.FindChild("InputIDLabel").GetComponent<UILabel>().text = "12a";
			pc.OnLogin();
			// Gives any request time to be answered. An empty token afterwards shows nothing was
			// sent.
			RunAWhile();

			Assert.Equal(Global.GetUIText(Type_UIText.UI_TEXT_23), Message);
			Assert.True(string.IsNullOrEmpty(NetPlayManager.Instance.token));
			Assert.True(Shown(Login.LoginPCPanel));
		}

		[Fact]
		public void ASavedGooglePlayLoginSignsInByItselfAtStart()
		{
			Local.User.id = "gp-" + Guid.NewGuid().ToString("N");
			// Both settings are saved before the start, so sign-in resumes with no terms or login
			// panel.
			TestGame.Boot(() => Login != null && (Shown(Login.NickPanel) || Shown(Login.TouchPanel)), () =>
			{
				GameDataSerializeManager.SetBool("TermsOK", true);
				GameDataSerializeManager.SetString("login_type", "login_type_gogleplay");
			});

			Assert.Equal(Local.User.id, Global.CurrentPlayerInfo.kakaoID);
			Assert.True(Shown(Login.NickPanel));
			Assert.False(Shown(Login.LoginAndroidPanel));
		}

		// A new device (named by its ID) accepts the terms and logs in as an Android guest.
		static void GuestLoginOn(string device)
		{
			LoginJobTests.AcceptTerms(() => SystemInfo.deviceUniqueIdentifier = device);
			Login.LoginAndroidPanel.GetComponent<ULoginAndroid>().OnGuestLogin();
			// The guest login asks for confirmation before it goes on.
			Confirm();
			TestGame.RunUntil(() => Shown(Login.NickPanel) || Shown(Login.TouchPanel));
		}

		[Fact]
		public void AndroidGuestsOnTwoDevicesGetTwoAccounts()
		{
			GuestLoginOn("device-a");
			ChooseNickname("Guest");
			Login.RecommendationNamePanel.GetComponent<URecommendationName>().OnContinue();
			TestGame.RunUntil(() => Shown(Login.TouchPanel));

			GuestLoginOn("device-b");
			Assert.True(Shown(Login.NickPanel));
			// A guest's ID is "AOS" followed by the device ID.
			Assert.Equal("AOSdevice-b", Global.CurrentPlayerInfo.kakaoID);
		}

		[Fact]
		public void AGameCenterLoginIsResumedAtTheNextStart()
		{
			Local.User.id = "gc-" + Guid.NewGuid().ToString("N");
			LoginJobTests.AcceptTerms();
			Login.LoginIOSPanel.GetComponent<ULoginIOS>().OnGameCenterLogin();
			TestGame.RunUntil(() => Shown(Login.NickPanel));
			string device = Application.persistentDataPath;

			TestGame.Boot(() => Login != null && Shown(Login.NickPanel), () => PlayerLoop.PersistentDataPath = device);
			Assert.False(Shown(Login.LoginAndroidPanel));
		}

		[Fact]
		public void ANicknameWithASymbolAForbiddenWordOrAnotherPlayersNameIsRefused()
		{
			SignInGooglePlay();
			foreach (string name in new[] { "Hero!", "TheAdmin7" })
			{
				Input(Login.NickPanel).text = name;
				string log = TestGame.Console(() => { Login.NickPanel.GetComponent<UNickName>().OnOK(); RunAWhile(); });

				Assert.Equal(Global.GetUIText(Type_UIText.UI_TEXT_27), Message);
				// No "/Nick" request in the log means these names are refused on the client.
				Assert.DoesNotContain("/Nick", log);
				Confirm();
			}
			Input(Login.NickPanel).text = "Alice";
			Login.NickPanel.GetComponent<UNickName>().OnOK();
			TestGame.RunUntil(() => Message != null);
			// "Alice" gets past the client checks. The server's refusal is error 602.
			Assert.Equal(DBC_Message_Error.GetById(602).Context_ENG, Message);
			Assert.True(Shown(Login.NickPanel));
			Assert.False(Shown(Login.TouchPanel));
		}

		[Fact]
		public void AnUnknownRecommenderShowsItsMessageAndKeepsThePanel()
		{
			SignInGooglePlay();
			ChooseNickname("Recommended");
			Input(Login.RecommendationNamePanel).text = "Nobody";
			Login.RecommendationNamePanel.GetComponent<URecommendationName>().OnOK();
			TestGame.RunUntil(() => Message != null);

			Assert.Equal(Global.GetUIText(Type_UIText.UI_TEXT_196), Message);
			Assert.True(Shown(Login.RecommendationNamePanel));
		}

		[Fact]
		public void AnOnlyOnceWebNoticeSeenBeforeLeadsStraightToTheLobby()
		{
			GameServer.Notices.Add(new NoticeInfo { ID = 8, Type = Type_Notice.WebUrl, Show = Type_NoticeShow.OnlyOne, StartTime = DateTime.Today,
				EndTime = DateTime.Today.AddDays(7), Message = "http://127.0.0.1/notice/8" });
			try
			{
				LoginJobTests.LogInPC("1001");
				// Marks notice 8 as seen before the title is touched.
				GameDataSerializeManager.SetString("WebNotice8", DateTime.Now.ToString());
				Login.OnTouchSceen();

				bool shown = false;
				TestGame.RunUntil(() =>
				{
					// |= keeps a panel that was shown for only a few frames counted.
					shown |= Global.FindPromoteScene() != null && Global.FindPromoteScene().WebNoticePanel.activeSelf;
					return Global.FindLobbyScene() != null && Application.loadedLevelName == "LobbyScene";
				});
				Assert.False(shown);
			}
			finally
			{
				GameServer.Notices.Clear();
			}
		}
	}
}
