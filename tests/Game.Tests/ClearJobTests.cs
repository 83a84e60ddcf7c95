using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	// The end of a stage and the tutorials, J26-J30: clear, fail, continue, result, pause; the key draw; the boast;
	// the battle and lobby tutorials.
	public class ClearJobTests
	{
		static SceneGame Game { get { return Global.FindGameScene(); } }

		static GameClearManager Clear { get { return GameClearManager.Instance; } }

		static bool InLobby() { return Application.loadedLevelName == "LobbyScene" && Global.FindLobbyScene() != null; }

		static string Label(GameObject panel, string name) { return panel.transform.FindChild(name).GetComponent<UILabel>().text; }

		static bool Title(string name) { return Game.ResultPanel.transform.FindChild("Result_Title/" + name).GetComponent<UISprite>().enabled; }

		// As BattleJobTests.EnterStage, but on an account of the test's own (its hearts, crystals and cleared stages start
		// fresh), whose friends are the PC test accounts as the PC login gives them; with no account, from the lobby it is in.
		internal static void EnterStage(string account, int stageId)
		{
			if (account != null)
			{
				Global.CurrentPlayerInfo.DataClear();
				LoginJobTests.EnterLobby(account);
			}
			DBC_Attribute_Stage stage = DBC_Attribute_Stage.GetById(stageId);
			Global.CurrentPlayerInfo.selectWorldIndex = stage.WorldID;
			Global.CurrentPlayerInfo.selectStageID = stage.ID;
			GameDataSerializeManager.SetBool(Type_Tutorial.Tuto_Vanhelsing.ToString(), true);
			SceneLobby lobby = Global.FindLobbyScene();
			lobby.OnReadyOpen();
			lobby.ObjUIReadyStore.GetComponent<UReadyStore>().OnGameStart();
			TestGame.RunUntil(() => Application.loadedLevelName == "UIScene");
			TestGame.RunUntil(() => Global.GetPlayerActor() != null && GameStageManager.Instance.Get_WaveManager != null, 20);
			for (int i = 0; i < 3; i++) PlayerLoop.RunFrame();
		}

		// The player plays stage 5001 until the wave's last kill meets its clear condition (all killed); after the clear
		// bonus the result is reported to the server, and the result screen opens when the reply is handled.
		static void ClearStage()
		{
			BattleJobTests.Play(() => GameStageManager.Instance.Get_WaveManager == null, 60);
		}

		[Fact]
		public void J26_ClearingAStageShowsTheResultAndReturnsToTheLobbyAfterTheAd()
		{
			EnterStage("6001", 5001);

			string finish = TestGame.Console(() =>
			{
				ClearStage();
				TestGame.RunUntil(() => Game.ResultPanel.activeSelf);
				PlayerLoop.RunFrame();
			});
			Assert.Single(System.Text.RegularExpressions.Regex.Matches(finish, @"Protocol \[Finish\] handle"));
			Assert.True(Title("Clear"));
			Assert.False(Title("Fail"));
			Assert.Contains(Global.CurrentPlayerInfo.playerSTageList, d => d.StageID == 5001);
			Assert.Equal(Global.FormatWithComma(Global.CurrentGameResult.GetCurrentScore()), Label(Game.ResultPanel, "Base_Score"));
			Assert.Equal(Global.FormatWithComma(Global.CurrentPlayerInfo.user.HighScore), Label(Game.ResultPanel, "Score_Result"));
			Assert.Equal(Global.FormatWithComma(Global.CurrentGameResult.GetResultGold()), Label(Game.ResultPanel, "Gold_Result"));

			string log = TestGame.Console(() =>
			{
				Clear.OnGameResultOK();
				TestGame.RunUntil(InLobby);
			});
			Assert.Contains("HandleInterstitialOpened event received", log);
			Assert.Contains("HandleInterstitialClosed event received", log);

			// J30: back in the lobby after the first clear, the hero tutorial (stage 5001's UI_Tutorial) starts.
			PlayerLoop.RunFrame();
			Assert.Equal(eCharTutorialState.BALLOON_START, GameCharacterTutorial.Instance.eState);
		}

		// A result that could not be sent is sent again as it was: the Score Charm's bonus is not added a second time.
		[Fact]
		public void J26_AResultSentAgainAfterAFailedConnectionKeepsItsScoreAndGold()
		{
			EnterStage(SymbolJobTests.WearingASymbol(Type_Artifact_SkillFactor.AddScore), 5001);
			string url = NetConnetUrl.Url;
			string log;
			try
			{
				log = TestGame.Console(() =>
				{
					ClearStage();
					NetConnetUrl.Url = "http://127.0.0.1:1";
					TestGame.RunUntil(() => Game.MsgDlgOneBtnPanel.activeSelf);
					NetConnetUrl.Url = url;
					Game.OnClicOK();
					TestGame.RunUntil(() => Game.ResultPanel.activeSelf);
				});
			}
			finally
			{
				NetConnetUrl.Url = url;
			}

			foreach (string field in new[] { "PlayScore", "PlayGold" })
			{
				string[] sent = System.Text.RegularExpressions.Regex.Matches(log, "\"" + field + "\": (\\d+)").Select(m => m.Groups[1].Value).ToArray();
				Assert.Equal(2, sent.Length);
				Assert.Equal(sent[0], sent[1]);
			}
		}

		[Fact]
		public void J27_AKeyFoundInTheStageDrawsABoxAfterTheClear()
		{
			EnterStage("6002", 5001);
			// The monsters' rune mark may drop a summon key; its pickup counts the key (drops and pickups need the art and
			// physics, so the test counts it as the pickup would).
			int rune = DBC_NPC_LootingMark.GetById(1).MarkRune_DropID;
			DBC_NPC_Looting key = DBC_NPC_Looting.First(l => l.DropID == rune && l.Onlyone);
			Assert.Equal((int)Type_Item.SummonKey, DBC_Attribute_IngameItem.GetById(key.ItemID).Item_Type);
			Global.CurrentGameResult.AddKeyCount();
			int weapons = Global.CurrentPlayerInfo.weapon.WeaponDetailList.Count;

			ClearStage();
			TestGame.RunUntil(() => Game.SummonCardPanel.activeSelf);
			UGamebleMng draw = Game.SummonCardPanel.GetComponent<UGamebleMng>();
			Assert.Equal(0, Global.CurrentGameResult.GetKeyCount());

			UGamebleBox box = draw.GamebleBox_List[0];
			for (int i = 0; i < 160; i++) PlayerLoop.RunFrame(); // the boxes are dealt, shaken and split before a click (3.4 s)
			draw.OnBoxClick(box.gameObject);
			TestGame.RunUntil(() => Global.CurrentPlayerInfo.weapon.WeaponDetailList.Count == weapons + 1);
			DBC_Attribute_Weapon won = DBC_Attribute_Weapon.GetById(Global.CurrentPlayerInfo.weapon.WeaponDetailList[weapons].ID);
			Assert.Equal(won.Icon_Name, draw.GamebleBox_List[0].GamebleItem.ItemSpriteObj.GetComponent<UISprite>().spriteName);
			for (int i = 0; i < 120; i++) PlayerLoop.RunFrame();
			Assert.True(box.OpenItem_Obj.activeSelf);
			Assert.False(box.Close_Obj.activeSelf);
			draw.OnConfimClick();
			Assert.False(Game.SummonCardPanel.activeSelf);
			Assert.True(Game.ResultPanel.activeSelf);
			Assert.True(Title("Clear"));
		}

		[Fact]
		public void J29_BoastingToAFriendSendsTheBoastAndReturnsToTheLobby()
		{
			EnterStage("6003", 5001);
			UBoastBtnEvent boast = Game.BoastDlgPanel.GetComponent<UBoastBtnEvent>();
			boast.UserID = "1002";

			boast.BoastKakaoMsg();
			Assert.True(Game.MsgDlgTwoBtnPanel.activeSelf);
			Assert.Contains(Global.CurrentPlayerInfo.GetClientFriendData("1002").NickName, Label(Game.MsgDlgTwoBtnPanel, "MsgLabel"));
			string log = TestGame.Console(() =>
			{
				Game.OnClicOK();
				TestGame.RunUntil(InLobby);
			});
			Assert.Contains("Protocol [Proud] handle", log);
		}

		// ---- rules the end of a stage rests on ----

		[Fact]
		public void Death_WithFourCrystals_OffersTheContinueWhichSpendsThemAndPlaysOn()
		{
			EnterStage("6004", 5001);
			int crystals = Global.CurrentPlayerInfo.user.Crystal;

			Clear.OnPlayerDead();
			Assert.True(Game.EndPanel.activeSelf);
			TestGame.RunUntil(() => Game.MsgDlgTwoBtnPanel.activeSelf);
			Assert.Equal(string.Format("Continue for 4 crystals? You have {0}.", crystals), Label(Game.MsgDlgTwoBtnPanel, "MsgLabel"));

			Game.OnClicOK();
			TestGame.RunUntil(() => Global.CurrentPlayerInfo.user.Crystal == crystals - 4);
			Assert.False(Game.EndPanel.activeSelf);
			Assert.True(Clear.IsEnableGame);
			Assert.Equal("3", Game.CountUI.GetComponent<UILabel>().text);
			TestGame.RunUntil(() => !Game.CountUI.activeSelf);
			Assert.Equal(1f, Time.timeScale);
		}

		[Fact]
		public void Death_WithoutFourCrystals_EndsTheStageAsFailedWithoutAContinue()
		{
			EnterStage("6005", 5001);
			Global.CurrentPlayerInfo.user.Crystal = 3;

			Clear.OnPlayerDead();
			TestGame.RunUntil(() => Game.ResultPanel.activeSelf);
			Assert.True(Title("Fail"));
			Assert.False(Title("Clear"));
			Assert.False(Game.MsgDlgTwoBtnPanel.activeSelf);
		}

		[Fact]
		public void Result_APaidUserSkipsTheAd()
		{
			EnterStage("6006", 5001);
			Global.NetworkIsPaidUser = true;
			ClearStage();
			TestGame.RunUntil(() => Game.ResultPanel.activeSelf);

			string log = TestGame.Console(() =>
			{
				Clear.OnGameResultOK();
				TestGame.RunUntil(InLobby);
			});
			Assert.Contains("ShowInterstitial Global.IsPaidUser", log);
			Assert.DoesNotContain("HandleInterstitialOpened", log);
		}

		[Fact]
		public void Pause_ResumingCountsDownAndGivingUpReturnsToTheLobby()
		{
			EnterStage("6007", 5001);
			UPause pause = GameObject.Find("UIGameRoot").GetComponentsInChildren<UPause>(true)[0];

			pause.OnPause();
			Assert.Equal(0f, Time.timeScale);
			Assert.Equal("Paused.", Label(Game.MsgDlgTwoBtnPanel, "MsgLabel"));
			Game.OnClicOK();
			Assert.Equal("3", Game.CountUI.GetComponent<UILabel>().text);
			TestGame.RunUntil(() => !Game.CountUI.activeSelf);
			Assert.Equal(1f, Time.timeScale);

			pause.OnPause();
			Game.OnClickCancel();
			Assert.Equal("Give up this stage?", Label(Game.MsgDlgTwoBtnPanel, "MsgLabel"));
			Game.OnClicOK();
			TestGame.RunUntil(InLobby);
			Assert.Equal(1f, Time.timeScale);
		}

		[Fact]
		public void J30_ABattleTutorialPausesThePlayUntilItsLineIsTapped()
		{
			EnterStage("6008", 5001);
			GameTutorialManager tutorial = GameTutorialManager.Get;

			tutorial.ChangeState(Type_Tutorial.Tuto_GetItem);
			Assert.Equal(0f, Time.timeScale);
			Assert.True(tutorial.Talk_Imgae_UI.activeSelf);
			Assert.Equal("Walk over items to pick them up.", Label(tutorial.Talk_Imgae_UI, "TalkLabel"));

			tutorial.OnClickTalkImage();
			Assert.Equal(Type_Tutorial.None, tutorial.GetCurrentState());
			Assert.Equal(1f, Time.timeScale);
			Assert.False(tutorial.Talk_Imgae_UI.activeSelf);
			Assert.True(GameDataSerializeManager.GetBool("Tuto_GetItem", false));
		}

		// A new player's first Start plays the training stage (table 15) with its tutorial; tapping on through its lines
		// reaches its end (MoveTutorial), which saves the flag and returns to the lobby; the next Start plays the chosen stage.
		[Fact]
		public void J30_ANewPlayersFirstStartPlaysTheTrainingAndTheNextStartTheChosenStage()
		{
			Global.CurrentPlayerInfo.DataClear();
			LoginJobTests.EnterLobby("4002");
			Global.CurrentPlayerInfo.selectWorldIndex = 1;
			Global.CurrentPlayerInfo.selectStageID = 5001;
			Global.FindLobbyScene().OnReadyOpen();
			Global.FindLobbyScene().ObjUIReadyStore.GetComponent<UReadyStore>().OnGameStart();
			FriendStageJobTests.Confirm();
			TestGame.RunUntil(() => Application.loadedLevelName == "UIScene" && GameStageManager.Instance.Get_WaveManager != null, 20);
			Assert.Equal(15, GameStageManager.Instance.GetStageInfo().StageTableName);
			Assert.Equal(Type_Tutorial.Tuto_Vanhelsing, GameTutorialManager.Get.GetCurrentState());

			// Taps do not skip the move lesson (step 3): the player walks left, then right, as its arrow shows. Time is
			// frozen there and the engine stand-in has no root motion, so the walk moves the hero by hand.
			MoveTutorial training = GameTutorialManager.Get.MoveTutorial_UI.GetComponent<MoveTutorial>();
			int walked = 0;
			TestGame.RunUntil(() =>
			{
				if (Application.loadedLevelName != "UIScene") return InLobby();
				if (training.CurrentStep == 3 && training.Move_Indicate.activeSelf)
				{
					bool left = training.Move_Indicate.transform.FindChild("Left").gameObject.activeSelf;
					Global.GetPlayerActor().transform.position += new Vector3(left ? -0.5f : 0.5f, 0, 0);
					walked++;
				}
				training.Click();
				return false;
			}, 30);
			Assert.True(walked > 0);
			Assert.True(GameDataSerializeManager.GetBool(Type_Tutorial.Tuto_Vanhelsing.ToString(), false));

			Global.FindLobbyScene().OnReadyOpen();
			Global.FindLobbyScene().ObjUIReadyStore.GetComponent<UReadyStore>().OnGameStart();
			TestGame.RunUntil(() => Application.loadedLevelName == "UIScene" && GameStageManager.Instance.Get_WaveManager != null, 20);
			Assert.Equal(5001, GameStageManager.Instance.GetStageInfo().ID);
		}

		static string Balloon(GameObject panel)
		{
			return panel.activeSelf ? panel.transform.FindChild("BalloonLabel").GetComponent<UILabel>().text : null;
		}

		// A new account (no stage cleared yet; the account of an earlier test is cleared away as a logout does).
		[Fact]
		public void J30_TheStartTutorialLeadsANewPlayerToTheStoryDungeon()
		{
			Global.CurrentPlayerInfo.DataClear();
			LoginJobTests.EnterLobby("4001");
			GameStartTutorial tutorial = GameStartTutorial.Instance;
			TestGame.RunUntil(() => tutorial.CurrentStartTutorialState != 0);
			Assert.Equal("Training 1: tap to go on.", Balloon(tutorial.BalloonPanel));

			tutorial.OnTouch();
			Assert.Equal("Training 2: tap to go on.", Balloon(tutorial.BalloonPanel));

			tutorial.OnTouch();
			Assert.Null(Balloon(tutorial.BalloonPanel));
			Assert.True(Global.FindLobbyScene().UIRuneHold.StartTutorial.activeSelf);
		}
	}
}
