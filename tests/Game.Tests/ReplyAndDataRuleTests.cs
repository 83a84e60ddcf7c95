/*
 * Checks rules in the server's replies and the design data by driving the client through stages,
 * the top bar, coupons and the key draw, then reading the account in Global.CurrentPlayerInfo.
 * EnterLobby clears the held player data before logging in again, so every check reads the
 * server's answer. ClearStage finishes a stage through GameClearManager. GameServer.ClockAhead
 * moves the server's clock forward between lobby entries.
 */
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	// Rules the jobs rest on that the server's replies (battle items, result, hearts, coupons, key draw) and the
	// design rows (weekday stages, tutorial talk, boss pattern) hold.
	public class ReplyAndDataRuleTests
	{
		static SceneGame Game { get { return Global.FindGameScene(); } }

		static Protocol.UserInfo User { get { return Global.CurrentPlayerInfo.user; } }

		static UTopInfo TopBar { get { return Global.FindLobbyCommonScene().mTopInfo; } }

		static UCommonMessageBoxTypeA Box { get { return UCommonMessageBoxTypeA.Instance; } }

		static string BoxText
		{
			// Null while the box with buttons is inactive; otherwise the text of its "Message"
			// child.
			get { return Box.MBMessageBox.activeInHierarchy ? Box.MBMessageBox.transform.FindChild("Message").GetComponent<UILabel>().text : null; }
		}

		// Enters the lobby as a new start of the game does (no account data held from an earlier one) and waits for the
		// first heart tick's countdown to reach the top bar (the lobby starts it at 0:00).
		static void EnterLobby(string id)
		{
			Global.CurrentPlayerInfo.DataClear();
			LoginJobTests.EnterLobby(id);
			TestGame.RunUntil(() => TopBar.HeartTimeLabel.text != "" && TopBar.HeartTimeLabel.text != "0:00");
		}

		static void ClearStage()
		{
			// The wave ends first and the mission success follows, which leads on to the result or
			// the key draw.
			GameClearManager.Instance.OnWaveEnd();
			GameClearManager.Instance.OnMissionSuccessUI();
		}

		[Fact]
		public void ABattleItemBoughtOnTheReadyScreenIsUsedInTheNextStage()
		{
			EnterLobby("2201");
			Global.CurrentPlayerInfo.selectWorldIndex = 1;
			Global.CurrentPlayerInfo.selectStageID = 5001;
			// The stored flag for this tutorial is set before the ready screen opens, as the raid
			// test in SpecialStageJobTests also does.
			GameDataSerializeManager.SetBool(Type_Tutorial.Tuto_Vanhelsing.ToString(), true);
			SceneLobby lobby = Global.FindLobbyScene();
			lobby.OnReadyOpen();
			UReadyStore ready = lobby.ObjUIReadyStore.GetComponent<UReadyStore>();
			// The second checkbox selects the HP item, so buying it raises ItemCount_HP from 0 to
			// 1.
			ready.OnCheck(ready.transform.FindChild("ItemBuyCheckbox_2").gameObject);
			ready.OnBuyItem();
			TestGame.RunUntil(() => User.ItemCount_HP == 1);

			ready.OnGameStart();
			TestGame.RunUntil(() => Global.GetPlayerActor() != null && GameStageManager.Instance.Get_WaveManager != null, 20);

			// The start uses the bought item: the count drops back to 0 and the item shows up
			// among the equipped items.
			Assert.Equal(0, User.ItemCount_HP);
			Assert.Contains(Global.CurrentPlayerAttribute.m_EquipItemList, d => d.Attribute.ID == (int)Type_StoreItem.HP_UP);
			// HP Up is a buff of the hero's HP by its factor (1.5 of the row's 120).
			Assert.Equal(180, Global.CurrentPlayerAttribute.MaxCharHP);
		}

		[Fact]
		public void TheResultAddsNoEventBonusToTheScoreTheClientSent()
		{
			ClearJobTests.EnterStage("2202", 5001);
			string log = TestGame.Console(() =>
			{
				ClearStage();
				TestGame.RunUntil(() => Game.ResultPanel.activeSelf);
			});

			// Reads PlayScore from the logged request; a high score equal to it shows that the
			// server added nothing to it.
			int sent = int.Parse(Regex.Match(log, "\"PlayScore\": (\\d+)").Groups[1].Value);
			Assert.True(sent > 0);
			Assert.Equal(sent, User.HighScore);
		}

		// The day's check-in gives a heart (6), so two stages bring the hearts below the five that refill.
		[Fact]
		public void AHeartComesBackAfterTheRefillTimeUpToFive()
		{
			EnterLobby("2203");
			LoginJobTests.TakeCheckIn();
			ClearJobTests.EnterStage("2203", 5001);
			ClearJobTests.EnterStage("2203", 5001);

			// 1830 s is short of the 3600 s refill time, so hearts stay at 4 and 1770 s remain,
			// shown as 29:30.
			GameServer.ClockAhead += System.TimeSpan.FromSeconds(1830);
			EnterLobby("2203");
			Assert.Equal("4", TopBar.HeartLabel.text);
			Assert.StartsWith("29:", TopBar.HeartTimeLabel.text);

			// Now 3630 s have passed, so one heart returns (4 to 5); at five nothing refills and
			// the countdown rests at 60:00.
			GameServer.ClockAhead += System.TimeSpan.FromSeconds(1800);
			EnterLobby("2203");
			Assert.Equal("5", TopBar.HeartLabel.text);
			Assert.Equal("60:00", TopBar.HeartTimeLabel.text);
		}

		[Fact]
		public void ACouponNumberUsedBeforeIsRefusedWithItsMessage()
		{
			EnterLobby("2204");
			SceneLobbyCommon common = Global.FindLobbyCommonScene();
			UCouponEvent coupon = common.CouponEventObject.GetComponent<UCouponEvent>();
			// The first pass spends the number (17 characters, as the client requires) and closes
			// the box with OK; the second reuses it.
			for (int i = 0; i < 2; i++)
			{
				common.OpenCouponEvent();
				coupon.transform.FindChild("CouponInputLabel").GetComponent<UILabel>().text = "used4567890abcdef";
				coupon.OnOK();
				TestGame.RunUntil(() => BoxText != null);
				if (i == 0)
					typeof(UCommonMessageBoxBtn).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Box.MBOkButton.GetComponent<UCommonMessageBoxBtn>(), null);
			}

			// The expected text is the English row of the error table for GameServer.CouponUsed.
			Assert.Equal(DBC_Message_Error.GetById(GameServer.CouponUsed).Context_ENG, BoxText);
		}

		[Fact]
		public void ASecondBoxOfAKeyDrawCostsFiveCrystals()
		{
			ClearJobTests.EnterStage("2205", 5001);
			// The extra key makes the clear open the key draw.
			Global.CurrentGameResult.AddKeyCount();
			int weapons = Global.CurrentPlayerInfo.weapon.WeaponDetailList.Count, crystals = User.Crystal;
			ClearStage();
			TestGame.RunUntil(() => Game.SummonCardPanel.activeSelf);
			UGamebleMng draw = Game.SummonCardPanel.GetComponent<UGamebleMng>();
			draw.OnBoxClick(draw.GamebleBox_List[0].gameObject);
			TestGame.RunUntil(() => Global.CurrentPlayerInfo.weapon.WeaponDetailList.Count == weapons + 1);
			// The first box costs nothing: a weapon is added and the crystals are unchanged.
			Assert.Equal(crystals, User.Crystal);

			draw.OnReSummonClick();
			draw.OnBoxClick(draw.GamebleBox_List[1].gameObject);
			TestGame.RunUntil(() => User.Crystal == crystals - 5);
		}

		[Fact]
		public void AWeekdayStageSpawnsItsGhostsAndItsFirstOneStartsTheItemTalk()
		{
			ClearJobTests.EnterStage("2206", 6001);
			GameTutorialManager tutorial = GameTutorialManager.Get;
			TestGame.RunUntil(() => tutorial.Talk_Imgae_UI.activeSelf, 20);
			Assert.Equal(Type_Tutorial.Tuto_GetItem, tutorial.GetCurrentState());

			tutorial.OnClickTalkImage();
			GameActorManager actors = GameStageManager.Instance.Get_WaveManager.actorMng;
			TestGame.RunUntil(() => actors.GetAllActors().Count == 3);
		}

		[Fact]
		public void TheGhostKingAttacksBetweenItsMoves()
		{
			ClearJobTests.EnterStage("2207", 5002);
			GameActorManager actors = GameStageManager.Instance.Get_WaveManager.actorMng;
			// Plays for up to 60 until exactly one boss is present, then waits up to 30 for its
			// ATTACK_READY state.
			BattleJobTests.Play(() => actors.Boss_Actors.Count == 1, 60);

			TestGame.RunUntil(() => actors.Boss_Actors[0].GetCurrentState() == eState.ATTACK_READY, 30);
		}
	}
}
