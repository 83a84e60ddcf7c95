/*
 * Exercises the lobby's character, pet and weapon screens on new accounts, calling the screens'
 * handlers and the network send wrapper and then waiting with RunUntil until the player's data
 * shows the change. EnterLobby takes each time the next number from a static counter as the
 * account ID. WeaponsAfterSummoning buys weapons with the same send call the summon dialog uses
 * and opens the weapon tab; Tap and Enchant then pick weapons by their index in WeaponDetailList,
 * where index 0 is the account's starting weapon. Reflection reaches handlers and a private field
 * the tests cannot call directly.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	// Jobs J31-J36: the leader character, buying characters and pets, equipping, enchanting and summoning weapons.
	public class GearJobTests
	{
		/// <summary>
		/// Shared by every test of the class and incremented before use, so the first account is
		/// "31001", the next "31002".
		/// </summary>
		static int accounts = 31000;

		static SceneLobby Lobby { get { return Global.FindLobbyScene(); } }

		static PlayerInfo Player { get { return Global.CurrentPlayerInfo; } }

		static UCharacterList List { get { return Lobby.ObjUICharacterList.GetComponent<UCharacterList>(); } }

		static UCommonMessageBoxTypeA Box { get { return UCommonMessageBoxTypeA.Instance; } }

		// Enters the lobby with a new account (10000 gold, 100 crystals, hero 1101, pet 2101, weapon 4171).
		static void EnterLobby()
		{
			LoginJobTests.EnterLobby((++accounts).ToString());
		}

		static bool Owns(int character)
		{
			ClientCharacterData data = Player.GetClientCharacterDataID(character);
			// A record without server packet data counts as not owned.
			return data != null && data.PacketCharacterData != null;
		}

		static T Item<T>(GameObject panel, Func<T, bool> which) where T : Component
		{
			TestGame.RunUntil(() => panel.GetComponentsInChildren<T>().Any(which));
			// Waits until a matching active component exists, then searches again to return it, so
			// which runs on both passes.
			return panel.GetComponentsInChildren<T>().First(which);
		}

		static string Label(GameObject panel, string name)
		{
			return panel.GetComponentsInChildren<UILabel>().First(l => l.name == name).text;
		}

		[Fact]
		public void J31_ChoosingTheLeaderCharacter()
		{
			EnterLobby();
			// Buys the character straight through the send wrapper, so the list opened next shows
			// it as owned.
			GameNetSendWrapperManager.Instance.SendBuyCharacter(401);
			TestGame.RunUntil(() => Owns(1201));
			Lobby.OnCharacterListOpen();
			UCharacterListSelectItem kael = Item<UCharacterListSelectItem>(List.CharacterListSelectPanel, i => i.CurrentCharacterData.CharacterData.Name_Eng == "Kael");

			kael.OnSelectButton();
			// Selection is done when the equipped ID becomes Kael's 1201.
			TestGame.RunUntil(() => Player.character.EquipCharacterID == 1201);

			Assert.Equal("Kael", Player.GetCurrentCharacter().CharacterData.Name_Eng);

			// The story map's hero buttons mark the leader; choosing another there moves the mark to it.
			Lobby.ObjUIRuneHold.GetComponent<URuneHold>().OnStoryDungeonButton();
			// Only active buttons are kept; heroes are then told apart by their sprite names.
			UOwnedCharacterButton[] heroes = Lobby.UIStoryActStageList.OwnedCharacterList.Select(o => o.GetComponent<UOwnedCharacterButton>()).Where(b => b.gameObject.activeSelf).ToArray();
			UOwnedCharacterButton van = heroes.First(b => b.CharSprite.spriteName == "VanHelsing"), mark = heroes.First(b => b.CharSprite.spriteName == "Kael");
			Assert.True(mark.SelectSpriteObject.activeSelf);
			van.OnSelectCharacter();
			// Choosing the hero on the map sends the change; the marks are checked once the
			// equipped ID is back to 1101.
			TestGame.RunUntil(() => Player.character.EquipCharacterID == 1101);
			Assert.True(van.SelectSpriteObject.activeSelf);
			Assert.False(mark.SelectSpriteObject.activeSelf);
		}

		[Fact]
		public void J32_BuyingACharacterSpendsGoldAndShowsTheResult()
		{
			EnterLobby();
			Lobby.OnCharacterListOpen();
			Item<UCharacterListSelectItem>(List.CharacterListSelectPanel, i => i.CurrentCharacterData.CharacterData.Name_Eng == "Kael").OnBuyButton();
			Assert.True(Lobby.ObjUICharBuyDlg.activeSelf);
			// The dialog's price is the Price of Kael's level-1 row.
			Assert.Equal(DBC_Attribute_Char.First(c => c.Level == 1 && c.Name_Eng == "Kael").Price.ToString(), Label(Lobby.ObjUICharBuyDlg, "PriceLabel"));

			int gold = Player.user.Gold;
			Lobby.ObjUICharBuyDlg.GetComponent<UCharBuyDlg>().OnBuy();
			TestGame.RunUntil(() => Lobby.ObjUICharacterBuyResult.activeSelf);

			Assert.True(Player.user.Gold < gold);
			Assert.True(Owns(1201));
			// The name object turns active after the result opens, so it is awaited before its
			// label is read.
			TestGame.RunUntil(() => Lobby.ObjUICharacterBuyResult.GetComponent<UCharacterBuyResult>().CharNameObject.activeSelf);
			Assert.Equal("Kael", Label(Lobby.ObjUICharacterBuyResult, "CharNameLabel"));
		}

		[Fact]
		public void J33_BuyingAndChoosingAPet()
		{
			EnterLobby();
			Lobby.OnPetListOpen();
			// GetInfo is null on rows not yet filled, so it is tested before reading the name.
			UPetListSelectItem cat = Item<UPetListSelectItem>(List.PetListSelectPanel, i => i.GetInfo() != null && i.GetInfo().Data.English_Name == "Cat");

			int gold = Player.user.Gold;
			cat.OnBuyButton();
			Assert.Equal("Do you want to buy Cat?", Message);
			FriendStageJobTests.Confirm();
			TestGame.RunUntil(() => Lobby.ObjUICharacterBuyResult.activeSelf);
			Assert.True(Player.user.Gold < gold);
			cat.OnSelectButton();
			TestGame.RunUntil(() => Player.pet.EquipPetID == 2201);

			Assert.Equal("Cat", Player.GetCurrentPet().Data.English_Name);
		}

		[Fact]
		public void J36_SummoningAWeaponShowsIt()
		{
			EnterLobby();
			Lobby.OnWeaponListOpen();
			UWeapon weapons = List.WeaponPanel.GetComponent<UWeapon>();
			// WeaponInven is set once the tab has filled its inventory.
			TestGame.RunUntil(() => weapons.WeaponInven != null);

			int gold = Player.user.Gold;
			weapons.OnWeaponRecall();
			FriendStageJobTests.Confirm();
			// A new account owns one weapon, so a count of 2 means the summon arrived; the new one
			// is at index 1.
			TestGame.RunUntil(() => Player.weapon.WeaponDetailList.Count == 2);
			UWeaponRecallResultDlg result = Lobby.ObjUIWeaponRecallResultDlg.GetComponent<UWeaponRecallResultDlg>();
			TestGame.RunUntil(() => result.ResultSuccesObject.activeSelf);

			Assert.True(Player.user.Gold < gold);
			string name = DBC_Attribute_Weapon.GetById(Player.weapon.WeaponDetailList[1].ID).NameENG;
			// The result label shows the weapon's English name in single quotes.
			Assert.Equal("'" + name + "'", result.ResultSuccesObject.transform.FindChild("ItemNameLabel").GetComponent<UILabel>().text);
		}

		// Summons weapons with gold (Lottery_Price 7, 1000 gold each) as the summon dialog does, and opens the weapon tab.
		static UWeapon WeaponsAfterSummoning(int count)
		{
			EnterLobby();
			for (int i = 0; i < count; i++)
			{
				int owned = Player.weapon.WeaponDetailList.Count;
				GameNetSendWrapperManager.Instance.SendBuyNewWeapon(0, 7);
				// Each request waits for its weapon before the next is sent, so the count grows by
				// exactly one per loop.
				TestGame.RunUntil(() => Player.weapon.WeaponDetailList.Count == owned + 1);
			}
			Lobby.OnWeaponListOpen();
			UWeapon weapons = List.WeaponPanel.GetComponent<UWeapon>();
			TestGame.RunUntil(() => weapons.WeaponInven != null);
			return weapons;
		}

		static ClientWeaponData Weapon(int index)
		{
			// Maps a position in WeaponDetailList to the weapon's client record by its UID.
			return Player.GetClientWeaponData(Player.weapon.WeaponDetailList[index].UID);
		}

		// The player taps the weapon's slot in the inventory page that shows it.
		static void Tap(UWeapon weapons, ClientWeaponData weapon)
		{
			ulong uid = weapon.ServerSideData.UID;
			UWeaponInvenPageItem page = Item<UWeaponInvenPageItem>(weapons.WeaponInvenPanel, p => p.CurrentPageInfo != null && p.CurrentPageInfo.List.Contains(uid));
			// The slot sits in the page's WeaponInvenList at the same index the UID has in the
			// page's list.
			page.OnSelectInvenItem(page.WeaponInvenList[page.CurrentPageInfo.List.IndexOf(uid)]);
		}

		static ulong Equipped { get { return Player.GetCurrentCharacter().PacketCharacterData.EquipWeaponDetail; } }

		[Fact]
		public void J34_EquippingAWeapon()
		{
			UWeapon weapons = WeaponsAfterSummoning(1);
			// The inventory shows the weapons of the hero's class.
			while (Weapon(1).ClientSideData.UsageClass != Player.equipClass) weapons = WeaponsAfterSummoning(1);
			ClientWeaponData summoned = Weapon(1);

			Tap(weapons, summoned);
			weapons.WeaponDetail.OnEquipWeaponButton();
			TestGame.RunUntil(() => Equipped == summoned.ServerSideData.UID);

			Assert.Equal(summoned.ClientSideData.Icon_Name, weapons.WeaponEquipPanel.transform.FindChild("EquipItemSprite").GetComponent<UISprite>().spriteName);
			weapons.WeaponEquipPanel.GetComponent<UWeaponEquip>().OnSelectSlot();
			Assert.True(weapons.WeaponDetailPanel.activeSelf);
			Assert.Equal(DBC_Type_Weapon.GetById(summoned.ClientSideData.WeaponSort).NameENG, Label(weapons.WeaponDetailPanel, "NameLabel"));
		}

		// Enchants the first weapon (Flame Gun 4171) with the given materials, through the picker of slots 1, 2…
		static void Enchant(UWeapon weapons, params ClientWeaponData[] materials)
		{
			Tap(weapons, Weapon(0));
			weapons.WeaponDetail.OnWeaponEnchantButton();
			UWeaponEnchantDlg dialog = Lobby.ObjUIWeaponEnchantDlg.GetComponent<UWeaponEnchantDlg>();
			foreach (ClientWeaponData material in materials)
			{
				// The picker's handler is named from the material's position: the first material
				// opens "OnStuffSlot_01", the second "OnStuffSlot_02".
				typeof(UWeaponEnchantDlg).GetMethod("OnStuffSlot_0" + (Array.IndexOf(materials, material) + 1)).Invoke(dialog, null);
				// Materials are matched by reference to the record the list row holds.
				Item<UWeaponEnchantSelectListItem>(Lobby.ObjUIWeaponEnchantSelectList, i => Material(i) == material).OnSelectWeapon();
			}
			dialog.OnEnchantButton();
			FriendStageJobTests.Confirm();
		}

		static ClientWeaponData Material(UWeaponEnchantSelectListItem item)
		{
			// The row keeps its weapon in the non-public field "mWeapon", read here by reflection.
			return (ClientWeaponData)typeof(UWeaponEnchantSelectListItem).GetField("mWeapon", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(item);
		}

		[Fact]
		public void J35_EnchantingAWeaponToItsSuccessPointMakesTheNextWeapon()
		{
			UWeapon weapons = WeaponsAfterSummoning(2);
			ulong uid = Weapon(0).ServerSideData.UID;

			Enchant(weapons, Weapon(1), Weapon(2));
			UISprite shown = Lobby.ObjUIWeaponEnchantResultDlg.transform.FindChild("ResultItemSprite").GetComponent<UISprite>();
			TestGame.RunUntil(() => !string.IsNullOrEmpty(shown.spriteName));

			// Weapon 0 keeps its UID but becomes weapon 4172; both materials are used up, so only
			// it remains.
			Assert.Equal(4172, Player.GetClientWeaponData(uid).ClientSideData.ID);
			Assert.Equal(DBC_Attribute_Weapon.GetById(4172).Icon_Name, shown.spriteName);
			Assert.Single(Player.weapon.WeaponDetailList);
		}

		// ---- rules the jobs rest on ----

		static string Message { get { return Box.MBMessageBox.transform.FindChild("Message").GetComponent<UILabel>().text; } }

		[Fact]
		public void NotEnoughCrystalsForASummonShowsAMessageAndSpendsNothing()
		{
			UWeapon weapons = WeaponsAfterSummoning(0);
			GameNetSendWrapperManager.Instance.SendBuyCharacter(402);
			TestGame.RunUntil(() => Player.user.Crystal == 50);
			GameNetSendWrapperManager.Instance.SendBuyNewWeapon(0, 9);
			// From the account's 100 crystals the character buy leaves 50 and the crystal summon
			// 20, each step awaited.
			TestGame.RunUntil(() => Player.user.Crystal == 20);

			weapons.OnAdvancedWeaponRecall();
			// Runs a fixed 40 frames, as no state change marks the message's arrival.
			for (int i = 0; i < 40; i++) PlayerLoop.RunFrame();

			Assert.True(Box.gameObject.activeSelf);
			Assert.Equal(Global.GetUITableString(Type_UIText.UI_TEXT_47), Message);
			Assert.Equal(20, Player.user.Crystal);
			Assert.Equal(3, Player.weapon.WeaponDetailList.Count); // the first weapon, the bought Eri's bow, the drawn one
		}

		[Fact]
		public void EnchantingBelowTheSuccessPointKeepsTheWeaponAndAddsItsPoints()
		{
			UWeapon weapons = WeaponsAfterSummoning(1);
			while (Weapon(1).ClientSideData.Grade != 1) weapons = WeaponsAfterSummoning(1);
			ulong uid = Weapon(0).ServerSideData.UID;

			Enchant(weapons, Weapon(1));
			// Enchanting is done when the material has left the list.
			TestGame.RunUntil(() => Player.weapon.WeaponDetailList.Count == 1);

			Assert.Equal(4171, Player.GetClientWeaponData(uid).ClientSideData.ID);
			// Below the success point weapon 0 keeps its ID 4171 and its points rise to 10.
			Assert.Equal(10, Player.weapon.WeaponDetailList[0].Point);
		}

		[Fact]
		public void EquippingTheWeaponAlreadyWornShowsAMessageInstead()
		{
			UWeapon weapons = WeaponsAfterSummoning(0);
			// The starting weapon, Weapon(0), is the one worn, so tapping it below asks to equip
			// the weapon already worn.
			ulong worn = Equipped;

			Tap(weapons, Weapon(0));
			weapons.WeaponDetail.OnEquipWeaponButton();

			Assert.True(Box.gameObject.activeSelf);
			Assert.Equal(Global.GetUIText(Type_UIText.WEAPONMESSAGE_TEXT_50), Message);
			Assert.True(weapons.WeaponDetailPanel.activeSelf);
			// The worn weapon is unchanged and the detail panel stays open behind the message.
			Assert.Equal(worn, Equipped);
		}
	}
}
