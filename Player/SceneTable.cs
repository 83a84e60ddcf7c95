// The Unity player's part of the scenes: each scene the scripts load, as its root objects with the scripts that the
// code finds on them (no art, no layout), and the DesignData asset. A script's inspector references are filled as
// a saved scene fills them: each names an object holding what the code reads from it.
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using UnityEngine;

public static class SceneTable
{
	const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

	// The folder that holds Resources/DesignData.bytes: the working folder or one above it, or the program's.
	public static string FindRoot()
	{
		foreach (string start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
		{
			for (string dir = start; dir != null; dir = Path.GetDirectoryName(dir))
			{
				if (File.Exists(Path.Combine(dir, "Resources", "DesignData.bytes"))) return dir;
			}
		}
		throw new FileNotFoundException("Resources/DesignData.bytes");
	}

	public static void Register(string root)
	{
		byte[] database = File.ReadAllBytes(Path.Combine(root, "Resources", "DesignData.bytes"));
		PlayerLoop.RegisterResource("DesignData", () =>
		{
			GameObject asset = new GameObject("DesignData");
			DesignData data = asset.AddComponent<DesignData>();
			data.DatabaseFile = new TextAsset("DesignData", database);
			data.Password = string.Empty;
			return asset;
		});

		PlayerLoop.RegisterScene("LoadScene", () => Root("SceneLoad", typeof(SceneLoad)));
		PlayerLoop.RegisterScene("LoginScene", () =>
		{
			Camera();
			Root("GUICamera", typeof(Camera)).tag = "GUICamera";
			GameObject login = Root("SceneLogin", typeof(SceneLogin), "TermsPanel", typeof(UTerms), "LoginPCPanel", typeof(ULoginPC),
				"LoginAndroidPanel", typeof(ULoginAndroid), "LoginIOSPanel", typeof(ULoginIOS), "NickPanel", typeof(UNickName),
				"RecommendationNamePanel", typeof(URecommendationName));
			Named<UILabel>(login.transform.FindChild("LoginPCPanel").gameObject, "GuestLoginLabel", "StartLobbyButtonLabel", "NetworkStateLabel",
				"InputIDLabel", "LoginStateLabel");
			Named<UIToggle>(login.transform.FindChild("TermsPanel").gameObject, "ToggleLeft", "ToggleRight");
			Named<UILabel>(login.transform.FindChild("NickPanel").gameObject, "InputLabel");
			Named<UILabel>(login.transform.FindChild("RecommendationNamePanel").gameObject, "InputLabel");
			MessageBox();
			Root("OpenigActors", typeof(OpennigManager));
		});
		PlayerLoop.RegisterScene("PromoteScene", () => Root("ScenePromote", typeof(ScenePromote), "WebNoticePanel", typeof(WebNotification)));
		PlayerLoop.RegisterScene("LobbyScene", () =>
		{
			Camera();
			new GameObject("UILobbyRoot");
			Root("GameCharacterTutorial", typeof(GameCharacterTutorial));
			Root("GameWeaponTutorial", typeof(GameWeaponTutorial));
			Root("SceneLobby", typeof(SceneLobby), "ObjUIAttendanceCardEventResult", typeof(UNoticeAttendanceCardEventResult),
				"ObjUIBeginerSetStore", typeof(UBeginerSetStore), "ObjUICharBuyDlg", typeof(UCharBuyDlg), "ObjUICharChangePopup", typeof(UCharChangePopup),
				"ObjUICharInformation", typeof(UCharacterState), "ObjUICharacterBuyResult", typeof(UCharacterBuyResult),
				"ObjUICharacterLevelUpResult", typeof(UCharacterLevelUpResult), "ObjUICharacterList", typeof(UCharacterList),
				"ObjUICharacterUpgradeDlg", typeof(UCharacterUpgradeDlg), "ObjUIConditionUpgrade", typeof(UConditionUpgrade),
				"ObjUIDailyReward", typeof(UDailyReward), "ObjUIDayofWeekStage", typeof(UDayofWeekStage), "ObjUIEventStore", typeof(UEventStore),
				"ObjUIFriendInfo", typeof(UFriendInfo), "ObjUIFriendInviteList", typeof(UFriendInviteList), "ObjUIHeartGiftFriendList", typeof(UHeartGiftFriendList),
				"ObjUIHelpFriendList", typeof(UHelpFriendList), "ObjUIMailList", typeof(UMailList), "ObjUIPetUpgradeDlg", typeof(UPetUpgradeDlg),
				"ObjUIRankDungeonItemInfo", typeof(URankDungeonItemInfo), "ObjUIRankDungeonList", typeof(URankDungeonList),
				"ObjUIRankDungeonReward", typeof(URankDungeonReward), "ObjUIReadyStore", typeof(UReadyStore), "ObjUIRubyGiftFriendList", typeof(URubyGiftFriendList),
				"ObjUIRuneHold", typeof(URuneHold), "ObjUIRuneSummon", typeof(URuneSummon), "ObjUIRuneSummonResultDlg", typeof(URuneSummonResultDlg),
				"ObjUISetup", typeof(USetup), "ObjUIStoreList", typeof(UStoreList), "ObjUIStoryActStageList", typeof(UStoryActStageList),
				"ObjUISymbolChangeDlg", typeof(USymbolChangeDlg), "ObjUISymbolChangeSlotDlg", typeof(USymbolChangeSlotDlg),
				"ObjUISymbolMolderDlg", typeof(USymbolMolderDlg), "ObjUISymbolMolderResultDlg", typeof(USymbolMolderResultDlg),
				"ObjUISymbolMolderSelectList", typeof(USymbolMolderSelectList), "ObjUISymbolRecallResultDlg", typeof(USymbolRecallResultDlg),
				"ObjUISymbolSlotOpen", typeof(USymbolSlotOpen), "ObjUIThanksgivingDay", typeof(UThanksgivingDay), "ObjUIWeaponEnchantDlg", typeof(UWeaponEnchantDlg),
				"ObjUIWeaponEnchantResultDlg", typeof(UWeaponEnchantResultDlg), "ObjUIWeaponEnchantSelectList", typeof(UWeaponEnchantSelectList),
				"ObjUIWeaponInfoDlg", typeof(UWeaponInfoDlg), "ObjUIWeaponRecallResultDlg", typeof(UWeaponRecallResultDlg),
				"ObjUIWeaponRecallTypeSelect", typeof(UWeaponRecallTypeSelect));
			Root("SceneLobbyCommon", typeof(SceneLobbyCommon), "AttendanceObject", typeof(UNoticeAttendanceCardEventResult),
				"CouponEventObject", typeof(UCouponEvent), "InviteObject", typeof(UNoticeEventInvite), "SurpriseObject", typeof(UNoticeEvent),
				"TextNoticeObject", typeof(UNoticeText), "TopInfoObject", typeof(UTopInfo));
			MessageBox();
			Stores(GameObject.Find("SceneLobby").GetComponent<SceneLobby>());
			RuneSummon(GameObject.Find("SceneLobby").GetComponent<SceneLobby>());
			Named<UILabel>(Root("GameStartTutorial", typeof(GameStartTutorial)).GetComponent<GameStartTutorial>().BalloonPanel, "BalloonLabel");
			Root("GamePetConditionBuyManager", typeof(GamePetConditionBuyManager));
			Root("GameConditionUpgradeManager", typeof(GameConditionUpgradeManager));
			LobbyPanels(GameObject.Find("SceneLobby").GetComponent<SceneLobby>(), GameObject.Find("SceneLobbyCommon").GetComponent<SceneLobbyCommon>());
			Friends(GameObject.Find("SceneLobby").GetComponent<SceneLobby>());
			StoryStages(GameObject.Find("SceneLobby").GetComponent<SceneLobby>());
			ReadyStore(GameObject.Find("SceneLobby").GetComponent<SceneLobby>().ObjUIReadyStore);
			CharacterList(GameObject.Find("SceneLobby").GetComponent<SceneLobby>());
			Symbols(GameObject.Find("SceneLobby").GetComponent<SceneLobby>());
			Upgrades(GameObject.Find("SceneLobby").GetComponent<SceneLobby>());
		});
		PlayerLoop.RegisterScene("UIScene", () =>
		{
			Camera();
			new GameObject("UIGameRoot");
			Root("SceneGame", typeof(SceneGame), "BoastDlgPanel", typeof(UBoastBtnEvent), "BossName", typeof(TweenPosition), "BossName", typeof(UILabel),
				"CharacterStatePanel", typeof(UCharacterPoint), "CountUI", typeof(UCountUI), "DailyEvent_Panel", typeof(UDailyEvent), "EndPanel", typeof(UGameOver),
				"FriendSelectPanel", typeof(UFriendSelect), "ResultPanel", typeof(TweenScale), "SpecialOrderPanel", typeof(USpecialOrders),
				"Special_RelayPanel", typeof(UCharacterSelect), "SummonCardPanel", typeof(UGamebleMng), "TalkPanel", typeof(UTalk), "VisibleUI", typeof(UActorVisibleUI));
			GameObject pools = new GameObject("GamePoolManager");
			PathologicalGames.SpawnPool main = pools.AddComponent<PathologicalGames.SpawnPool>();
			foreach (object[] item in MainPoolItems)
				main.CreatePrefabPool(new PathologicalGames.PrefabPool(((GameObject)Resources.Load("Pool/GamePool/" + item[0], typeof(GameObject))).transform));
			pools.AddComponent<GamePoolManager>();
			BattleUI();
			EndScreens(GameObject.Find("SceneGame").GetComponent<SceneGame>());
		});
		Battle(Path.Combine(root, "Resources", "DesignData.bytes"));
	}

	// The camera that every screen has, with the network-wait indicator under it.
	static void Camera()
	{
		GameObject camera = Root("Camera", typeof(Camera));
		camera.tag = "MainCamera";
		Child(camera, "WaitNetworkUI").AddComponent<WaitNetworkManager>();
	}

	// A root object with its script; pairs of (field name, script type) say what the scene's panels hold.
	static GameObject Root(string name, Type script, params object[] panels)
	{
		GameObject go = new GameObject(name);
		Component component = go.AddComponent(script);
		for (int i = 0; i < panels.Length; i += 2)
		{
			FieldInfo field = script.GetField((string)panels[i]);
			GameObject panel = field.GetValue(component) as GameObject ?? Child(go, field.Name);
			Wire(panel.AddComponent((Type)panels[i + 1]), panel, 2);
			field.SetValue(component, panel);
		}
		Wire(component, go, 2);
		return go;
	}

	// Children that a panel finds by name, each holding the widget it reads.
	static void Named<T>(GameObject parent, params string[] names) where T : Component
	{
		foreach (string name in names) Child(parent, name).AddComponent<T>();
	}

	static GameObject Child(GameObject parent, string name)
	{
		GameObject child = new GameObject(name);
		child.transform.parent = parent.transform;
		return child;
	}

	// References that the saved scenes leave empty: the code reads each as "this mode is on" (a laboratory stage's exit).
	static readonly string[] LeftEmpty = { "laboratoryExit" };

	// Fills what a saved object holds and the script leaves unset: a reference with a child object (holding the
	// component it names; a script of the game that the scene already has is that one), a serializable class with
	// an instance, a list or an array with an empty one.
	static void Wire(object target, GameObject host, int depth)
	{
		for (Type type = target.GetType(); type != null && type != typeof(MonoBehaviour) && type != typeof(object); type = type.BaseType)
		{
			foreach (FieldInfo field in type.GetFields(Fields))
			{
				if (!field.IsPublic && !field.IsDefined(typeof(SerializeField), false) || Array.IndexOf(LeftEmpty, field.Name) >= 0) continue;
				object value = field.GetValue(target);
				if (value is UnityEngine.Object ? (UnityEngine.Object)value != null : value != null) continue;
				field.SetValue(target, Make(host, field, depth));
			}
		}
	}

	static object Make(GameObject parent, FieldInfo field, int depth)
	{
		Type type = field.FieldType;
		if (type.IsArray) return Array.CreateInstance(type.GetElementType(), 0);
		if (typeof(IList).IsAssignableFrom(type) && type.GetConstructor(Type.EmptyTypes) != null) return Activator.CreateInstance(type);
		if (type == typeof(GameObject)) return Child(parent, field.Name);
		if (type == typeof(Transform)) return Child(parent, field.Name).transform;
		if (typeof(Component).IsAssignableFrom(type) && !type.IsAbstract && depth > 0)
		{
			if (type.Assembly == typeof(SceneLoad).Assembly)
			{
				UnityEngine.Object existing = UnityEngine.Object.FindObjectOfType(type);
				if (existing != null) return existing;
			}
			GameObject child = Child(parent, field.Name);
			Component made = child.AddComponent(type);
			Wire(made, child, depth - 1);
			return made;
		}
		if (!typeof(UnityEngine.Object).IsAssignableFrom(type) && type.IsClass && type.IsDefined(typeof(SerializableAttribute), false)
			&& type.GetConstructor(Type.EmptyTypes) != null && depth > 0)
		{
			object made = Activator.CreateInstance(type);
			Wire(made, parent, depth - 1);
			return made;
		}
		return null;
	}

	// The shared message box (UCommonMessageBoxTypeA.Instance finds it by these names); its buttons answer OK or cancel.
	static void MessageBox()
	{
		GameObject box = Child(new GameObject("UICommonAnchor"), "CommonMsgBoxTypeA");
		UCommonMessageBoxTypeA script = box.AddComponent<UCommonMessageBoxTypeA>();
		script.MBMessageBox = Child(box, "MBMessageBox");
		script.EmptyMessageBox = Child(box, "EmptyMessageBox");
		Named<UILabel>(script.MBMessageBox, "Message");
		Named<UILabel>(script.EmptyMessageBox, "Message");
		foreach (string name in new[] { "MBOkButton", "MBCancelButton", "OkButton" })
		{
			UCommonMessageBoxBtn button = Child(box, name).AddComponent<UCommonMessageBoxBtn>();
			button.IsOk = name != "MBCancelButton";
			button.parentControl = box;
			typeof(UCommonMessageBoxTypeA).GetField(name).SetValue(script, button.gameObject);
		}
		Wire(script, box, 2);
	}

	// ---- stores (ruby, gold, heart, ruby gift), the gift friend list -------------------------------------------------
	static void Stores(SceneLobby lobby)
	{
		UStoreList list = lobby.ObjUIStoreList.GetComponent<UStoreList>();
		list.RubyListPanel = list.RubyListScript.gameObject;
		list.GoldListPanel = list.GoldListScript.gameObject;
		list.HeartListPanel = list.HeartListScript.gameObject;
		list.RubyGiftListPanel = list.RubyGiftListScript.gameObject;
		ListBox(list.RubyListScript.RubyStoreListBoxBoxInfo, list.RubyListPanel, typeof(URubyStoreItem), "NameLabel", "PriceLabel");
		ListBox(list.GoldListScript.GoldStoreListBoxBoxInfo, list.GoldListPanel, typeof(UGoldStoreItem), "NameLabel", "PriceLabel");
		ListBox(list.HeartListScript.HeartStoreListBoxBoxInfo, list.HeartListPanel, typeof(UHeartStoreItem), "NameLabel", "PriceLabel");
		ListBox(list.RubyGiftListScript.RubyGiftStoreListBoxBoxInfo, list.RubyGiftListPanel, typeof(URubyGiftStoreItem), "NameLabel", "PriceLabel");
		URubyGiftFriendList gift = lobby.ObjUIRubyGiftFriendList.GetComponent<URubyGiftFriendList>();
		Named<UILabel>(gift.gameObject, "GiftItemCountLabel");
		FriendPages(gift.gameObject, gift.RubyGiftFriendListListBox, typeof(URubyGiftFriendListPageItem), "FriendListObject", typeof(URubyGiftFriendItem));
	}

	// The rune draw's result: each rune slides in on its tween, the box fades on its panel's tween.
	static void RuneSummon(SceneLobby lobby)
	{
		URuneSummonResultDlg result = lobby.ObjUIRuneSummonResultDlg.GetComponent<URuneSummonResultDlg>();
		foreach (GameObject rune in new[] { result.BlueRuneSpriteObject, result.GoldRuneSpriteObject, result.GreenRuneSpriteObject,
			result.GreyRuneSpriteObject, result.PurpleRuneSpriteObject, result.RedRuneSpriteObject })
		{
			rune.AddComponent<TweenPosition>();
		}
		result.EffectPanelObject.AddComponent<TweenAlpha>();
		result.EffectPanelObject.AddComponent<UIPanel>();
	}

	// A scrolled list as a saved list box holds it: the clipping panel, its grid, and the item template (an inactive
	// object that the list's pool copies) with the item script and the labels it finds by name.
	static GameObject ListBox(object box, GameObject parent, Type item, params string[] labels)
	{
		GameObject range = Child(parent, "ScrollRangePanel");
		range.AddComponent<UIPanel>().baseClipRegion = new Vector4(0, 0, 1000, 600);
		GameObject grid = Child(range, "ScrollGrid");
		grid.AddComponent<UIGrid>();
		grid.AddComponent<UICenterOnChild>();
		GameObject template = Child(parent, "ListBoxItem");
		template.SetActive(false);
		Named<UILabel>(template, labels);
		Wire(template.AddComponent(item), template, 1);
		foreach (GameObject value in new[] { range, grid, template })
		{
			box.GetType().GetField(value == template ? "ListBoxItem" : value.name).SetValue(box, value);
		}
		return template;
	}

	// ---- the character list: its hero, pet and weapon tabs with their lists -------------------------------------------
	static void CharacterList(SceneLobby lobby)
	{
		UCharacterList list = lobby.ObjUICharacterList.GetComponent<UCharacterList>();
		Panels(list, "CharacterListSelectPanel", typeof(UCharacterListSelect), "PetListSelectPanel", typeof(UPetListSelect), "WeaponPanel", typeof(UWeapon));
		UCharacterListSelect heroes = list.CharacterListSelectPanel.GetComponent<UCharacterListSelect>();
		GameObject hero = ListBox(heroes.CharacterListSelectListBoxInfo, heroes.gameObject, typeof(UCharacterListSelectItem), "NameLabel", "AttackLabel",
			"HPLabel", "LevelLabel", "BuyPriceLabel", "UnLockCharacterDescLabel", "MaxLevelDescLabel");
		Named<UISprite>(hero, "CharSprite", "BuyItemSprite", "BackGround", "ItemSprite");
		Named<UIButton>(hero, "BuyButton", "ReinforcementButton", "SelectButton");
		Named<UISlider>(hero, "ReinforcementProgressBar");
		UPetListSelect pets = list.PetListSelectPanel.GetComponent<UPetListSelect>();
		GameObject pet = ListBox(pets.PetListSelectListBoxInfo, pets.gameObject, typeof(UPetListSelectItem), "EventLabel", "BuyPriceLabel",
			"UnLockCharacterDescLabel", "NameLabel", "AttackLabel", "ShotLabel", "LevelLabel", "MaxLevelDescLabel", "StarCountLabel");
		Named<UISprite>(pet, "PetSprite", "BuyItemSprite", "BackGround");
		Named<UISlider>(pet, "ReinforcementProgressBar");
		UWeapon weapons = list.WeaponPanel.GetComponent<UWeapon>();
		Panels(weapons, "WeaponEquipPanel", typeof(UWeaponEquip), "WeaponInvenPanel", typeof(UWeaponInven), "WeaponDetailPanel", typeof(UWeaponDetail));
		UWeaponInven inven = weapons.WeaponInvenPanel.GetComponent<UWeaponInven>();
		inven.WeaponPanel = weapons.gameObject;
		Named<UILabel>(inven.gameObject, "CurrentPageLabel", "AdvancedPriceLabel", "WeaponPriceLabel");
		Named<UISprite>(inven.gameObject, "AdvancedWeaponItemSprite", "WeaponRecallItemSprite");
		Named<UIButton>(inven.gameObject, "AdvancedWeaponlRecallButton", "WeaponRecallButton");
		GameObject page = ListBox(inven.WeaponInvenListBox, inven.gameObject, typeof(UWeaponInvenPageItem));
		for (int i = 0; i < 12; i++)
		{
			GameObject slot = Child(page, "Weapon" + i);
			slot.AddComponent<UIToggle>();
			slot.AddComponent<UISprite>();
			page.GetComponent<UWeaponInvenPageItem>().WeaponInvenList.Add(slot);
		}
		Named<UISprite>(weapons.WeaponEquipPanel, "EquipItemSprite");
		UWeaponEnchantSelectList picker = lobby.ObjUIWeaponEnchantSelectList.GetComponent<UWeaponEnchantSelectList>();
		picker.WeaponEnchantSelectListRangePanel.AddComponent<UIPanel>();
		picker.WeaponEnchantSelectListGrid.AddComponent<UIGrid>();
		picker.WeaponEnchantSelectListItem.SetActive(false);
		Wire(picker.WeaponEnchantSelectListItem.AddComponent<UWeaponEnchantSelectListItem>(), picker.WeaponEnchantSelectListItem, 1);
		GameObject enchanted = lobby.ObjUIWeaponEnchantResultDlg;
		Named<UILabel>(enchanted, "ResultMessageDescLabel");
		Named<UISprite>(enchanted, "ResultItemSprite");
		UWeaponRecallResultDlg recall = lobby.ObjUIWeaponRecallResultDlg.GetComponent<UWeaponRecallResultDlg>();
		Named<UILabel>(recall.ResultSuccesObject, "ItemNameLabel", "ItemDescLabel");
		Named<UISprite>(recall.ResultSuccesObject, "ResultItemSprite", "ItemBGSprite");
	}

	// ---- symbols: the character list's symbol tab (slot names, inventory pages of twelve), the summon and fusion dialogs --
	static void Symbols(SceneLobby lobby)
	{
		UCharacterList list = lobby.ObjUICharacterList.GetComponent<UCharacterList>();
		Panels(list, "SymbolPanel", typeof(USymbol));
		USymbol symbol = list.SymbolPanel.GetComponent<USymbol>();
		Panels(symbol, "SymbolEquipPanel", typeof(USymbolEquip), "SymbolInvenPanel", typeof(USymbolInven));
		USymbolEquip equip = symbol.SymbolEquipPanel.GetComponent<USymbolEquip>();
		equip.SymbolPanel = symbol.gameObject;
		Named<UILabel>(equip.gameObject, "OneNameLabel", "TwoNameLabel", "ThreeNameLabel");
		USymbolInven inven = symbol.SymbolInvenPanel.GetComponent<USymbolInven>();
		inven.SymbolPanel = symbol.gameObject;
		Named<UILabel>(inven.gameObject, "CurrentPageLabel", "SymbolRatingLabel");
		GameObject page = ListBox(inven.SymbolInvenListBox, inven.gameObject, typeof(USymbolInvenPageItem));
		for (int i = 0; i < 12; i++)
		{
			GameObject slot = Child(page, "Symbol" + i);
			slot.AddComponent<UIToggle>();
			Named<UILabel>(slot, "RuneCountLabel", "RuneName");
			Wire(slot.AddComponent<USymbolInvenItem>(), slot, 1);
			page.GetComponent<USymbolInvenPageItem>().SymbolInvenList.Add(slot);
		}
		Named<UILabel>(lobby.ObjUISymbolSlotOpen, "PriceLabel");
		USymbolRecallResultDlg recall = lobby.ObjUISymbolRecallResultDlg.GetComponent<USymbolRecallResultDlg>();
		Named<UILabel>(recall.ResultSuccesObject, "ItemNameLabel");
		Named<TweenAlpha>(recall.ResultSuccesObject, "ResultItemSprite", "BoxSprite");
		USymbolMolderSelectList molder = lobby.ObjUISymbolMolderSelectList.GetComponent<USymbolMolderSelectList>();
		Named<UILabel>(molder.gameObject, "SymbolMolderSelectListTitleLabel");
		molder.SymbolMolderSelectListItem.SetActive(false);
		Named<UILabel>(molder.SymbolMolderSelectListItem, "ItemNameLabel");
		Wire(molder.SymbolMolderSelectListItem.AddComponent<USymbolMolderSelectListItem>(), molder.SymbolMolderSelectListItem, 1);
		Named<UILabel>(lobby.ObjUISymbolMolderResultDlg.GetComponent<USymbolMolderResultDlg>().ResultSuccesObject, "ItemNameLabel");
	}

	// ---- upgrades: the hero and pet upgrade dialogs (rune buttons, gauge, labels), the level-up result, the upgrade hint ----
	static void Upgrades(SceneLobby lobby)
	{
		foreach (GameObject dialog in new[] { lobby.ObjUICharacterUpgradeDlg, lobby.ObjUIPetUpgradeDlg })
		{
			Named<UILabel>(dialog, "EnhanceProgressLabel", "CurrentLevelLabel", "NextLevelLabel", "LeftCurrentRuneLabel", "RightCurrentRuneLabel");
			Named<UISlider>(dialog, "EnhanceProgressBar");
			Named<UISprite>(dialog, "RuneSprite", "LeftRuneSprite", "RightRuneSprite");
		}
		Named<UIButton>(lobby.ObjUICharacterUpgradeDlg, "LeftRuneUseUpgradeBTN", "RightRuneUseUpgradeBTN");
		// The result reveals its parts on scale tweens; the level label object is the label the popup finds as "LevelLabel".
		UCharacterLevelUpResult result = lobby.ObjUICharacterLevelUpResult.GetComponent<UCharacterLevelUpResult>();
		result.LevelLabelObject.name = "LevelLabel";
		result.LevelLabelObject.AddComponent<UILabel>();
		foreach (GameObject part in new[] { result.LevelSprite, result.LevelLabelObject, result.AttributeChar, result.AttributePet }) part.AddComponent<TweenScale>();
		Named<UILabel>(lobby.ObjUIConditionUpgrade, "OKLabel", "DescLabel", "RuneSummonTitleLabel");
		// The hint is saved hidden: the lobby's Init leaves it as the scene has it, and the hint manager opens it.
		lobby.ObjUIConditionUpgrade.SetActive(false);
	}

	// Panels under a panel: pairs of (field name, script type) on its script, as Root takes them for a root.
	static void Panels(Component owner, params object[] panels)
	{
		for (int i = 0; i < panels.Length; i += 2)
		{
			FieldInfo field = owner.GetType().GetField((string)panels[i]);
			GameObject panel = field.GetValue(owner) as GameObject ?? Child(owner.gameObject, field.Name);
			Wire(panel.AddComponent((Type)panels[i + 1]), panel, 2);
			field.SetValue(owner, panel);
		}
	}

	// ---- the ready screen: the six battle-item slots (store rows 1-6) and the labels it fills --------------------------
	static void ReadyStore(GameObject panel)
	{
		for (int i = 1; i <= 6; i++)
		{
			GameObject slot = Child(panel, "ItemBuyCheckbox_" + i);
			slot.AddComponent<UIToggle>();
			slot.AddComponent<UBuySlotItem>().SlotIndex = i;
			Named<UILabel>(slot, "ItemCountLabel", "ItemNameLabel");
			Named<UISprite>(slot, "ItemSprite");
		}
		Named<UILabel>(panel, "HoldGoldCountLabel", "SelectItemDescLabel", "BuyPriceLabel", "MissionDescLabel", "StageLabel",
			"SyonpDescLabel", "ClearMissionDescLabel");
		Named<UISprite>(panel, "BuyPriceItemSprite");
	}

	// ---- friends: heart gift, invite and help lists (pages of friend rows), the friend profile -------------------------
	static void Friends(SceneLobby lobby)
	{
		UHeartGiftFriendList heart = lobby.ObjUIHeartGiftFriendList.GetComponent<UHeartGiftFriendList>();
		FriendPages(heart.gameObject, heart.HeartGiftFriendListListBox, typeof(UHeartGiftFriendListPageItem), "FriendListObject", typeof(UHeartGiftFriendItem));
		UFriendInviteList invite = lobby.ObjUIFriendInviteList.GetComponent<UFriendInviteList>();
		Named<UILabel>(invite.gameObject, "InviteCountLabel");
		FriendPages(invite.gameObject, invite.FriendInviteListBox, typeof(UFriendInviteListPageItem), "InviteFriendListObject", typeof(UFriendInviteItem));
		UHelpFriendList help = lobby.ObjUIHelpFriendList.GetComponent<UHelpFriendList>();
		FriendPages(help.gameObject, help.HelpFriendListListBox, typeof(UHelpFriendListPageItem), "FriendListObject", typeof(UHelpFriendItem));
		Named<UILabel>(lobby.ObjUIFriendInfo, "NameLabel", "HighScoreLabel", "RetentionCharLabel");
		Named<UITexture>(lobby.ObjUIFriendInfo, "KakaoImage");
	}

	// A paged friend list: its page label and a page template holding ten friend rows (name label, profile image).
	static void FriendPages(GameObject panel, object box, Type page, string rows, Type item)
	{
		Named<UILabel>(panel, "CurrentPageLabel");
		GameObject template = ListBox(box, panel, page);
		IList list = (IList)page.GetField(rows).GetValue(template.transform.GetComponentsInChildren(page, true)[0]);
		for (int i = 0; i < 10; i++)
		{
			GameObject friend = Child(template, "Friend" + i);
			Named<UILabel>(friend, "UserName");
			Named<UITexture>(friend, "KakaoImage");
			Wire(friend.AddComponent(item), friend, 1);
			list.Add(friend);
		}
	}

	// ---- the story map: ten stage buttons (level label) and the owned-character buttons -----------------------------
	static void StoryStages(SceneLobby lobby)
	{
		UStoryActStageList map = lobby.ObjUIStoryActStageList.GetComponent<UStoryActStageList>();
		Named<UILabel>(map.gameObject, "StageMapTitelLabel");
		for (int i = 0; i < 10; i++)
		{
			GameObject stage = Child(map.gameObject, "StageItem" + i);
			Named<UILabel>(stage, "LevelLabel");
			Wire(stage.AddComponent<UStageMapItem>(), stage, 1);
			map.StageItemList.Add(stage);
			GameObject hero = Child(map.gameObject, "OwnedCharacter" + i);
			Wire(hero.AddComponent<UOwnedCharacterButton>(), hero, 1);
			map.OwnedCharacterList.Add(hero);
		}
		// The day-of-week dungeon: its title and five level buttons (level label, star slider, open/closed/focus marks).
		UDayofWeekStage days = lobby.ObjUIDayofWeekStage.GetComponent<UDayofWeekStage>();
		Named<UILabel>(days.gameObject, "DayofWeekStageTitelLabel");
		for (int i = 0; i < 5; i++)
		{
			GameObject level = Child(days.gameObject, "DayofWeekStageItem" + i);
			Named<UILabel>(level, "LevelLabel");
			Named<UISlider>(level, "StartCount");
			foreach (string mark in new[] { "FocusSprite", "OpenLevelSprite", "CloseLevelSprite", "CharSpriteObject" }) Child(level, mark);
			days.StageList.Add(level.AddComponent<UDayofWeekStageItem>());
		}
	}

	// ---- lobby panels: what their Awake finds on them (the fade panel, the slide tween, the artifact slots, lists) ----
	static void LobbyPanels(SceneLobby lobby, SceneLobbyCommon common)
	{
		lobby.ObjUIAttendanceCardEventResult.AddComponent<UIPanel>();
		common.AttendanceObject.AddComponent<UIPanel>();
		foreach (GameObject panel in new[] { lobby.ObjUIDayofWeekStage, lobby.ObjUIRankDungeonItemInfo, lobby.ObjUIRankDungeonList, lobby.ObjUIStoryActStageList })
		{
			panel.AddComponent<TweenPosition>();
		}
		UCharacterState state = lobby.ObjUICharInformation.GetComponent<UCharacterState>();
		for (int i = 0; i < 3; i++)
		{
			UArtifactSlotItem slot = Child(state.gameObject, "ArtifactSlot" + i).AddComponent<UArtifactSlotItem>();
			slot.SlotIndex = i;
			Wire(slot, slot.gameObject, 1);
			state.ArtifactSlotList.Add(slot);
		}
		USymbolMolderSelectList molder = lobby.ObjUISymbolMolderSelectList.GetComponent<USymbolMolderSelectList>();
		molder.SymbolMolderSelectListRangePanel.AddComponent<UIPanel>();
		molder.SymbolMolderSelectListGrid.AddComponent<UIGrid>();
		Named<UISprite>(ListBox(lobby.ObjUIRankDungeonList.GetComponent<URankDungeonList>().RankDungeonListBoxInfo, lobby.ObjUIRankDungeonList, typeof(URankDungeonItem)), "CharSprite");
		UMailList mail = lobby.ObjUIMailList.GetComponent<UMailList>();
		Named<UILabel>(mail.gameObject, "CurrentPageLabel");
		GameObject mailPage = ListBox(mail.MailListListBox, mail.gameObject, typeof(UMailListPageItem));
		for (int i = 0; i < 10; i++)
		{
			GameObject row = Child(mailPage, "Mail" + i);
			Named<UILabel>(row, "MessageLabel", "UserName");
			Named<UITexture>(row, "KakaoImage");
			Wire(row.AddComponent<UMailListItem>(), row, 1);
			mailPage.GetComponent<UMailListPageItem>().MailListObject.Add(row);
		}
		Named<UILabel>(common.CouponEventObject, "CouponInputLabel");
		Named<UILabel>(common.InviteObject, "TitleLabel", "InviteCountDescLabel");
		USetup setup = lobby.ObjUISetup.GetComponent<USetup>();
		foreach (GameObject pair in new[] { setup.BGM_obj, setup.Effect_Sound_obj, setup.Push_obj, setup.Screen_obj, setup.Vibration_Obj })
		{
			Named<UIToggle>(pair, "OnToggle", "OffToggle");
		}
		Named<UILabel>(Child(lobby.ObjUIDailyReward, "Title"), "TitleText");
		Named<UILabel>(lobby.ObjUIDailyReward, "ConfirmLabel");
		GameObject rewardMsg = Child(lobby.ObjUIDailyReward, "Msg");
		Named<UISprite>(rewardMsg, "Item_Sprite", "Item_Grade");
		Named<UILabel>(rewardMsg, "Kind_Label", "Name_Label", "TitleLabel");
	}

	// ---- battle: the stage maps, UIScene's game panels, and the prefabs the battle loads ------------------------------
	// Each map named by Attribute_Stage.Map_Resource (and the gold castle) holds the camera with the hero's start and end
	// marks and MoveCamera (its test
	// weapon the basic flame gun, which InstanceCharacter swaps for the class's basic weapon when the class differs) and
	// "MapObject": MapInfo, a DoorNN per room with its RoomActor and SpawnPosition1, and RoadN, ten units apart.
	static void Battle(string database)
	{
		Assembly game = typeof(SceneLoad).Assembly;
		using (SQLite.SQLiteConnection db = new SQLite.SQLiteConnection(database, SQLite.SQLiteOpenFlags.ReadOnly))
		{
			foreach (DBC_Attribute_Stage stage in db.Table<DBC_Attribute_Stage>())
			{
				int rooms = Math.Max(stage.Door_Count, 1);
				foreach (string map in new[] { stage.Map_Resource, "GameGoldCastleScene" }) PlayerLoop.RegisterScene(map, () => Map(rooms));
			}
			foreach (DBC_Attribute_NPCAbility npc in db.Table<DBC_Attribute_NPCAbility>()) Prefab("Prefabs/Ghost/", npc.prefab_Name, typeof(AttackActor));
			foreach (DBC_Attribute_Boss boss in db.Table<DBC_Attribute_Boss>()) Prefab("Prefabs/Ghost/", boss.prefab_Name, typeof(BossNormalActor));
			foreach (DBC_Attribute_Pet pet in db.Table<DBC_Attribute_Pet>()) Prefab("Prefabs/Pet/", pet.Prefab_Name, typeof(PetActor));
			foreach (DBC_Attribute_Char hero in db.Table<DBC_Attribute_Char>())
			{
				string name = ((Type_Class)hero.Class).ToString();
				Prefab("Prefabs/Player/", hero.Prefab_Name, game.GetType("Player" + name) ?? game.GetType("Player" + name + "ky"));
			}
		}
		Prefab("Prefabs/Player/", "AI_Player", typeof(PlayerAI));
		foreach (object[] item in MainPoolItems) Prefab("Pool/GamePool/", (string)item[0], (Type)item[1]);
		Prefab("UI/MiniMap/", "MiniMapActor", typeof(UMiniMapActor));
		foreach (string pool in new[] { "GameItemPool", "GameSoundPool" }) Prefab("Pool/", pool, typeof(PathologicalGames.SpawnPool));
		Pool("Pool/GameParticlePool", "Target", null, "Friend_Appear", null, "Special_Button_Start", null);
		foreach (string name in Enum.GetNames(typeof(Type_Class)))
		{
			if (name == "VanHelsing") Pool("Pool/CharacterPool/GameVanHelsingPool", "FlameShot", typeof(EffectVanHelsingAttack), "VinHelsing_Special", typeof(EffectVanHelsingSpecialAttack));
			else Prefab("Pool/CharacterPool/", "Game" + name + "Pool", typeof(PathologicalGames.SpawnPool));
		}
	}

	// What the main pool of UIScene holds from the start (the battle spawns them by name): gauges, labels, markers.
	static readonly object[][] MainPoolItems =
	{
		new object[] { "MonsterGauge", typeof(UISlider) }, new object[] { "BossGauge", typeof(UISlider) }, new object[] { "ElementText", typeof(ElementText) },
		new object[] { "InfoLabel", typeof(UILabel) }, new object[] { "FriendName", typeof(UILabel) }, new object[] { "PetSpeech", typeof(UILabel) },
		new object[] { "Dummy", typeof(Transform) }, new object[] { "TouchIndicate", typeof(Transform) }, new object[] { "Mark", typeof(Transform) },
		new object[] { "LeftVisible", typeof(Transform) }, new object[] { "RightVisible", typeof(Transform) },
	};

	static void Map(int rooms)
	{
		GameObject camera = Root("Main Camera", typeof(Camera));
		camera.tag = "MainCamera";
		camera.AddComponent<MoveCamera>().TestWeapon = 4171;
		camera.AddComponent<Thinksquirrel.Utilities.CameraShake>();
		Child(camera, "PlayerStartPosition").transform.localPosition = new Vector3(-2, -3, 5);
		Child(camera, "PlayerEndPostion").transform.localPosition = new Vector3(2, -3, 5);
		GameObject map = Root("MapObject", typeof(MapInfo));
		for (int i = 1; i <= rooms; i++)
		{
			GameObject door = Child(map, string.Format("Door{0:00}", i));
			door.transform.position = new Vector3(i * 10, 0, 0);
			GameObject room = Child(door, "Room");
			room.AddComponent<RoomActor>();
			Child(room, "SpawnPosition1");
			Child(map, "Road" + i).transform.position = new Vector3(i * 10, 0, -5);
		}
	}

	// A prefab: an asset object of that name with the script the code reads from it (none when the name is blank), and
	// an Animator for the actors and icons.
	static void Prefab(string folder, string name, Type script)
	{
		if (string.IsNullOrEmpty(name) || script == null) return;
		PlayerLoop.RegisterResource(folder + name, () =>
		{
			GameObject asset = new GameObject(name);
			if (script != typeof(PathologicalGames.SpawnPool)) asset.AddComponent<Animator>();
			if (script != typeof(Transform)) asset.AddComponent(script);
			if (folder == "Prefabs/Ghost/") Child(asset, "GaugePos");
			if (folder == "Prefabs/Player/" && script != typeof(PlayerAI)) asset.AddComponent<Collider>();
			// A monster's mesh and hit box (its head part, whose hits go to the monster); a boss's mesh, weak point (the boss sets
			// its owner) and the mark its intro's camera flies to; the minimap icon's animation.
			if (script == typeof(AttackActor))
			{
				Child(asset, "Mesh").AddComponent<SkinnedMeshRenderer>();
				ActorPart head = Child(asset, "Head").AddComponent<ActorPart>();
				head.bHead = true;
				head.parentObject = asset;
			}
			if (script == typeof(BossNormalActor))
			{
				Child(asset, "Mesh").AddComponent<SkinnedMeshRenderer>();
				Child(asset, "WeakPoint").AddComponent<BossPartInfo>().bWeakPoint = true;
				Child(asset, "Dummy_Camera").transform.localPosition = new Vector3(0, 1, -4);
			}
			if (script == typeof(UMiniMapActor)) Child(asset, "Icon").AddComponent<UISpriteAnimation>();
			return asset;
		});
	}

	// A pool asset holding its prefabs: pairs of (name, the effect script on it; a particle has none) with a collider.
	static void Pool(string path, params object[] items)
	{
		PlayerLoop.RegisterResource(path, () =>
		{
			GameObject asset = new GameObject(Path.GetFileName(path));
			PathologicalGames.SpawnPool pool = asset.AddComponent<PathologicalGames.SpawnPool>();
			for (int i = 0; i < items.Length; i += 2)
			{
				GameObject item = new GameObject((string)items[i]);
				item.AddComponent<Collider>();
				if (items[i + 1] != null) item.AddComponent((Type)items[i + 1]);
				pool.CreatePrefabPool(new PathologicalGames.PrefabPool(item.transform));
			}
			return asset;
		});
	}

	// UIScene's game panels: the sound manager with its pool, the stage and clear managers (with the wave gauge), the
	// stage-start banner (its tween's On
	// Finished starts the wave as the scene wires it: SceneGame.OnFirendSelect, then the hero is made and the controls
	// shown), the minimap (a layout per room count from three up, each with its doors) and the controls under UIGameRoot.
	static void BattleUI()
	{
		Root("GameSoundManager", typeof(GameSoundManager)).GetComponent<GameSoundManager>().EditorPoolName = "GameSoundPool";
		GameObject spawner = Root("GameSpawnManager", typeof(GameStageManager));
		GameClearManager clear = spawner.AddComponent<GameClearManager>();
		clear.Wave_Gauge = Child(spawner, "Wave_Gauge");
		UISlider waves = clear.Wave_Gauge.AddComponent<UISlider>();
		waves.foregroundWidget = Child(clear.Wave_Gauge, "Foreground").AddComponent<UISprite>();
		waves.backgroundWidget = Child(clear.Wave_Gauge, "Background").AddComponent<UISprite>();
		Wire(clear.Wave_Gauge.AddComponent<UWaveGauge>(), clear.Wave_Gauge, 1);
		SceneGame scene = GameObject.Find("SceneGame").GetComponent<SceneGame>();
		GameObject ui = GameObject.Find("UIGameRoot");
		GameObject controls = Child(ui, "Controls");
		controls.SetActive(false);
		TweenPosition tween = Child(scene.StartPanel, "StartTween").AddComponent<TweenPosition>();
		tween.to = Vector3.up;
		TweenFinished finished = scene.StartPanel.AddComponent<TweenFinished>();
		finished.tween = tween;
		finished.onFinished = () =>
		{
			scene.OnFirendSelect();
			Global.CurrentPlayerAttribute.InstanceCharacter();
			controls.SetActive(true);
		};
		GameObject minimap = Child(ui, "MiniMap");
		UMiniMap map = minimap.AddComponent<UMiniMap>();
		foreach (string name in new[] { "Indicate", "Start", "CrossRoad" }) Child(minimap, name);
		for (int rooms = 3; rooms <= 5; rooms++)
		{
			GameObject layout = Child(minimap, "MiniMap" + rooms);
			for (int i = 1; i <= rooms; i++) Child(layout, "Door" + i).transform.position = new Vector3(i, 1, 0);
			map.MiniMaps.Add(layout);
		}
		foreach (Type hud in new[] { typeof(UFlareButton), typeof(UCallFriend), typeof(UPause), typeof(UJoystick), typeof(UMoveButton),
			typeof(UAutoAttackBtn), typeof(USpecialGauge) })
		{
			GameObject go = Child(controls, hud == typeof(USpecialGauge) ? "SpecialGauge" : hud.Name);
			Wire(go.AddComponent(hud), go, 1);
		}
		Controls(controls, scene);
	}

	// What the controls find on themselves: the auto-attack toggle and its label, the move button's sprite, the special
	// gauge's five slots (each with its bright mark) and its time label; the hero's three portraits on the state panel.
	static void Controls(GameObject controls, SceneGame scene)
	{
		GameObject auto = controls.transform.FindChild("UAutoAttackBtn").gameObject;
		auto.AddComponent<UIToggle>();
		Named<UILabel>(auto, "AutoAttackLabel");
		Child(controls.transform.FindChild("UMoveButton").gameObject, "Sprite").AddComponent<UISprite>().spriteName = "Move_Left";
		USpecialGauge gauge = controls.transform.FindChild("SpecialGauge").GetComponent<USpecialGauge>();
		gauge.TimeStamp.AddComponent<UILabel>();
		for (int i = 1; i <= 5; i++)
		{
			GameObject slot = Child(gauge.Gauges, "Gauge" + i);
			Named<UISprite>(slot, "Bright");
			gauge.Gauge_List.Add(slot);
		}
		UCharacterPoint point = scene.CharacterStatePanel.GetComponent<UCharacterPoint>();
		for (int i = 0; i < 3; i++) point.Portrait_List[i] = Child(point.gameObject, i == 0 ? "Portrait" : "Portrait" + (i + 1));
		foreach (GameObject portrait in point.Portrait_List) portrait.AddComponent<UISprite>();
	}

	// UIScene's end-of-stage screens: the result's clear and fail titles, the battle tutorial, the labels of the
	// in-battle message boxes, and the key draw's three boxes.
	static void EndScreens(SceneGame scene)
	{
		Named<UISprite>(Child(scene.ResultPanel, "Result_Title"), "Clear", "Fail");
		// The battle tutorial's talk panel (its line and picture); wired before it wakes, as a saved scene is.
		GameObject tutorial = new GameObject("GameTutorialManager");
		tutorial.SetActive(false);
		GameTutorialManager talk = tutorial.AddComponent<GameTutorialManager>();
		Wire(talk, tutorial, 2);
		Named<UILabel>(talk.Talk_Imgae_UI, "TalkLabel");
		Named<UISprite>(talk.Talk_Imgae_UI, "Icon");
		tutorial.SetActive(true);
		foreach (GameObject box in new[] { scene.MsgDlgOneBtnPanel, scene.MsgDlgTwoBtnPanel, scene.MsgImgBtnPanel })
			Named<UILabel>(box, "TitleLabel", "MsgLabel", "YesLabel");
		UGamebleMng draw = scene.SummonCardPanel.GetComponent<UGamebleMng>();
		for (int i = 1; i <= 3; i++)
		{
			GameObject box = Child(draw.gameObject, "Box" + i);
			UGamebleBox script = box.AddComponent<UGamebleBox>();
			Wire(script, box, 2);
			draw.GamebleBox_List.Add(script);
		}
	}
}

// NGUI's On Finished list of a tween as a saved scene holds it: called when the tween has reached its end.
public class TweenFinished : MonoBehaviour
{
	public TweenPosition tween;
	public Action onFinished;
	bool atEnd;

	void LateUpdate()
	{
		bool was = atEnd;
		atEnd = tween.transform.localPosition == tween.to;
		if (atEnd && !was) onFinished();
	}
}
