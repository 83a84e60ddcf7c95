using System;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	// Jobs J37-J38: opening symbol slots, equipping and unequipping symbols; summoning and fusing symbols.
	public class SymbolJobTests
	{
		static int accounts = 37000;

		static SceneLobby Lobby { get { return Global.FindLobbyScene(); } }

		static PlayerInfo Player { get { return Global.CurrentPlayerInfo; } }

		static USymbol Symbol { get { return Lobby.UICharacterList.symbolSelect; } }

		static UCommonMessageBoxTypeA Box { get { return UCommonMessageBoxTypeA.Instance; } }

		static string Message { get { return Box.MBMessageBox.transform.FindChild("Message").GetComponent<UILabel>().text; } }

		// Enters the lobby with a new account (10000 gold, 100 crystals, no symbols, no open slot).
		static void EnterLobby()
		{
			LoginJobTests.EnterLobby((++accounts).ToString());
		}

		static int Owned { get { return Player.artifact.ArtifactDataList.Sum(d => d.Count); } }

		// One more symbol for the account: the player summons one for gold (the symbol list is open).
		static void Draw()
		{
			int owned = Owned;
			Symbol.OnSymbolRecall();
			FriendStageJobTests.Confirm();
			TestGame.RunUntil(() => Owned == owned + 1);
		}

		static string Label(GameObject panel, string name)
		{
			return panel.GetComponentsInChildren<UILabel>(true).First(l => l.name == name).text;
		}

		// The list entry of type T under the panel that shows the symbol's name in the named label, once the list shows it.
		static T Entry<T>(GameObject panel, string label, string name) where T : Component
		{
			Func<T, bool> shows = t => t.gameObject.activeSelf && Label(t.gameObject, label) == name;
			TestGame.RunUntil(() => panel.GetComponentsInChildren<T>(true).Any(shows));
			return panel.GetComponentsInChildren<T>(true).First(shows);
		}

		// A new account that wears, in its first slot, a symbol of the given factor: the player summons symbols for gold
		// (on a further new account when the gold runs out) until one has it. Returns the account's login ID.
		internal static string WearingASymbol(Type_Artifact_SkillFactor factor)
		{
			Func<ClientArtifactData> owned = () => Player.clientArtifactList.FirstOrDefault(c => c.ArtifactData != null && c.ArtifactAttribute.Artifact_SkillFactor01 == (int)factor);
			do
			{
				Player.DataClear();
				EnterLobby();
				Lobby.OnSymbolListOpen();
				while (owned() == null && Player.user.Gold >= 1000) Draw();
			}
			while (owned() == null);
			Symbol.UISymbolEquip.OnOneSlot();
			Lobby.UISymbolSlotOpen.OnOkButton();
			TestGame.RunUntil(() => Player.GetArtifactSlotData(0) != null);
			Entry<USymbolInvenItem>(Symbol.SymbolInvenPanel, "RuneName", owned().ArtifactAttribute.Name_Eng).OnSelectSymbol();
			Symbol.UISymbolEquip.OnSymbolMix();
			Lobby.UISymbolChangeSlotDlg.OnFirstSlotButton();
			TestGame.RunUntil(() => Player.GetArtifactSlotData(0).ArtifactID == owned().ArtifactAttribute.ID);
			return accounts.ToString();
		}

		[Fact]
		public void J37_OpeningASymbolSlotThenEquippingAndUnequippingASymbol()
		{
			EnterLobby();
			Lobby.OnSymbolListOpen();
			Draw();
			ClientArtifactData symbol = Player.GetClientArtifactData(Player.artifact.ArtifactDataList[0].ID);
			GameObject equip = Symbol.SymbolEquipPanel;
			Assert.True(equip.activeInHierarchy);
			// Each closed slot shows what opening it costs.
			Assert.Equal("10", Label(equip, "OnePriceLabel"));
			Assert.Equal("15", Label(equip, "TwoPriceLabel"));
			Assert.Equal("Open for 20 crystals.", Label(equip, "ThreeOpenDescLabel"));

			Symbol.UISymbolEquip.OnOneSlot();
			Assert.True(Lobby.ObjUISymbolSlotOpen.activeSelf);
			Assert.Equal("10", Label(Lobby.ObjUISymbolSlotOpen, "PriceLabel"));
			int crystals = Player.user.Crystal;
			Lobby.UISymbolSlotOpen.OnOkButton();
			TestGame.RunUntil(() => Player.GetArtifactSlotData(0) != null);
			Assert.Equal(crystals - 10, Player.user.Crystal);

			Entry<USymbolInvenItem>(Symbol.SymbolInvenPanel, "RuneName", symbol.ArtifactAttribute.Name_Eng).OnSelectSymbol();
			Symbol.UISymbolEquip.OnSymbolMix();
			Assert.True(Lobby.ObjUISymbolChangeSlotDlg.activeSelf);
			Assert.Equal(symbol.ArtifactAttribute.Name_Eng, Label(Lobby.ObjUISymbolChangeSlotDlg, "SymbolItemNameLabel"));
			Lobby.UISymbolChangeSlotDlg.OnFirstSlotButton();
			TestGame.RunUntil(() => Player.GetArtifactSlotData(0).ArtifactID == symbol.ArtifactAttribute.ID);
			Assert.Equal(symbol.ArtifactAttribute.Name_Eng, Label(equip, "OneNameLabel"));

			Symbol.UISymbolEquip.OnOneSlot();
			Assert.True(Lobby.ObjUISymbolChangeDlg.activeSelf);
			Assert.Equal(symbol.ArtifactAttribute.Name_Eng, Label(Lobby.ObjUISymbolChangeDlg, "SymbolItemNameLabel"));
			Lobby.UISymbolChangeDlg.OnChange();
			TestGame.RunUntil(() => Player.GetArtifactSlotData(0).ArtifactID == 0);
			Assert.Equal(string.Empty, Label(equip, "OneNameLabel"));
		}

		[Fact]
		public void J38_SummoningASymbolThenFusingTwoOfAGrade()
		{
			EnterLobby();
			Lobby.OnSymbolListOpen();
			int gold = Player.user.Gold;
			Symbol.OnSymbolRecall();
			FriendStageJobTests.Confirm();
			Assert.True(Lobby.ObjUISymbolRecallResultDlg.activeSelf);
			TestGame.RunUntil(() => Owned == 1);
			Assert.Equal(gold - 1000, Player.user.Gold);
			string drawn = Player.GetClientArtifactData(Player.artifact.ArtifactDataList[0].ID).ArtifactAttribute.Name_Eng;
			TestGame.RunUntil(() => Label(Lobby.ObjUISymbolRecallResultDlg, "ItemNameLabel") == "'" + drawn + "'");

			// Three grades: four symbols hold two of one grade.
			while (Owned < 4) Draw();
			ClientArtifactData[] pair = Player.clientArtifactList.Where(c => c.ArtifactData != null)
				.SelectMany(c => Enumerable.Repeat(c, c.ArtifactData.Count)).GroupBy(c => c.ArtifactAttribute.Grade).First(g => g.Count() > 1).Take(2).ToArray();
			Symbol.OnMolderSymbolDlgOpen();
			USymbolMolderDlg molder = Lobby.UISymbolMolderDlg;
			GameObject list = Lobby.ObjUISymbolMolderSelectList;
			molder.OnSelectOne();
			Assert.True(list.activeSelf);
			Entry<USymbolMolderSelectListItem>(list, "ItemNameLabel", pair[0].ArtifactAttribute.Name_Eng).OnSelect();
			molder.OnSelectTwo();
			Entry<USymbolMolderSelectListItem>(list, "ItemNameLabel", pair[1].ArtifactAttribute.Name_Eng).OnSelect();
			Assert.True(Lobby.ObjUISymbolMolderDlg.activeSelf);
			gold = Player.user.Gold;
			int grade = pair[0].ArtifactAttribute.Grade;
			Assert.Equal(DBC_Artifact_Enchant.First(e => e.Enchant_Grade == grade).Price.ToString(), Label(Lobby.ObjUISymbolMolderDlg, "PriceLabel"));
			molder.OnMolder();
			FriendStageJobTests.Confirm();
			Assert.True(Lobby.ObjUISymbolMolderResultDlg.activeSelf);
			TestGame.RunUntil(() => Owned == 3);

			Assert.Equal(gold - DBC_Artifact_Enchant.First(e => e.Enchant_Grade == grade).Price, Player.user.Gold);
			TestGame.RunUntil(() => Label(Lobby.ObjUISymbolMolderResultDlg, "ItemNameLabel").Length > 0);
			Assert.Contains(Label(Lobby.ObjUISymbolMolderResultDlg, "ItemNameLabel"),
				Player.clientArtifactList.Where(c => c.ArtifactData != null).Select(c => "'" + c.ArtifactAttribute.Name_Eng + "'"));
		}

		// The summon checks the price before asking: without the gold a message tells so and nothing is drawn.
		[Fact]
		public void SummoningWithoutTheGoldDrawsNothing()
		{
			EnterLobby();
			Lobby.OnSymbolListOpen();
			Player.user.Gold = 999;
			string log = TestGame.Console(() => Symbol.OnSymbolRecall());

			Assert.Equal(Global.GetUITableString(Type_UIText.UI_TEXT_18), Message);
			Assert.False(Lobby.ObjUISymbolRecallResultDlg.activeSelf);
			Assert.DoesNotContain("Send Data", log);
		}

		// Equipping needs a chosen symbol, and the slot it goes to must be open.
		[Fact]
		public void EquippingNeedsAChosenSymbolAndAnOpenSlot()
		{
			EnterLobby();
			Lobby.OnSymbolListOpen();
			Draw();
			Lobby.UICharacterList.OnClose();
			Lobby.OnSymbolListOpen();
			Symbol.OnEquipSymbol();
			Assert.Equal(Global.GetUIText(Type_UIText.ARTIFACT_TEXT_21), Message);
			Assert.False(Lobby.ObjUISymbolChangeSlotDlg.activeSelf);

			ClientArtifactData symbol = Player.GetClientArtifactData(Player.artifact.ArtifactDataList[0].ID);
			Entry<USymbolInvenItem>(Symbol.SymbolInvenPanel, "RuneName", symbol.ArtifactAttribute.Name_Eng).OnSelectSymbol();
			Symbol.OnEquipSymbol();
			string log = TestGame.Console(() => Lobby.UISymbolChangeSlotDlg.OnFirstSlotButton());
			Assert.Equal(Global.GetUIText(Type_UIText.ARTIFACT_TEXT_24), Message);
			Assert.True(Lobby.ObjUISymbolChangeSlotDlg.activeSelf);
			Assert.DoesNotContain("Send Data", log);
		}
	}
}
