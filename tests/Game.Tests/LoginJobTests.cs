using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class LoginJobTests
	{
		static SceneLogin Login { get { return Global.FindLoginScene(); } }

		static bool Shown(GameObject panel) { return panel != null && panel.activeSelf; }

		// Boots to the terms of service (a new device) and accepts them.
		public static void AcceptTerms(System.Action setup = null)
		{
			TestGame.Boot(() => Login != null && Shown(Login.TermsPanel), setup);
			UTerms terms = Login.TermsPanel.GetComponent<UTerms>();
			foreach (UIToggle toggle in terms.GetComponentsInChildren<UIToggle>(true)) toggle.value = true;
			terms.OnLeftToggle();
			terms.OnRightToggle();
			Login.OnTermsOK();
		}

		// Logs in with a PC test ID and waits for the title touch screen.
		public static void LogInPC(string id)
		{
			AcceptTerms(() => GameDataSerializeManager.SetString("login_type", "login_type_pc"));
			ULoginPC pc = Login.LoginPCPanel.GetComponent<ULoginPC>();
			pc.transform.FindChild("InputIDLabel").GetComponent<UILabel>().text = id;
			pc.OnLogin();
			TestGame.RunUntil(() => Shown(Login.TouchPanel));
		}

		// Logs in with a PC test ID and touches the title screen; waits until the lobby has loaded.
		public static void EnterLobby(string id = "1001")
		{
			LogInPC(id);
			Login.OnTouchSceen();
			TestGame.RunUntil(() => Global.FindLobbyScene() != null && Application.loadedLevelName == "LobbyScene");
		}

		// The lobby's popups show the rewards waiting first; the player confirms each until the day's check-in is taken.
		public static void TakeCheckIn()
		{
			GameObject reward = Global.FindLobbyScene().ObjUIDailyReward;
			TestGame.RunUntil(() =>
			{
				if (reward.activeSelf) reward.GetComponent<UDailyReward>().OnClickConfirm();
				return Global.CurrentPlayerInfo.AttendanceIndex == 0 && !WaitNetworkManager.Instance.gameObject.activeSelf;
			});
		}

		[Fact]
		public void J1_VersionCheckLeadsToTheTermsOnANewDevice()
		{
			TestGame.Boot(() => Login != null && Shown(Login.TermsPanel));

			Assert.Equal("1.0", Global.NetWorkServerVersion);
			Assert.False(Shown(Login.LoginAndroidPanel));
			Assert.Equal("file:///android_asset/terms.html", Login.TermsPanel.GetComponent<UTerms>().LeftView.GetComponent<UniWebView>().url);
		}

		[Fact]
		public void J2_AcceptingBothTermsOpensTheLogin()
		{
			AcceptTerms();

			Assert.True(GameDataSerializeManager.GetBool("TermsOK", false));
			Assert.False(Shown(Login.TermsPanel));
			Assert.True(Shown(Login.LoginAndroidPanel));
			Assert.False(Shown(Login.LoginAndroidPanel.GetComponent<ULoginAndroid>().GuestLoginButtonObject));
		}

		[Fact]
		public void J3_PCTestLoginReachesTheTitleScreen()
		{
			LogInPC("1001");

			Assert.Equal("Alice", Global.CurrentPlayerInfo.kakaoLocalName);
			Assert.False(string.IsNullOrEmpty(NetPlayManager.Instance.token));
		}
	}
}
