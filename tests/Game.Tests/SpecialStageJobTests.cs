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

			GameClearManager.Instance.OnWaveEnd();
			TestGame.RunUntil(() => GameStageManager.Instance.SpecialEnding);
			TestGame.RunUntil(() => Game.ResultPanel.activeSelf);
			Assert.True(Game.ResultPanel.transform.FindChild("Result_Title/Clear").GetComponent<UISprite>().enabled);
		}
	}
}
