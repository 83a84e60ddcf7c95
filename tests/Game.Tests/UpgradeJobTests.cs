using System;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	// Jobs J32 and J33, their upgrade halves: holding a rune button fills the gauge, releasing spends the runes; the
	// upgrade hint. A new account owns no runes: the tests that spend some first draw them from the rune summon (500 gold each),
	// whatever colours the draws bring: an account that has spent its gold and crystals gives way to a new one.
	public class UpgradeJobTests
	{
		static int accounts = 33000;

		static SceneLobby Lobby { get { return Global.FindLobbyScene(); } }

		static PlayerInfo Player { get { return Global.CurrentPlayerInfo; } }

		static UCharacterLevelUpResult Result { get { return Lobby.ObjUICharacterLevelUpResult.GetComponent<UCharacterLevelUpResult>(); } }

		// Enters the lobby with a new account (10000 gold, 100 crystals, hero VanHelsing 1101, pet Dog 2101).
		static void EnterLobby()
		{
			LoginJobTests.EnterLobby((++accounts).ToString());
		}

		// The runes of the item held (15 red, 16 green, 17 blue, 19 purple, 20 gold).
		static int Runes(int item)
		{
			return Player.GetRedStone(DBC_Item.GetById(item));
		}

		static int AllRunes { get { return Runes(15) + Runes(16) + Runes(17) + Runes(18) + Runes(19) + Runes(20); } }

		// Draws runes from the rune summon until enough are held, buying 5000 gold with crystals when the gold runs out, and
		// entering with a new account when the crystals run out too.
		static void Summon(Func<bool> enough)
		{
			while (!enough())
			{
				if (Player.user.Gold < 500 && Player.user.Crystal < 45)
					EnterLobby();
				else if (Player.user.Gold < 500)
				{
					int crystal = Player.user.Crystal;
					GameNetSendWrapperManager.Instance.SendBuyGold(12);
					TestGame.RunUntil(() => Player.user.Crystal == crystal - 45);
				}
				int drawn = AllRunes;
				GameNetSendWrapperManager.Instance.SendLotteryRune(5);
				TestGame.RunUntil(() => AllRunes == drawn + 1);
			}
		}

		// Holds a rune button for some frames (a second by default) and lets go; waits until the server has taken the
		// runes that the gauge took: one a frame in the first second, no more than the points still missing. Returns how many.
		static int Hold(Action press, Action release, int rune, int missing, int frames = 40)
		{
			int held = Runes(rune), spent = Math.Min(Math.Min(held, missing), frames);
			press();
			for (int i = 0; i < frames; i++) PlayerLoop.RunFrame();
			release();
			TestGame.RunUntil(() => Runes(rune) == held - spent);
			return spent;
		}

		// Holds the left button (the first rune) and then the right one (gold runes) until the points still missing are paid.
		static void Upgrade(Action leftPress, Action leftRelease, Action rightPress, Action rightRelease, int rune, int missing = 3)
		{
			int first = Hold(leftPress, leftRelease, rune, missing);
			Hold(rightPress, rightRelease, 20, missing - first);
		}

		static string ShownLevel()
		{
			TestGame.RunUntil(() => Result.LevelLabelObject.activeSelf);
			return Result.LevelLabelObject.GetComponent<UILabel>().text;
		}

		[Fact]
		public void J32_HoldingTheRuneButtonsUpgradesTheHero()
		{
			EnterLobby();
			Summon(() => Runes(15) + Runes(20) >= 3);
			Lobby.OnCharacterUpgradeDlgOpen();
			UCharacterUpgradeDlg dialog = Lobby.UICharacterUpgradeDlg;

			Upgrade(dialog.OnUpgradeLeftButtonPress, dialog.OnUpgradeLeftButtonRelease, dialog.OnUpgradeRightButtonPress, dialog.OnUpgradeRightButtonRelease, 15);

			Assert.Equal("2", ShownLevel());
			Assert.Equal(1102, Player.character.EquipCharacterID);
		}

		[Fact]
		public void J33_HoldingTheRuneButtonsUpgradesThePet()
		{
			EnterLobby();
			Summon(() => Runes(16) + Runes(20) >= 3);
			Lobby.OnPetUpgradeDlgOpen();
			UPetUpgradeDlg dialog = Lobby.UIPetUpgradeDlg;

			Upgrade(dialog.OnUpgradeLeftButtonPress, dialog.OnUpgradeLeftButtonRelease, dialog.OnUpgradeRightButtonPress, dialog.OnUpgradeRightButtonRelease, 16);

			Assert.Equal("2", ShownLevel());
			Assert.Equal(2102, Player.pet.EquipPetID);
			// The dialog shows the pet as it is now: level 2 has no next level.
			Assert.False(dialog.NextSprite.activeSelf);
		}

		// The hint: once ten stages have started (each start adds one to the device's count), the lobby's popups suggest
		// a hero or pet whose first rune (with gold runes) covers its upgrade, after the check-in card and the rewards
		// (the player confirms each); OK opens that upgrade dialog, whose buttons spend the runes counted. The draws stop
		// once the hero's red or the pet's green runes with the gold ones make three, so one of them is always suggested.
		[Fact]
		public void J32_TheUpgradeHintOpensTheUpgradeDialog()
		{
			EnterLobby();
			Summon(() => Math.Max(Runes(15), Runes(16)) + Runes(20) >= 3);
			GameDataSerializeManager.SetIntUserID("GameConditionUpgradeCount", 10);
			StoreJobTests.Popups(() => Lobby.ObjUIConditionUpgrade.activeSelf);

			Lobby.UIConditionUpgrade.OnOkButton();

			Assert.False(Lobby.ObjUIConditionUpgrade.activeSelf);
			UCharacterUpgradeDlg hero = Lobby.UICharacterUpgradeDlg;
			UPetUpgradeDlg pet = Lobby.UIPetUpgradeDlg;
			if (Lobby.ObjUICharacterUpgradeDlg.activeSelf)
				Upgrade(hero.OnUpgradeLeftButtonPress, hero.OnUpgradeLeftButtonRelease, hero.OnUpgradeRightButtonPress, hero.OnUpgradeRightButtonRelease, 15);
			else
				Upgrade(pet.OnUpgradeLeftButtonPress, pet.OnUpgradeLeftButtonRelease, pet.OnUpgradeRightButtonPress, pet.OnUpgradeRightButtonRelease, 16);
			Assert.Equal("2", ShownLevel());
		}

		// ---- rules the jobs rest on ----

		// Without runes nothing owned can be upgraded: the hint suggests no hero or pet slot that the player does not
		// own, and the popups go on to the event store's offer (which notes the day it was shown).
		[Fact]
		public void TheUpgradeHintSuggestsOnlyWhatThePlayerOwns()
		{
			EnterLobby();
			GameDataSerializeManager.SetIntUserID("GameConditionUpgradeCount", 10);
			UNoticeAttendanceCardEventResult card = Global.FindLobbyCommonScene().AttendanceObject.GetComponent<UNoticeAttendanceCardEventResult>();
			TestGame.RunUntil(() =>
			{
				if (Lobby.ObjUIDailyReward.activeSelf) Lobby.ObjUIDailyReward.GetComponent<UDailyReward>().OnClickConfirm();
				else if (card.ResultObject.activeInHierarchy) card.OnClose();
				return GameDataSerializeManager.GetString("ShowEventStoreTime", string.Empty) != string.Empty;
			});

			Assert.False(Lobby.ObjUIConditionUpgrade.activeSelf);
		}

		// The gauge fills one rune a frame while a button is held; letting go early spends only those, the hero keeps the
		// points and the gauge shows them, and the next holds go on from there. The short hold is on a red rune, or on a
		// gold one when none is red.
		[Fact]
		public void AShortHoldSpendsOnlyTheRunesTheGaugeTookAndTheNextHoldsGoOnFromThere()
		{
			EnterLobby();
			Summon(() => Runes(15) + Runes(20) >= 3);
			Lobby.OnCharacterUpgradeDlgOpen();
			UCharacterUpgradeDlg dialog = Lobby.UICharacterUpgradeDlg;
			UILabel gauge = dialog.transform.FindChild("EnhanceProgressLabel").GetComponent<UILabel>();

			if (Runes(15) > 0)
				Hold(dialog.OnUpgradeLeftButtonPress, dialog.OnUpgradeLeftButtonRelease, 15, 3, 1);
			else
				Hold(dialog.OnUpgradeRightButtonPress, dialog.OnUpgradeRightButtonRelease, 20, 3, 1);
			Assert.Equal(1, Player.GetClientCharacterDataID(1101).PacketCharacterData.RunePoint);
			Assert.Equal(string.Format("{0}/{1} ({2:P0})", 1, 3, 1 / 3f), gauge.text);
			Assert.False(Result.gameObject.activeSelf);

			Upgrade(dialog.OnUpgradeLeftButtonPress, dialog.OnUpgradeLeftButtonRelease, dialog.OnUpgradeRightButtonPress, dialog.OnUpgradeRightButtonRelease, 15, 2);
			Assert.Equal("2", ShownLevel());
		}

		// Without runes of the button's colour the gauge takes nothing and letting go sends no request.
		[Fact]
		public void HoldingWithoutRunesSendsNothing()
		{
			EnterLobby();
			Lobby.OnPetUpgradeDlgOpen();
			UPetUpgradeDlg dialog = Lobby.UIPetUpgradeDlg;
			UILabel gauge = dialog.transform.FindChild("EnhanceProgressLabel").GetComponent<UILabel>();

			string log = TestGame.Console(() =>
			{
				dialog.OnUpgradeLeftButtonPress();
				for (int i = 0; i < 40; i++) PlayerLoop.RunFrame();
				dialog.OnUpgradeLeftButtonRelease();
			});

			Assert.DoesNotContain("UpgradePet", log);
			Assert.Equal(string.Format("{0}/{1} ({2:P0})", 0f, 3f, 0), gauge.text);
			Assert.Equal(2101, Player.pet.EquipPetID);
		}
	}
}
