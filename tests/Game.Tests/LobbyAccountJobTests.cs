using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	// Lobby and account jobs J7-J12: entering the lobby, check-in, rewards, mail, coupons, settings.
	public class LobbyAccountJobTests
	{
		static SceneLobby Lobby { get { return Global.FindLobbyScene(); } }

		static SceneLobbyCommon Common { get { return Global.FindLobbyCommonScene(); } }

		static bool Shown(GameObject panel) { return panel != null && panel.activeInHierarchy; }

		static UCommonMessageBoxTypeA Box { get { return UCommonMessageBoxTypeA.Instance; } }

		// The text of the message box with buttons, or null while it is closed.
		static string BoxText
		{
			get { return Shown(Box.MBMessageBox) ? Box.MBMessageBox.transform.FindChild("Message").GetComponent<UILabel>().text : null; }
		}

		// Lets the replies still under way reach the screen that asked for them (0.3 s of real time).
		static void Settle()
		{
			System.Diagnostics.Stopwatch clock = System.Diagnostics.Stopwatch.StartNew();
			while (clock.ElapsedMilliseconds < 300) { PlayerLoop.RunFrame(); System.Threading.Thread.Sleep(1); }
		}

		// Runs frames for a while (replies arrive in real time).
		static void Frames(int count)
		{
			for (int i = 0; i < count; i++) { PlayerLoop.RunFrame(); System.Threading.Thread.Sleep(1); }
		}

		// Enters the lobby and waits until the first heart tick has filled the top bar (the lobby starts it at 0:00). The
		// account data held in Global is cleared first, as a new start of the game holds none from an earlier account.
		static string EnterLobby(string id)
		{
			return TestGame.Console(() =>
			{
				Settle();
				Global.CurrentPlayerInfo.DataClear();
				Global.RewardDataList = null;
				Global.RewardItems = null;
				LoginJobTests.EnterLobby(id);
				TestGame.RunUntil(() => Common != null && Common.mTopInfo.HeartTimeLabel.text != "" && Common.mTopInfo.HeartTimeLabel.text != "0:00");
			});
		}

		[Fact]
		public void J7_EnteringTheLobbyShowsTheAccount()
		{
			GameServer.Notices.Add(new Protocol.NoticeInfo { ID = 9, Type = Type_Notice.Notice, Show = Type_NoticeShow.EveryTime, Message = "Maintenance at noon" });
			string log;
			try { log = EnterLobby("1070"); }
			finally { GameServer.Notices.Clear(); }

			Assert.DoesNotContain("Exception:", log);
			Protocol.UserInfo user = Global.CurrentPlayerInfo.user;
			Assert.Equal(user.Gold.ToString("#,0"), Common.mTopInfo.GoldLabel.text);
			Assert.Equal(user.Crystal.ToString("#,0"), Common.mTopInfo.CrystalLabel.text);
			Assert.Equal(user.Heart.ToString(), Common.mTopInfo.HeartLabel.text);
			Assert.True(Shown(Lobby.ObjUICharInformation));
			Assert.False(Shown(Lobby.ObjUIMailList));
			Assert.False(Shown(Common.CouponEventObject));
			Assert.True(Shown(Common.TextNoticeObject));
			Assert.Equal("Maintenance at noon", Text(Common.TextNoticeObject, "NoticeLabel"));
			// One heart tick on entry; the bar's time to the next heart then runs down.
			Assert.Single(System.Text.RegularExpressions.Regex.Matches(log, @"\[Tick\] handle"));
			Frames(60);
			Assert.StartsWith("59:5", Common.mTopInfo.HeartTimeLabel.text);

			// After the check-in the popups offer the surprise package, then the beginner package: each, once closed, stays closed.
			StoreJobTests.Popups(() => Shown(Lobby.ObjUIEventStore) && Lobby.UIBeginerSetStore.HasItemData());
			Lobby.UIEventStore.OnClose();
			FriendStageJobTests.Confirm();
			Assert.True(Shown(Lobby.ObjUIBeginerSetStore));
			Lobby.UIBeginerSetStore.OnClose();
			Frames(10);
			Assert.False(Shown(Lobby.ObjUIBeginerSetStore));
			Assert.False(Shown(Lobby.ObjUIEventStore));
		}

		// After three cleared stages the lobby asks for a review; the player declines, and the queue goes on to the
		// surprise package.
		[Fact]
		public void J7_DecliningTheReviewGoesOnToTheNextPopup()
		{
			foreach (int stage in new[] { 6101, 6201, 6301 })
			{
				ClearJobTests.EnterStage(stage == 6101 ? "1073" : null, stage);
				BattleJobTests.Play(() => GameStageManager.Instance.Get_WaveManager == null, 60);
				TestGame.RunUntil(() => Global.FindGameScene().ResultPanel.activeSelf);
				GameClearManager.Instance.OnGameResultOK();
				TestGame.RunUntil(() => Lobby != null && Application.loadedLevelName == "LobbyScene");
			}
			StoreJobTests.Popups(() => BoxText == Global.GetUIText(Type_UIText.UI_TEXT_168));
			StoreJobTests.Click(Box.MBCancelButton);
			StoreJobTests.Popups(() => Shown(Lobby.ObjUIEventStore));
		}

		[Fact]
		public void J10_ReadingMailTakesTheGifts()
		{
			EnterLobby("1007");
			EnterLobby("1008");
			GameNetSendWrapperManager.Instance.SendHeart("1007");
			GameNetSendWrapperManager.Instance.SendHeart("1007");
			EnterLobby("1007");
			int hearts = Global.CurrentPlayerInfo.user.Heart;

			Lobby.OnMailListOpen();
			TestGame.RunUntil(() => Global.CurrentPlayerInfo.messageList.Count == 2);
			Frames(2);
			Lobby.ObjUIMailList.GetComponentsInChildren<UMailListItem>().First().OnRecvMessage();
			TestGame.RunUntil(() => Global.CurrentPlayerInfo.messageList.Count == 1);
			Assert.Equal(hearts + 1, Global.CurrentPlayerInfo.user.Heart);

			Lobby.ObjUIMailList.GetComponent<UMailList>().OnAllRecv();
			TestGame.RunUntil(() => Global.CurrentPlayerInfo.messageList.Count == 0);
			Assert.Equal(hearts + 2, Global.CurrentPlayerInfo.user.Heart);
			Assert.Equal(0, Global.CurrentPlayerInfo.GetMessagePageCount());
		}

		// Eleven mails make two pages of ten; taking the only mail of the second page leaves one page, which the list shows.
		[Fact]
		public void J10_TakingTheLastMailOfTheSecondPageTurnsBackToTheFirst()
		{
			EnterLobby("1071");
			EnterLobby("1072");
			for (int i = 0; i < 11; i++) GameNetSendWrapperManager.Instance.SendHeart("1071");
			Settle();
			EnterLobby("1071");
			UMailList mail = Lobby.ObjUIMailList.GetComponent<UMailList>();
			UIPanel view = mail.MailListListBox.ScrollRangePanel.GetComponent<UIPanel>();

			Lobby.OnMailListOpen();
			TestGame.RunUntil(() => Global.CurrentPlayerInfo.GetMessagePageCount() == 2);
			Frames(2);
			mail.OnRightButton();
			Frames(2);
			UMailListPageItem second = mail.GetComponentsInChildren<UMailListPageItem>().First(p => p.PageInfo.PageIndex == 1);
			second.GetComponentsInChildren<UMailListItem>().First().OnRecvMessage();
			TestGame.RunUntil(() => Global.CurrentPlayerInfo.GetMessagePageCount() == 1);

			Assert.Equal(0, view.baseClipRegion.x);
		}

		[Fact]
		public void J11_RedeemingACouponConfirmsIt()
		{
			EnterLobby("1001");
			Common.OpenCouponEvent();
			UCouponEvent coupon = Common.CouponEventObject.GetComponent<UCouponEvent>();
			coupon.transform.FindChild("CouponInputLabel").GetComponent<UILabel>().text = "abcde12345fghij67";
			coupon.OnOK();
			TestGame.RunUntil(() => BoxText != null);

			Assert.Equal(Global.GetUIText(Type_UIText.RECV_COUPON_MESSAGE_01), BoxText);
			Assert.False(Shown(Common.CouponEventObject));
		}

		[Fact]
		public void J12_SettingsAreKeptAndLoggingOutReturnsToLogin()
		{
			EnterLobby("1001");
			Lobby.OnSetupOpen();
			USetup setup = Lobby.ObjUISetup.GetComponent<USetup>();
			GameObject off = setup.BGM_obj.transform.FindChild("OffToggle").gameObject;
			off.GetComponent<UIToggle>().value = true;
			setup.OnBGM(off);
			setup.OnClose();

			Assert.False(GameDataSerializeManager.GetBool("BGM", true));
			Assert.Null(Lobby.BGM);
			Assert.False(Shown(Lobby.ObjUISetup));

			Lobby.OnSetupOpen();
			setup.OnLogout();
			Assert.Equal(Global.GetUIText(Type_UIText.UI_TEXT_104), BoxText);
			FriendStageJobTests.Confirm();
			TestGame.RunUntil(() => Global.FindLoginScene() != null && Shown(Global.FindLoginScene().TermsPanel));
		}

		[Fact]
		public void J12_DeletingTheAccountStartsANewOne()
		{
			EnterLobby("1009");
			EnterLobby("1008");
			GameNetSendWrapperManager.Instance.SendHeart("1009");
			EnterLobby("1009");
			TestGame.RunUntil(() => Global.CurrentPlayerInfo.messageCount == 1);
			Lobby.OnSetupOpen();
			Lobby.ObjUISetup.GetComponent<USetup>().OnUnregister();
			Assert.Equal(Global.GetUIText(Type_UIText.OPTION_TEXT_18), BoxText);
			FriendStageJobTests.Confirm();
			TestGame.RunUntil(() => Global.FindLoginScene() != null && Shown(Global.FindLoginScene().TermsPanel));

			EnterLobby("1009");
			TestGame.RunUntil(() => Global.CurrentPlayerInfo.messageCount == 0);
		}

		// A new account enters the lobby: the check-in is due, and its result card turns over (3 s of game time).
		static UNoticeAttendanceCardEventResult CheckIn(string id)
		{
			EnterLobby(id);
			UNoticeAttendanceCardEventResult card = Common.AttendanceObject.GetComponent<UNoticeAttendanceCardEventResult>();
			TestGame.RunUntil(() => Shown(card.ResultObject));
			return card;
		}

		static string Text(GameObject panel, string child)
		{
			return panel.GetComponentsInChildren<UILabel>(true).First(l => l.name == child).text;
		}

		[Fact]
		public void J8_TheFirstLobbyOfTheDayChecksIn()
		{
			UNoticeAttendanceCardEventResult card = CheckIn("1005");

			Assert.Equal(Global.GetUIText(Type_UIText.ATTENDANCE_CARDTITLE_01), Text(card.gameObject, "Title"));
			Assert.Equal(DBC_Item.GetById(1).Icon, card.transform.FindChild("ItemIcon01").GetComponent<UISprite>().spriteName);
			Assert.Equal(0, Global.CurrentPlayerInfo.AttendanceIndex);
		}

		[Fact]
		public void J9_ClosingTheCheckInCardShowsItsRewards()
		{
			UNoticeAttendanceCardEventResult card = CheckIn("1006");
			card.OnClose();
			GameObject reward = Lobby.ObjUIDailyReward;

			Assert.True(Shown(reward));
			Assert.Equal(DBC_Item.GetById(1).Item_Name_Eng + " 200", Text(reward, "Name_Label"));
			reward.GetComponent<UDailyReward>().OnClickConfirm();
			Assert.Equal(DBC_Item.GetById(3).Item_Name_Eng + " 1", Text(reward, "Name_Label"));
			reward.GetComponent<UDailyReward>().OnClickConfirm();
			Assert.False(Shown(reward));
			// The check-in's 200 gold reaches the top bar with the account refresh of the store.
			Lobby.OnGoldShopOpen();
			TestGame.RunUntil(() => Common.mTopInfo.GoldLabel.text == "10,200");
		}

		// ---- rules the jobs rest on ----

		[Fact]
		public void ACouponNumberMustHaveSeventeenCharacters()
		{
			EnterLobby("1001");
			Common.OpenCouponEvent();
			UCouponEvent coupon = Common.CouponEventObject.GetComponent<UCouponEvent>();
			coupon.transform.FindChild("CouponInputLabel").GetComponent<UILabel>().text = "SHORT";
			string log = TestGame.Console(() => coupon.OnOK());

			Assert.Equal(Global.GetUIText(Type_UIText.EVNET_COUPON_TEXT_02), BoxText);
			Assert.True(Shown(Common.CouponEventObject));
			Assert.DoesNotContain("/Coupon", log);
		}

		[Fact]
		public void TheCheckInComesOnceADay()
		{
			CheckIn("1008");
			string log = EnterLobby("1008") + TestGame.Console(() => Frames(40));

			Assert.DoesNotContain("/CheckIn", log);
			Assert.False(Shown(Common.AttendanceObject.GetComponent<UNoticeAttendanceCardEventResult>().ResultObject));
		}
	}
}
