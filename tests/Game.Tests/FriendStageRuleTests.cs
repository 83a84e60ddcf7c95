/*
 * Each test enters the lobby under a test account and drives it through helpers imported from
 * FriendStageJobTests (Lobby, Row, Friend, Box, Confirm). Some tests first clear the account data
 * held in Global, so the account starts as new. The tests cover heart sending, the next-stage
 * button, the friend ranking and a locked day-of-week stage.
 */
using System.Reflection;
using UnityEngine;
using Xunit;
using static Game.Tests.FriendStageJobTests;

namespace Game.Tests
{
	// Rules the friend and stage jobs (J13-J19) rest on.
	public class FriendStageRuleTests
	{
		/// <summary>
		/// Reads the button's own active flag, so a button counts as shown even while a parent
		/// panel is hidden.
		/// </summary>
		static bool Shown(GameObject button) { return button.activeSelf; }

		[Fact]
		public void AHeartCannotBeSentAgainBeforeTheDelay()
		{
			LoginJobTests.EnterLobby("1003");
			Lobby.OnHeartGiftOpen();
			UHeartGiftFriendItem row = Row<UHeartGiftFriendItem>("1001");
			row.OnHeartSend();
			// Accepting the dialog is what sends the heart and starts the delay checked below.
			Confirm();
			// The row's send button hides until the delay has passed.
			TestGame.RunUntil(() => !Shown(row.SendHeartButtonObject));
			// The friend's profile keeps the same delay.
			row.OnUserInfoButton();
			TestGame.RunUntil(() => Lobby.ObjUIFriendInfo.activeSelf);
			Lobby.ObjUIFriendInfo.GetComponent<UFriendInfo>().OnHeart();
			// Instead of sending, the profile's heart button opens the message box with this text.
			Assert.Equal(Global.GetUIText(Type_UIText.UI_TEXT_113), Box.MBMessageBox.transform.FindChild("Message").GetComponent<UILabel>().text);
		}

		[Fact]
		public void AHeartTheDialogIsDeclinedForIsNotSent()
		{
			LoginJobTests.EnterLobby("1002");
			Lobby.OnHeartGiftOpen();
			UHeartGiftFriendItem row = Row<UHeartGiftFriendItem>("1003");
			row.OnHeartSend();
			UCommonMessageBoxBtn no = Box.MBCancelButton.GetComponent<UCommonMessageBoxBtn>();
			// OnClick is looked up with both public and non-public flags, so the cancel handler is
			// called directly whatever its access.
			no.GetType().GetMethod("OnClick", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(no, null);
			// These frames give the box time to close and any reply time to arrive before the
			// checks.
			for (int i = 0; i < 40; i++) PlayerLoop.RunFrame();
			Assert.False(Box.gameObject.activeSelf);
			// The friend's flag stays 0 after the decline.
			Assert.Equal(0, Friend("1003").nextHeartFlag);
			Assert.True(Shown(row.SendHeartButtonObject));
		}

		// The main panel's next-stage button opens the story map at the stage after the last cleared one (a new account: the first).
		[Fact]
		public void TheNextStageButtonOpensTheStoryMapAtTheNextStage()
		{
			Global.CurrentPlayerInfo.DataClear();
			LoginJobTests.EnterLobby("1701");
			Lobby.ObjUIRuneHold.GetComponent<URuneHold>().OnNextStage();
			TestGame.RunUntil(() => Lobby.ObjUIStoryActStageList.activeSelf);
			Assert.Equal(5001, Global.CurrentPlayerInfo.selectStageID);
		}

		// The friend ranking: each friend with an account once, and the player once under their nickname.
		[Fact]
		public void TheFriendRankingHoldsEachFriendOnceAndThePlayerUnderTheirNickname()
		{
			Global.CurrentPlayerInfo.DataClear();
			LoginJobTests.EnterLobby("1001");
			Lobby.ObjUIRuneHold.GetComponent<URuneHold>().OnStoryDungeonButton();
			Lobby.ObjUIStoryActStageList.GetComponent<UStoryActStageList>().OnSpecialDungeonButton();
			// This waits for two scores, one for each friend.
			TestGame.RunUntil(() => Global.CurrentPlayerInfo.clientScoreList.Count == 2);
			// Three entries: the two friends plus the player.
			Assert.Equal(3, GamePlayerListManager.Instance.Count());
			Assert.NotEqual(0, GamePlayerListManager.Instance.FindRank("Alice"));
			Assert.NotEqual(0, GamePlayerListManager.Instance.FindRank("1002"));
			Assert.NotEqual(0, GamePlayerListManager.Instance.FindRank("1003"));
		}

		[Fact]
		public void ALockedDayOfWeekStageCannotBeChosen()
		{
			LoginJobTests.EnterLobby("1001");
			Lobby.ObjUIRuneHold.GetComponent<URuneHold>().OnStoryDungeonButton();
			Lobby.ObjUIStoryActStageList.GetComponent<UStoryActStageList>().OnDayofWeekDungeonButton();
			// Reset to 0 so the last check shows that the locked stage set nothing.
			Global.CurrentPlayerInfo.selectStageID = 0;
			Lobby.ObjUIDayofWeekStage.GetComponent<UDayofWeekStage>().StageList[1].OnLevelSelect();
			Assert.True(Box.MBMessageBox.activeSelf);
			Assert.Equal(Global.GetUIText(Type_UIText.WOLRD_TEXT_02), Box.MBMessageBox.transform.FindChild("Message").GetComponent<UILabel>().text);
			Assert.Equal(0, Global.CurrentPlayerInfo.selectStageID);
		}
	}
}
