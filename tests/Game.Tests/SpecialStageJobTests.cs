using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	// J28, its gold-castle part: the server turns a started stage into the gold castle by the stage's GoldCastle_Chance
	// (stage 5003: always), the boot scene loads GameGoldCastleScene instead of the stage's map, and after the clear
	// GameBonusStageManager runs the bonus to the victory before the result.
	public class SpecialStageJobTests
	{
		static SceneGame Game { get { return Global.FindGameScene(); } }

		static string Label(GameObject panel, string name) { return panel.transform.FindChild(name).GetComponent<UILabel>().text; }

		[Fact]
		public void J28_AGoldCastleStageLoadsTheGoldCastleAndRunsTheBonusAfterTheClear()
		{
			// The stage's own map (Stage_01) is left empty here, so the map the stage plays on is the gold castle's.
			PlayerLoop.RegisterScene("Stage_01", () => { });
			try
			{
				ClearJobTests.EnterStage("6101", 5003);
			}
			finally
			{
				SceneTable.Register(TestGame.Root);
			}
			Assert.True(Global.CurrentPlayerInfo.isGoldStage);
			Assert.NotNull(GameObject.Find("MapObject"));

			BattleJobTests.Play(() => GameStageManager.Instance.SpecialEnding, 60);
			TestGame.RunUntil(() => Game.ResultPanel.activeSelf);
			Assert.True(Game.ResultPanel.transform.FindChild("Result_Title/Clear").GetComponent<UISprite>().enabled);
		}

		// J28, its raid part: a player who owns two heroes enters the rank dungeon (7001); GameSpecialStageManager plays
		// a run of table-5 stages one after the other (the first three, of grade 1, hold 7101, whose first ghost brings a
		// hostage); when the hero falls, the relay lists the owned heroes.
		[Fact]
		public void J28_TheRaidPlaysItsStagesInTurnAndOffersTheRelayWithTheOwnedHeroes()
		{
			LoginJobTests.EnterLobby("6102");
			SceneLobby lobby = Global.FindLobbyScene();
			lobby.OnCharacterListOpen();
			TestGame.RunUntil(() => lobby.ObjUICharacterList.GetComponentsInChildren<UCharacterListSelectItem>().Any(i => i.CurrentCharacterData.CharacterData.Name_Eng == "Kael"));
			lobby.ObjUICharacterList.GetComponentsInChildren<UCharacterListSelectItem>().First(i => i.CurrentCharacterData.CharacterData.Name_Eng == "Kael").OnBuyButton();
			lobby.ObjUICharBuyDlg.GetComponent<UCharBuyDlg>().OnBuy();
			TestGame.RunUntil(() => Global.CurrentPlayerInfo.character.CharDataList.Count == 2);
			lobby.ObjUIRuneHold.GetComponent<URuneHold>().OnStoryDungeonButton();
			lobby.ObjUIStoryActStageList.GetComponent<UStoryActStageList>().OnSpecialDungeonButton();
			lobby.ObjUIRankDungeonList.GetComponent<URankDungeonList>().OnStartGameButton();
			GameDataSerializeManager.SetBool(Type_Tutorial.Tuto_Vanhelsing.ToString(), true);
			lobby.ObjUIReadyStore.GetComponent<UReadyStore>().OnGameStart();
			TestGame.RunUntil(() => Application.loadedLevelName == "UIScene");
			TestGame.RunUntil(() => GameStageManager.Instance.GetSpecialStageManager != null && GameStageManager.Instance.Get_WaveManager != null, 20);
			GameSpecialStageManager raid = GameStageManager.Instance.GetSpecialStageManager;
			Assert.Equal(5, raid.curStage().StageTableName);

			bool hostage = false;
			TestGame.RunUntil(() =>
			{
				GameWaveManager wave = GameStageManager.Instance.Get_WaveManager;
				hostage |= wave != null && wave.actorMng != null && wave.actorMng.GetRescueActors().Count > 0;
				return raid.CurStageNumber() == 5;
			}, 60);
			Assert.True(hostage);

			GameClearManager.Instance.OnPlayerDead();
			TestGame.RunUntil(() => Game.Special_RelayPanel.activeSelf);
			UCharacterSelect relay = Game.Special_RelayPanel.GetComponent<UCharacterSelect>();
			UCharacterSelectItem[] rows = relay.CharacterSelectGrid.GetComponentsInChildren<UCharacterSelectItem>();
			Assert.Equal(new[] { "VanHelsing", "Kael" }, rows.Select(r => r.CurrentCharacterData.CharacterData.Name_Eng).ToArray());

			// The fallen hero's class is used up; the player picks Kael and relays, and Kael plays on.
			rows[1].OnSelectClick();
			relay.OnClickRelay();
			Assert.False(Game.Special_RelayPanel.activeSelf);
			PlayerActor kael = Global.GetPlayerActor();
			Assert.Equal("Kael", kael.Charactor.Name_Eng);
			TestGame.RunUntil(() => raid.CurStageNumber() == 6, 60);
			Assert.True(kael == Global.GetPlayerActor() && GameClearManager.Instance.IsEnableGame);

			// With no hero left to relay, the raid ends on its result; its OK asks for the ranking, which slides the player's
			// row (name, the raid's score, place) in among the friends and shows the rank change.
			GameClearManager.Instance.OnPlayerDead();
			TestGame.RunUntil(() => Game.SpecialResultPanel.activeSelf);
			string score = Label(Game.SpecialResultPanel, "Score_Result");
			Assert.Equal(Global.FormatWithComma(Global.CurrentGameResult.GetResultScore()), score);
			GameClearManager.Instance.SpecialResultOK();
			TestGame.RunUntil(() => Game.SpecialOrderPanel.activeSelf);
			PlayerLoop.RunFrame();
			USpecialOrders orders = Game.SpecialOrderPanel.GetComponent<USpecialOrders>();
			GameRankDungeonPlayerListManager ranking = GameRankDungeonPlayerListManager.Instance;
			string place = ranking.FindRank("6102").ToString();
			Assert.Equal(new[] { "6102", score, place }, new[] { "NickName", "Score", "Order" }.Select(n => Label(orders.MyOrder.gameObject, n)));
			GameObject first = orders.Orders_Items[0].gameObject;
			Assert.Equal(ranking.GetUserData(int.Parse(Label(first, "Order"))).mClientFriendData.NickName, Label(first, "NickName"));
			Assert.True(orders.ResultOrder.activeSelf);
		}
	}
}
