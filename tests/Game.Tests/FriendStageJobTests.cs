/*
 * Drives the lobby's friend and stage screens through their own handlers on PC test accounts, and
 * checks what the server replies change: a friend's profile and tease, heart gifts, help requests
 * that unlock a stage, invites and their reward, and the story, day-of-week and rank dungeon
 * choices. Each test wraps its steps in Run, which sends Console.Out to the instance's log writer
 * so steps can wait for a protocol's "handle" line, then restores the console and copies the log
 * to the test output. The internal static helpers (Lobby, Row, Box, Confirm, Friend,
 * MessengerFriendNotPlaying) are also called by other test classes.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

namespace Game.Tests
{
	public class FriendStageJobTests
	{
		/// <summary>
		/// Run writes the captured log here after every test, whether it passed or failed.
		/// </summary>
		readonly ITestOutputHelper output;
		public FriendStageJobTests(ITestOutputHelper output) { this.output = output; }

		/// <summary>
		/// Looked up on each read, since loading a scene replaces its objects and a cached lobby
		/// would no longer be the current one.
		/// </summary>
		internal static SceneLobby Lobby { get { return Global.FindLobbyScene(); } }

		static SceneLogin Login { get { return Global.FindLoginScene(); } }

		// The shown row of type T for that friend (the lists fill their rows as they draw).
		internal static T Row<T>(string name) where T : Component
		{
			T row = null;
			// The predicate assigns row as a side effect, so when the wait ends row holds the
			// match: an active T with a child label, inactive ones included, named "UserName"
			// whose text is the given name.
			TestGame.RunUntil(() => (row = UnityEngine.Object.FindObjectsOfType(typeof(T)).Cast<T>().FirstOrDefault(t => t.gameObject.activeInHierarchy
				&& t.GetComponentsInChildren<UILabel>(true).Any(l => l.name == "UserName" && l.text == name))) != null);
			return row;
		}

		internal static UCommonMessageBoxTypeA Box { get { return UCommonMessageBoxTypeA.Instance; } }

		// The player answers the message box with OK (NGUI sends the button OnClick).
		internal static void Confirm()
		{
			// Asserting first means a step that should have opened the box fails here, not on a
			// click that would go nowhere.
			Assert.True(Box.gameObject.activeSelf);
			UCommonMessageBoxBtn ok = Box.MBOkButton.GetComponent<UCommonMessageBoxBtn>();
			// The handler is found with both public and non-public flags and invoked with no
			// arguments.
			ok.GetType().GetMethod("OnClick", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(ok, null);
		}

		/// <summary>
		/// Returns the current player's record for that ID; tests call it again after each wait
		/// rather than keep the record.
		/// </summary>
		internal static ClientFriendData Friend(string id) { return Global.CurrentPlayerInfo.GetClientFriendData(id); }

		[Fact]
		public void J13_OpeningAFriendsProfileFromTheFriendList()
		{
			Run(() =>
			{
				LoginJobTests.EnterLobby("1001");
				Lobby.OnHeartGiftOpen();
				Row<UHeartGiftFriendItem>("1003").OnUserInfoButton();
				TestGame.RunUntil(() => Lobby.ObjUIFriendInfo.activeSelf);
				// The row was found by the label "1003", so the PC test account's name is its ID
				// and the formatted title holds "1003".
				Assert.Equal(string.Format(Global.GetUIText(Type_UIText.FRIENDINFO_TEXT_06), "1003"), Lobby.ObjUIFriendInfo.transform.FindChild("NameLabel").GetComponent<UILabel>().text);
				// Teasing is its own request; the lobby stays.
				Lobby.ObjUIFriendInfo.GetComponent<UFriendInfo>().OnTease();
				Confirm();
				// Waits on the captured log for the tease reply; then no boast request may have
				// been sent and the scene must still be the lobby.
				TestGame.RunUntil(() => log.ToString().Contains("[Tease] handle"));
				Assert.DoesNotContain("[Proud]", log.ToString());
				Assert.Equal("LobbyScene", Application.loadedLevelName);
			});
		}

		[Fact]
		public void J14_SendingAHeartToAFriend()
		{
			Run(() =>
			{
				LoginJobTests.EnterLobby("1001");
				Lobby.OnHeartGiftOpen();
				Row<UHeartGiftFriendItem>("1002").OnHeartSend();
				Confirm();
				// The send is done once the friend's nextHeartFlag equals the heart delay;
				// SentHeartDate must then lie within a minute of now.
				TestGame.RunUntil(() => Friend("1002").nextHeartFlag == Global.NetWorkHeartSendDelay);
				Assert.True((DateTime.Now - Friend("1002").SentHeartDate).TotalMinutes < 1);
			});
		}

		[Fact]
		public void J16_AskingAFriendForHelp()
		{
			Run(() =>
			{
				LoginJobTests.EnterLobby("1002");
				// The player taps a locked stage (level 3) of the story map, then asks a friend for help with it.
				Lobby.ObjUIRuneHold.GetComponent<URuneHold>().OnStoryDungeonButton();
				// StageItemList[2] is the third stage; Confirm answers the box that tapping the
				// locked stage opens.
				Lobby.ObjUIStoryActStageList.GetComponent<UStoryActStageList>().StageItemList[2].GetComponent<UStageMapItem>().OnLevelSelect();
				Confirm();
				Lobby.OnFriendHelpListOpen();
				UHelpFriendItem row = Row<UHelpFriendItem>("1001");
				Assert.True(row.SendHelpButtonObject.activeSelf);
				row.OnHelpSend();
				Confirm();
				// Waits for the unlock reply; the box must be closed and the request in the log
				// must name stage 5003.
				TestGame.RunUntil(() => log.ToString().Contains("[UnlockStage] handle"));
				Assert.False(Box.gameObject.activeSelf);
				Assert.Contains("\"StageID\": 5003", log.ToString());
				// The asked friend is not offered again, neither in the list nor in the profile.
				TestGame.RunUntil(() => !row.SendHelpButtonObject.activeSelf);
				row.OnUserInfoButton();
				TestGame.RunUntil(() => Lobby.ObjUIFriendInfo.activeSelf);
				Assert.False(Lobby.ObjUIFriendInfo.GetComponent<UFriendInfo>().HelpButtonObject.activeSelf);
			});
		}

		[Fact]
		public void J17_ChoosingAStoryStageOpensTheReadyScreen()
		{
			Run(() =>
			{
				LoginJobTests.EnterLobby("1001");
				Lobby.ObjUIRuneHold.GetComponent<URuneHold>().OnStoryDungeonButton();
				UStageMapItem first = Lobby.ObjUIStoryActStageList.GetComponent<UStoryActStageList>().StageItemList[0].GetComponent<UStageMapItem>();
				first.OnLevelSelect();
				TestGame.RunUntil(() => Lobby.ObjUIReadyStore.activeSelf);
				Assert.Equal(5001, Global.CurrentPlayerInfo.selectStageID);
			});
		}

		// The messenger hands the game its friends who do not play yet as the invite list (keyed by messenger ID).
		internal static void MessengerFriendNotPlaying(string id, string name)
		{
			ClientFriendData friend = new ClientFriendData();
			friend.KakaoID = id;
			friend.KakaoHello = id;
			friend.NickName = name;
			friend.isConnected = true;
			// The indexer stores the record under its ID, replacing any earlier entry with that
			// key.
			Global.CurrentPlayerInfo.clientfriendInfo.FriendSendList[id] = friend;
		}

		[Fact]
		public void J15_InvitingAFriendGivesTheInviteReward()
		{
			Run(() =>
			{
				// The login type is stored as PC inside the callback handed to AcceptTerms.
				LoginJobTests.AcceptTerms(() => GameDataSerializeManager.SetString("login_type", "login_type_pc"));
				MessengerFriendNotPlaying("2001", "Dave");
				LoginJobTests.EnterLobby("1501");
				Lobby.OnFriendInviteOpen();
				UFriendInviteItem row = Row<UFriendInviteItem>("Dave");
				row.OnHeartSend();
				Confirm();
				SceneLobbyCommon common = Global.GetLobbyCommonScene();
				// The invite list is keyed by the messenger ID "2001", while the row was found by
				// the friend's shown name.
				TestGame.RunUntil(() => Global.CurrentPlayerInfo.GetInviteFriendData("2001").nextHeartFlag == Global.NetWorkInviteDelay);
				// The invited friend can't be invited again before the delay: the row's button hides.
				TestGame.RunUntil(() => !row.SendHeartButtonObject.activeSelf);
				Assert.True(common.InviteObject.activeSelf);
				// The title is formatted with a count of 1, the one invite sent so far.
				Assert.Equal(string.Format(Global.GetUIText(Type_UIText.EVNET_INVITE_TEXT_02), 1), common.InviteObject.transform.FindChild("TitleLabel").GetComponent<UILabel>().text);
				Assert.Contains("500", common.InviteObject.transform.FindChild("InviteCountDescLabel").GetComponent<UILabel>().text);
			});
		}

		[Fact]
		public void J18_ChoosingADayOfWeekStageOpensTheReadyScreen()
		{
			Run(() =>
			{
				LoginJobTests.EnterLobby("1001");
				Lobby.ObjUIRuneHold.GetComponent<URuneHold>().OnStoryDungeonButton();
				Lobby.ObjUIStoryActStageList.GetComponent<UStoryActStageList>().OnDayofWeekDungeonButton();
				TestGame.RunUntil(() => Lobby.ObjUIDayofWeekStage.activeSelf);
				Lobby.ObjUIDayofWeekStage.GetComponent<UDayofWeekStage>().StageList[0].OnLevelSelect();
				TestGame.RunUntil(() => Lobby.ObjUIReadyStore.activeSelf);
				// Today's dungeon: the world whose spawn table is today's (Monday 6 ... the weekend 11).
				int today = new[] { 11, 6, 7, 8, 9, 10, 11 }[(int)DateTime.Now.DayOfWeek];
				Assert.Equal(DBC_Attribute_Stage.First(s => s.StageTableName == today && s.Map_Level == 1).ID, Global.CurrentPlayerInfo.selectStageID);
			});
		}

		[Fact]
		public void J19_TheRankDungeonShowsTheRankingAndGivesTheReward()
		{
			Run(() =>
			{
				LoginJobTests.EnterLobby("1901");
				Lobby.ObjUIRuneHold.GetComponent<URuneHold>().OnStoryDungeonButton();
				Lobby.ObjUIStoryActStageList.GetComponent<UStoryActStageList>().OnSpecialDungeonButton();
				URankDungeonList rank = Lobby.ObjUIRankDungeonList.GetComponent<URankDungeonList>();
				// The reward button shows only after the rank list has loaded, so the checks below
				// wait for it.
				TestGame.RunUntil(() => rank.CompensationButton.activeSelf);
				Assert.Equal(string.Format(Global.GetUIText(Type_UIText.UI_TEXT_141), DBC_Type_RankingGroup.GetById(1).Name_Eng), Label(rank.gameObject, "ThisweekGroupLabel"));
				TestGame.RunUntil(() => rank.GetComponentsInChildren<UILabel>().Any(l => l.name == "NameLabel" && l.text == Global.CurrentPlayerInfo.user.NickName));
				int gold = Global.CurrentPlayerInfo.user.Gold;
				rank.OnRewardButton();
				TestGame.RunUntil(() => rank.GameStartButton.activeSelf);
				Assert.True(Lobby.ObjUIRankDungeonReward.activeSelf);
				// The reward adds 1000 gold, matching the "X1000" count label below.
				Assert.Equal(gold + 1000, Global.CurrentPlayerInfo.user.Gold);
				Assert.Equal(DBC_Item.GetById(1).Item_Name_Eng, Label(Lobby.ObjUIRankDungeonReward, "ItemNameLabel"));
				Assert.Equal("X1000", Label(Lobby.ObjUIRankDungeonReward, "ItemCountLabel"));
				rank.OnStartGameButton();
				// Checked with no wait: starting the rank dungeon sets the stage and opens the
				// ready screen within the call.
				Assert.Equal(7001, Global.CurrentPlayerInfo.selectStageID);
				Assert.True(Lobby.ObjUIReadyStore.activeSelf);
			});
		}

		static string Label(GameObject panel, string name)
		{
			// Searches only active descendant labels and throws when no label has that name.
			return panel.GetComponentsInChildren<UILabel>().First(l => l.name == name).text;
		}

		/// <summary>
		/// xUnit makes a new instance for each test, so each test's log starts empty.
		/// </summary>
		readonly System.IO.StringWriter log = new System.IO.StringWriter();

		// Runs the steps with the game's log captured in `log`; the log goes to the test output.
		void Run(Action steps)
		{
			System.IO.TextWriter previous = Console.Out;
			// Steps read log.ToString() while it is still capturing, which is how they wait for a
			// reply line.
			Console.SetOut(log);
			try { steps(); }
			finally { Console.SetOut(previous); output.WriteLine(log.ToString()); }
		}
	}
}
