using System;
using System.Linq;
using System.Reflection;
using Prime31;
using Protocol;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class StoreJobTests
	{
		static SceneLobby Lobby { get { return Global.FindLobbyScene(); } }

		static UserInfo User { get { return Global.CurrentPlayerInfo.user; } }

		// The shown list item of type T whose NameLabel reads the name (the store lists fill their items as they draw).
		static T Item<T>(string name) where T : Component
		{
			return UnityEngine.Object.FindObjectsOfType(typeof(T)).Cast<T>().FirstOrDefault(t => t.gameObject.activeInHierarchy
				&& t.GetComponentsInChildren<UILabel>(true).Any(l => l.name == "NameLabel" && l.text == name));
		}

		// Waits for the list item and for the network wait indicator to go, as the player waits for the store to show it.
		static T Shown<T>(string name) where T : Component
		{
			T item = null;
			TestGame.RunUntil(() => (item = Item<T>(name)) != null && !WaitNetworkManager.Instance.gameObject.activeSelf);
			return item;
		}

		// The player taps a button: NGUI sends it OnClick.
		internal static void Click(GameObject button)
		{
			foreach (MonoBehaviour script in button.GetComponentsInChildren<MonoBehaviour>(true).Where(c => c.gameObject == button))
			{
				MethodInfo click = script.GetType().GetMethod("OnClick", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (click != null) click.Invoke(script, null);
			}
		}

		// Enters the lobby on a fresh device and waits for its store list (the lobby asks for it on entry).
		static void EnterLobby(string id)
		{
			LoginJobTests.AcceptTerms(() => GameDataSerializeManager.SetString("login_type", "login_type_pc"));
			SceneLogin login = Global.FindLoginScene();
			login.LoginPCPanel.transform.FindChild("InputIDLabel").GetComponent<UILabel>().text = id;
			login.LoginPCPanel.GetComponent<ULoginPC>().OnLogin();
			TestGame.RunUntil(() => login.TouchPanel.activeSelf);
			login.OnTouchSceen();
			TestGame.RunUntil(() => Lobby != null && Application.loadedLevelName == "LobbyScene" && Global.CurrentPlayerInfo.clientRubyStoreList.Count > 0);
		}

		static UCommonMessageBoxTypeA Box { get { return UCommonMessageBoxTypeA.Instance; } }

		static string Message { get { return Box.MBMessageBox.transform.FindChild("Message").GetComponent<UILabel>().text; } }

		static string Label(GameObject panel, string name)
		{
			return panel.GetComponentsInChildren<UILabel>(true).First(l => l.name == name).text;
		}

		// The lobby's popups: the player confirms the check-in card and its rewards as they come, until the condition holds.
		internal static void Popups(Func<bool> until)
		{
			UNoticeAttendanceCardEventResult card = Global.FindLobbyCommonScene().AttendanceObject.GetComponent<UNoticeAttendanceCardEventResult>();
			TestGame.RunUntil(() =>
			{
				if (Lobby.ObjUIDailyReward.activeSelf) Lobby.ObjUIDailyReward.GetComponent<UDailyReward>().OnClickConfirm();
				else if (card.ResultObject.activeInHierarchy) card.OnClose();
				return until();
			});
		}

		static void Confirm()
		{
			Assert.True(Box.gameObject.activeSelf);
			Click(Box.MBOkButton);
		}

		[Fact]
		public void J40_BuyingRubiesByPaymentThenGoldAndHeartsWithRubies()
		{
			EnterLobby("1001");
			Lobby.OnRubyShopOpen();
			URubyStoreItem rubies = Shown<URubyStoreItem>("10 Crystals");
			int crystal = User.Crystal;
			GoogleIAB.SucceedNextPurchase();
			rubies.OnBuy();
			Confirm();
			TestGame.RunUntil(() => User.Crystal == crystal + 10);

			Lobby.OnGoldShopOpen();
			int gold = User.Gold;
			Shown<UGoldStoreItem>("1000 Gold").OnBuy();
			Confirm();
			TestGame.RunUntil(() => User.Gold == gold + 1000);
			Assert.Equal(crystal, User.Crystal);

			Lobby.OnHeartShopOpen();
			int heart = User.Heart;
			Shown<UHeartStoreItem>("5 Hearts").OnBuy();
			Confirm();
			TestGame.RunUntil(() => User.Heart == heart + 5);
			Assert.Equal(crystal - 5, User.Crystal);
		}

		static int Runes { get { return User.RedRune + User.GreenRune + User.BlueRune + User.GreyRune + User.PurpleRune + User.GoldRune; } }

		[Fact]
		public void J39_SummoningARuneSpendsGoldAndShowsTheDraw()
		{
			EnterLobby("3901");
			// The day's check-in gold reaches the account the store shows once the store has refreshed it.
			LoginJobTests.TakeCheckIn();
			Lobby.OnGoldShopOpen();
			Shown<UGoldStoreItem>("1000 Gold");
			Lobby.OnRuneSummonOpen();
			int gold = User.Gold, runes = Runes, blue = User.BlueRune;
			Assert.Equal("500", Label(Lobby.ObjUIRuneSummon, "PriceCountLabel"));
			Assert.Equal(User.RuneTicket.ToString(), Label(Lobby.ObjUIRuneSummon, "KeyCountLabel"));
			Assert.Equal("Open a box for 500.", Label(Lobby.ObjUIRuneSummon, "RuneBoxOpenDescLabel"));
			Lobby.UIRuneSummon.OnReunBoxOpen();
			Confirm();
			TestGame.RunUntil(() => Runes == runes + 1);

			Assert.Equal(gold - 500, User.Gold);
			Assert.True(Lobby.ObjUIRuneSummonResultDlg.activeSelf);
			Assert.False(Lobby.ObjUIRuneSummon.activeSelf);
			URuneSummonResultDlg result = Lobby.UIRuneSummonResultDlg;
			TestGame.RunUntil(() => result.CloseButtonObject.activeSelf);
			Assert.Equal((User.BlueRune - blue).ToString(), result.ResultPanelObject.transform.FindChild("BlueRuneNameLabel").GetComponent<UILabel>().text);
		}

		// The store list holds both packages: after the check-in card and its rewards (closed by the player), the lobby's
		// popups offer the surprise package, and once it is closed for today, the beginner package with its goods and price.
		// The beginner package is sold once: the store list of the account leaves it out from then on.
		[Fact]
		public void J41_BuyingTheSurprisePackageAndTheBeginnerPackage()
		{
			EnterLobby("4101");
			Popups(() => Lobby.ObjUIEventStore.activeSelf);
			int crystal = User.Crystal;
			GoogleIAB.SucceedNextPurchase();
			Lobby.UIEventStore.OnBuy();
			TestGame.RunUntil(() => User.Crystal == crystal + 20);
			Confirm();
			Lobby.UIEventStore.OnClose();
			Assert.Equal("Close this offer? It comes back tomorrow.", Message);
			Confirm();
			GameObject beginner = Lobby.ObjUIBeginerSetStore;
			Assert.True(beginner.activeSelf);
			Assert.Equal("Crystal x30", Label(beginner, "GoodsLabel1"));
			Assert.Equal("Heart x5", Label(beginner, "GoodsLabel3"));
			Assert.Equal("Cash 2.99", Label(beginner, "PriceLabel"));

			// The reply holds the account's totals.
			int gold = User.Gold, heart = User.Heart;
			GoogleIAB.SucceedNextPurchase();
			Lobby.UIBeginerSetStore.OnBuy();
			TestGame.RunUntil(() => User.Crystal == crystal + 50);
			Assert.Equal(gold + 3000, User.Gold);
			Assert.Equal(heart + 5, User.Heart);

			// On a new device (once the new lobby has the store list) the surprise package is offered again, the bought
			// beginner package no more.
			EnterLobby("4101");
			Popups(() => Lobby.ObjUIEventStore.activeSelf && Lobby.UIBeginerSetStore.HasItemData());
			Lobby.UIEventStore.OnClose();
			Confirm();
			Assert.False(Lobby.ObjUIBeginerSetStore.activeSelf);
			Assert.Equal(string.Empty, GameDataSerializeManager.GetString("ShowBignerSetStoreTime", string.Empty));
		}

		[Fact]
		public void J42_GiftingRubiesToAFriend()
		{
			EnterLobby("1002");
			int bobs = User.Crystal;
			EnterLobby("1001");
			int crystal = User.Crystal;
			Lobby.OnRubyShopOpen();
			Shown<URubyStoreItem>("50 Crystals").OnSendRubyFriendGift();
			Confirm();
			URubyGiftFriendItem bob = null;
			TestGame.RunUntil(() => (bob = UnityEngine.Object.FindObjectsOfType(typeof(URubyGiftFriendItem)).Cast<URubyGiftFriendItem>()
				.FirstOrDefault(f => f.gameObject.activeInHierarchy && f.GetComponentsInChildren<UILabel>(true).Any(l => l.name == "UserName" && l.text == "1002"))) != null);
			GoogleIAB.SucceedNextPurchase();
			bob.OnRubySend();
			Confirm();
			string sent = string.Format(Global.GetUIText(Type_UIText.UI_TEXT_191), "1002");
			TestGame.RunUntil(() => Box.gameObject.activeSelf && Message == sent);
			Assert.Contains("1002", sent);
			Assert.Equal(crystal, User.Crystal);

			EnterLobby("1002");
			Assert.Equal(bobs + 50, User.Crystal);
		}

		// The gift tab opened from a friend's profile buys the pack for that friend.
		[Fact]
		public void TheGiftTabBuysThePackForTheFriendOfTheProfile()
		{
			EnterLobby("1003");
			int carols = User.Crystal;
			EnterLobby("1002");
			int crystal = User.Crystal;
			Lobby.OnHeartGiftOpen();
			FriendStageJobTests.Row<UHeartGiftFriendItem>("1003").OnUserInfoButton();
			TestGame.RunUntil(() => Lobby.ObjUIFriendInfo.activeSelf);
			Lobby.ObjUIFriendInfo.GetComponent<UFriendInfo>().OnGift();
			GoogleIAB.SucceedNextPurchase();
			Shown<URubyGiftStoreItem>("10 Crystals Gift").OnGiftBuy();
			Confirm();
			string sent = string.Format(Global.GetUIText(Type_UIText.UI_TEXT_191), "1003");
			TestGame.RunUntil(() => Box.gameObject.activeSelf && Message == sent);
			Assert.Equal(crystal, User.Crystal);

			EnterLobby("1003");
			Assert.Equal(carols + 10, User.Crystal);
		}

		// The purchase check: billing that answers unpaid reports nothing to the server, so no crystals are added.
		[Fact]
		public void UnpaidRubyPurchaseAddsNoCrystals()
		{
			EnterLobby("1001");
			Lobby.OnRubyShopOpen();
			URubyStoreItem rubies = Shown<URubyStoreItem>("10 Crystals");
			int crystal = User.Crystal;
			string log = TestGame.Console(() =>
			{
				rubies.OnBuy();
				Confirm();
				try { TestGame.RunUntil(() => false, 1); } catch (TimeoutException) { }
			});

			Assert.Contains("purchaseFailedEvent", log);
			Assert.DoesNotContain("BuyCrystal", log);
			Assert.Equal(crystal, User.Crystal);
		}

		// Declining the confirmation buys nothing.
		[Fact]
		public void CancellingTheConfirmationBuysNothing()
		{
			EnterLobby("1001");
			Lobby.OnGoldShopOpen();
			int gold = User.Gold, crystal = User.Crystal;
			Shown<UGoldStoreItem>("1000 Gold").OnBuy();
			string log = TestGame.Console(() => Click(Box.MBCancelButton));

			Assert.False(Box.gameObject.activeSelf);
			Assert.DoesNotContain("BuyGold", log);
			Assert.Equal(gold, User.Gold);
			Assert.Equal(crystal, User.Crystal);
		}
	}
}
