// The Unity player's part of the scenes: each scene the scripts load, as its root objects with the scripts that the
// code finds on them (no art, no layout), and the DesignData asset. A script's inspector references are filled as
// a saved scene fills them: each names an object holding what the code reads from it.
using System;
using System.Collections;
using System.IO;
using System.Linq;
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
			SceneLogin scene = login.GetComponent<SceneLogin>();
			Named<UILabel>(scene.InitStateObject, "InitStateLabel");
			UTerms terms = scene.TermsPanel.GetComponent<UTerms>();
			terms.RightView = Child(terms.gameObject, "RightView").AddComponent<UTermsWebView>();
			Wire(terms.RightView, terms.RightView.gameObject, 1);
			terms.LeftView.Url = "terms.html";
			terms.RightView.Url = "privacy.html";
			Named<UILabel>(terms.TermsOKButtonObject, "TermsOKButtonLabel");
			Named<UILabel>(terms.gameObject, "TermsTitleLabel", "ConsentLeftLabel", "ConsentRightLabel");
			ULoginAndroid android = scene.LoginAndroidPanel.GetComponent<ULoginAndroid>();
			LoginButtons(android.GuestLoginButtonObject, android.NetworkStateObject, "LoginGoogle");
			ULoginIOS ios = scene.LoginIOSPanel.GetComponent<ULoginIOS>();
			LoginButtons(ios.GuestLoginButtonObject, ios.NetworkStateObject, "LoginGameCenter");
			Hidden(scene.TermsPanel, scene.TouchPanel, scene.NickPanel, scene.RecommendationNamePanel, scene.LoginPCPanel, scene.LoginAndroidPanel, scene.LoginIOSPanel);
		});
		PlayerLoop.RegisterScene("PromoteScene", () =>
		{
			GameObject promote = Root("ScenePromote", typeof(ScenePromote), "WebNoticePanel", typeof(WebNotification));
			Hidden(promote.GetComponent<ScenePromote>().WebNoticePanel);
		});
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
			LobbyHidden(GameObject.Find("SceneLobby").GetComponent<SceneLobby>(), GameObject.Find("SceneLobbyCommon").GetComponent<SceneLobbyCommon>());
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
			foreach (object[] item in MainPoolItems.Concat(Drops))
				main.CreatePrefabPool(new PathologicalGames.PrefabPool(((GameObject)Resources.Load("Pool/GamePool/" + item[0], typeof(GameObject))).transform));
			pools.AddComponent<GamePoolManager>();
			MessageBox();
			BattleUI();
			EndScreens(GameObject.Find("SceneGame").GetComponent<SceneGame>());
			BoastsAndRelay(GameObject.Find("SceneGame").GetComponent<SceneGame>());
		});
		Battle(Path.Combine(root, "Resources", "DesignData.bytes"));
	}

	// The camera that every screen has, with the network-wait indicator under it.
	static void Camera()
	{
		GameObject camera = Root("Camera", typeof(Camera));
		camera.tag = "MainCamera";
		GameObject wait = Child(camera, "WaitNetworkUI");
		wait.AddComponent<WaitNetworkManager>();
		Named<UISprite>(wait, "SpriteLoop");
		Hidden(wait);
	}

	// Panels saved hidden: the code opens each when it is wanted.
	static void Hidden(params GameObject[] panels)
	{
		foreach (GameObject panel in panels) panel.SetActive(false);
	}

	// A platform's login panel: the guest button and the network notice with their labels, the platform's and Facebook's
	// sign-in buttons with theirs.
	static void LoginButtons(GameObject guest, GameObject network, string platform)
	{
		Named<UILabel>(guest, "GuestLoginLabel");
		Named<UILabel>(network, "NetworkStateLabel");
		foreach (string name in new[] { platform, "LoginFacebook" }) Button(guest.transform.parent.gameObject, name + "Button", name + "Label");
	}

	// A button with its label.
	static void Button(GameObject parent, string name, string label)
	{
		GameObject button = Child(parent, name);
		button.AddComponent<UIButton>();
		Named<UILabel>(button, label);
	}

	// Saved hidden in the lobby: the panels of SceneLobby and the objects they switch on (but the hero panel and the rune
	// hold, which the lobby's Init shows, and the account info, which nothing switches), the notices, the tutorial balloons.
	static void LobbyHidden(SceneLobby lobby, SceneLobbyCommon common)
	{
		foreach (FieldInfo field in typeof(SceneLobby).GetFields())
		{
			if (field.FieldType == typeof(GameObject) && Array.IndexOf(new[] { "ObjUICharInformation", "ObjUIRuneHold", "ObjUIAccountInfo" }, field.Name) < 0)
				Hidden((GameObject)field.GetValue(lobby));
		}
		Hidden(common.TextNoticeObject, common.AttendanceObject, common.InviteObject, common.SurpriseObject, common.CouponEventObject);
		Hidden(GameObject.Find("GameCharacterTutorial").GetComponent<GameCharacterTutorial>().BalloonPanel,
			GameObject.Find("GameWeaponTutorial").GetComponent<GameWeaponTutorial>().BalloonPanel, GameObject.Find("GameStartTutorial").GetComponent<GameStartTutorial>().BalloonPanel);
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

	// References that the saved scenes leave empty: the code reads each as "this mode is on" (a laboratory stage's exit)
	// or fills it itself (the buy result's effect).
	static readonly string[] LeftEmpty = { "laboratoryExit", "ShowEffectObject" };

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
		// The beginner package: its title, price, up to three goods with their icons, the buy button's label.
		Named<UILabel>(lobby.ObjUIBeginerSetStore, "TitleLabel", "PriceLabel", "GoodsLabel1", "GoodsLabel2", "GoodsLabel3", "BuyButtonLabel");
		Named<UISprite>(lobby.ObjUIBeginerSetStore, "GoodsSprite1", "GoodsSprite2", "GoodsSprite3");
	}

	// The rune draw (its price, the keys held, what an open costs) and its result: each rune slides in on its tween, the box
	// fades on its panel's tween.
	static void RuneSummon(SceneLobby lobby)
	{
		Named<UILabel>(lobby.ObjUIRuneSummon, "PriceCountLabel", "KeyCountLabel", "RuneBoxOpenDescLabel");
		URuneSummonResultDlg result = lobby.ObjUIRuneSummonResultDlg.GetComponent<URuneSummonResultDlg>();
		foreach (GameObject rune in new[] { result.BlueRuneSpriteObject, result.GoldRuneSpriteObject, result.GreenRuneSpriteObject,
			result.GreyRuneSpriteObject, result.PurpleRuneSpriteObject, result.RedRuneSpriteObject })
		{
			rune.AddComponent<TweenPosition>();
		}
		TweenAlpha fade = result.EffectPanelObject.AddComponent<TweenAlpha>();
		UIPanel box = result.EffectPanelObject.AddComponent<UIPanel>();
		// The blue rune's slide starts the box's fade, whose end shows the result and the close button (their On Finished).
		TweenPosition blue = result.BlueRuneSpriteObject.GetComponent<TweenPosition>();
		blue.to = Vector3.up;
		fade.to = 0;
		OnFinished(blue, result.TweenBule);
		OnFinished(fade, result.TweenEffectAlpha);
		Named<UILabel>(result.DelayMessageLabelObject, "DelayMessageLabel");
		Named<UILabel>(result.ResultMessageLabelObject, "ResultMessageMessageLabel");
		Named<UILabel>(result.CloseButtonObject, "CloseButtonLabel");
		Named<UILabel>(result.ResultPanelObject, "BlueRuneNameLabel", "GoldRuneNameLabel", "GreenRuneNameLabel", "GreyRuneNameLabel", "PurpleRuneNameLabel",
			"RedRuneNameLabel", "BonusDescLabel");
	}

	// NGUI's On Finished list of a tween, as TweenOnFinished below holds it: the public method of a scene script it calls.
	static void OnFinished(UITweener tween, Action call)
	{
		TweenOnFinished finished = tween.gameObject.AddComponent<TweenOnFinished>();
		finished.tween = tween;
		finished.onFinished = call;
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
		Named<UISprite>(weapons.WeaponEquipPanel, "EquipSlot", "EquipItemSprite");
		weapons.WeaponEquipPanel.GetComponent<UWeaponEquip>().WeaponPanel = weapons.gameObject;
		GameObject detail = weapons.WeaponDetailPanel;
		Named<UILabel>(detail, "NameLabel", "GradeLabel", "NormalAttackLabel", "SkillAttackLabel", "CriticalLabel", "LoadRateLabel", "AddDamageLabel",
			"StuffDescLabel", "OopsScoreProgressBarDescLabel", "NormalAttackDescLabel", "SkillAttackDescLabel", "CriticalDescLabel", "LoadRateDescLabel");
		Named<UISlider>(detail, "GradeProgressBar");
		Button(detail.GetComponent<UWeaponDetail>().EnchantButtonObject, "EnchantButton", "EnchantLabel");
		Button(detail, "EquipButton", "EquipLabel");
		// The character buy dialog, and its result: the name shows when the picture's colour tween has played.
		Named<UILabel>(lobby.ObjUICharBuyDlg, "CharBuyDlgTitleLabel", "CharBuyDescLabel", "BuyDescLabel", "PriceLabel", "LevelLabel", "BuyButtonLabel", "CancelButtonLabel");
		Named<UISprite>(lobby.ObjUICharBuyDlg, "CharSprite", "PriceItemSprite");
		UCharacterBuyResult bought = lobby.ObjUICharacterBuyResult.GetComponent<UCharacterBuyResult>();
		Named<UILabel>(bought.gameObject, "OkLabel");
		Named<UILabel>(bought.CharNameObject, "CharNameLabel");
		Named<UILabel>(bought.AttributeChar, "CharHPLabel", "CharAttackLabel01", "CharAttackLabel02");
		Named<UISprite>(bought.AttributeChar, "OptionSprite02", "OptionSprite03");
		Named<UILabel>(bought.AttributePet, "PetAttack", "PetOption");
		UISprite picture = Child(bought.gameObject, "CharSprite").AddComponent<UISprite>();
		TweenColor reveal = picture.gameObject.AddComponent<TweenColor>();
		reveal.from = new Color(1, 1, 1, 0);
		OnFinished(reveal, bought.OnTweenEnd);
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
		// A closed slot's group shows what opening it costs (and, for the second and third, what opens it).
		Named<UILabel>(equip.OpenSlotOne, "OnePriceLabel");
		Named<UILabel>(equip.OpenSlotTwo, "TwoPriceLabel", "TwoOpenDescLabel");
		Named<UILabel>(equip.OpenSlotThree, "ThreePriceLabel", "ThreeOpenDescLabel");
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
		Named<UILabel>(lobby.ObjUISymbolMolderDlg, "PriceLabel");
		Named<UILabel>(lobby.ObjUISymbolChangeSlotDlg, "SymbolItemNameLabel");
		Named<UILabel>(lobby.ObjUISymbolChangeDlg, "SymbolItemNameLabel");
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

	// ---- the story map: ten stage buttons (level, stars, state marks, friend photos) and the owned-character buttons ---
	static void StoryStages(SceneLobby lobby)
	{
		UStoryActStageList map = lobby.ObjUIStoryActStageList.GetComponent<UStoryActStageList>();
		Named<UILabel>(map.gameObject, "StageMapTitelLabel");
		for (int i = 0; i < 10; i++)
		{
			GameObject stage = Child(map.gameObject, "StageItem" + i);
			Named<UILabel>(stage, "LevelLabel");
			Named<UISlider>(stage, "StartCount");
			Named<UITexture>(stage, "KakaoImage_01", "KakaoImage_02", "KakaoImage_03", "KakaoImage_04");
			foreach (string mark in new[] { "FocusSprite", "OpenLevelSprite", "CloseLevelSprite", "CharSpriteObject", "StageLockSprite" }) Child(stage, mark);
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
		// The button of today's dungeon (its cover shown while it is locked).
		GameObject today = Child(days.gameObject, "DayofWeekItem");
		Wire(today.AddComponent<UDayofWeekItem>(), today, 1);
	}

	// ---- lobby panels: what their Awake finds on them (the fade panel, the slide tween, the artifact slots, lists, labels) --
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
		URankDungeonList rank = lobby.ObjUIRankDungeonList.GetComponent<URankDungeonList>();
		Named<UISprite>(ListBox(rank.RankDungeonListBoxInfo, rank.gameObject, typeof(URankDungeonItem), "NameLabel", "RankLabel", "ScoreLabel"), "CharSprite");
		Named<UILabel>(rank.gameObject, "ThisweekGroupLabel", "RankDungeonTitelLabel", "MyRankDescLabel", "RankDungeonDescLabel");
		Named<UILabel>(rank.RemainTimeObject, "RemainTimeDescLabel", "RemainTimeLabel");
		Named<UILabel>(rank.ReadyObject, "ReadyLabel");
		URankDungeonReward reward = lobby.ObjUIRankDungeonReward.GetComponent<URankDungeonReward>();
		Named<UILabel>(reward.gameObject, "RankDungeonRewardTitleLabel", "OKLabel");
		Named<UILabel>(reward.RewardItemObject, "RankLabel", "ItemNameLabel", "ItemCountLabel");
		Named<UISprite>(reward.RewardItemObject, "ItemSprite");
		Named<UILabel>(reward.RewardOtherObject, "OtherItemLabel");
		Named<UILabel>(lobby.ObjUIEventStore, "EventStoreTitleLabel", "GoodsLabel1", "GoodsLabel2", "GoodsLabel3", "PriceLabel", "BuyButtonLabel", "WarningLabel");
		Named<UISprite>(lobby.ObjUIEventStore, "GoodsSprite1", "GoodsSprite2", "GoodsSprite3");
		Named<UILabel>(lobby.ObjUICharInformation, "CharacterNameLabel", "PetNameLabel");
		Named<UILabel>(common.TextNoticeObject, "TitleLabel", "NoticeLabel", "CloseButtonLabel");
		foreach (GameObject balloon in new[] { GameObject.Find("GameCharacterTutorial").GetComponent<GameCharacterTutorial>().BalloonPanel,
			GameObject.Find("GameWeaponTutorial").GetComponent<GameWeaponTutorial>().BalloonPanel })
		{
			Named<UILabel>(balloon, "BalloonLabel");
		}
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
		// The reward box: a reward's title and message, its confirm button (which closes it) and equip button.
		URewardBtnMng box = lobby.lConfirmEquip.AddComponent<URewardBtnMng>();
		Wire(box, box.gameObject, 1);
		box.Confirm_Btn.AddComponent<URewardLobby>();
		Named<UILabel>(box.Confirm_Btn, "ConfirmLabel");
		Named<UILabel>(box.Equip_Btn, "EquipLabel");
		Named<UILabel>(Child(box.gameObject, "Title"), "TitleText");
		GameObject boxMsg = Child(box.gameObject, "Msg");
		Named<UISprite>(boxMsg, "Item_Sprite", "Item_Grade");
		Named<UILabel>(boxMsg, "Kind_Label", "Name_Label", "TitleLabel", "Weapon_Detail_Label");
	}

	// ---- battle: the stage maps, UIScene's game panels, and the prefabs the battle loads ------------------------------
	// Each map named by Attribute_Stage.Map_Resource (and the gold castle) holds the camera with the hero's start and end
	// marks and MoveCamera (its test
	// weapon the basic flame gun, which InstanceCharacter swaps for the class's basic weapon when the class differs) and
	// "MapObject": MapInfo, a DoorNN per room with its RoomActor and SpawnPosition1 at the door, and RoadN, ten units apart,
	// and Child_Pos with the spots a rescued hostage runs out to.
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
			// The loot: a bubble for the looting rows marked so and for item 21 (DropSystem's stepping-stone bubble), else an
			// item that flies to the hero; and the drop formations Formation_1 to Formation_7 (Drop_Formation_Max 8, exclusive).
			Drops.Clear();
			int[] bubbles = db.Table<DBC_NPC_Looting>().Where(l => l.BubbleItem).Select(l => l.ItemID).Concat(new[] { 21 }).ToArray();
			foreach (DBC_Attribute_IngameItem item in db.Table<DBC_Attribute_IngameItem>())
				Drops.Add(new object[] { item.Prefab, Array.IndexOf(bubbles, item.ID) >= 0 ? typeof(BubbleItem) : typeof(LootItemInfo) });
			for (int i = 1; i < 8; i++) Drops.Add(new object[] { "Formation_" + i, typeof(Transform) });
			foreach (DBC_Attribute_Char hero in db.Table<DBC_Attribute_Char>())
			{
				string name = ((Type_Class)hero.Class).ToString();
				Prefab("Prefabs/Player/", hero.Prefab_Name, game.GetType("Player" + name) ?? game.GetType("Player" + name + "ky"));
			}
		}
		Prefab("Prefabs/Player/", "AI_Player", typeof(PlayerAI));
		foreach (object[] item in MainPoolItems.Concat(Drops)) Prefab("Pool/GamePool/", (string)item[0], (Type)item[1]);
		Prefab("UI/MiniMap/", "MiniMapActor", typeof(UMiniMapActor));
		foreach (string pool in new[] { "GameItemPool", "GameSoundPool" }) Prefab("Pool/", pool, typeof(PathologicalGames.SpawnPool));
		Pool("Pool/GameParticlePool", "Target", null, "Friend_Appear", null, "Special_Button_Start", null, "ExclamationMark", null, "AllGhost_Headshot", null,
			"AllGhost_RiskShot", null);
		foreach (string name in Enum.GetNames(typeof(Type_Class)))
		{
			if (name == "VanHelsing") Pool("Pool/CharacterPool/GameVanHelsingPool", "FlameShot", typeof(EffectVanHelsingAttack), "VinHelsing_Special", typeof(EffectVanHelsingSpecialAttack));
			else Prefab("Pool/CharacterPool/", "Game" + name + "Pool", typeof(PathologicalGames.SpawnPool));
		}
	}

	// What the main pool of UIScene holds from the start (the battle spawns them by name): gauges, labels, markers, the
	// hostage, and the drops of the design data.
	static readonly object[][] MainPoolItems =
	{
		new object[] { "RescueActor", typeof(RescueActor) },
		new object[] { "MonsterGauge", typeof(UISlider) }, new object[] { "BossGauge", typeof(UISlider) }, new object[] { "ElementText", typeof(ElementText) },
		new object[] { "InfoLabel", typeof(UILabel) }, new object[] { "FriendName", typeof(UILabel) }, new object[] { "PetSpeech", typeof(UILabel) },
		new object[] { "Dummy", typeof(Transform) }, new object[] { "TouchIndicate", typeof(Transform) }, new object[] { "Mark", typeof(Transform) },
		new object[] { "LeftVisible", typeof(Transform) }, new object[] { "RightVisible", typeof(Transform) },
	};
	static readonly System.Collections.Generic.List<object[]> Drops = new System.Collections.Generic.List<object[]>();

	static void Map(int rooms)
	{
		GameObject camera = Root("Main Camera", typeof(Camera));
		camera.tag = "MainCamera";
		camera.AddComponent<MoveCamera>().TestWeapon = 4171;
		camera.AddComponent<Thinksquirrel.Utilities.CameraShake>();
		Child(camera, "PlayerStartPosition").transform.localPosition = new Vector3(-2, -3, 5);
		Child(camera, "PlayerEndPostion").transform.localPosition = new Vector3(2, -3, 5);
		GameObject map = Root("MapObject", typeof(MapInfo));
		GameObject exits = Child(map, "Child_Pos");
		for (int i = 1; i <= rooms; i++)
		{
			Child(exits, "Exit" + i).transform.position = new Vector3(i * 10, 0, -8);
			GameObject door = Child(map, string.Format("Door{0:00}", i));
			door.transform.position = new Vector3(i * 10, 0, 0);
			GameObject room = Child(door, "Room");
			room.transform.localPosition = Vector3.zero;
			room.AddComponent<RoomActor>();
			Child(room, "SpawnPosition1").transform.localPosition = Vector3.zero;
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
			if (folder == "Prefabs/Ghost/" || script == typeof(RescueActor)) Child(asset, "GaugePos");
			if (folder == "Prefabs/Player/" && script != typeof(PlayerAI)) asset.AddComponent<Collider>();
			// A monster's (and the hostage's) mesh and hit box (its head part, whose hits go to it); a boss's mesh, weak point
			// (the boss sets its owner) and the mark its intro's camera flies to; the minimap icon's animation.
			if (script == typeof(AttackActor) || script == typeof(RescueActor))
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
			// A loot item's pick-up trigger; a drop formation's slots Pos_1 to Pos_8, half a unit apart.
			if (script == typeof(LootItemInfo) || script == typeof(BubbleItem)) asset.AddComponent<Collider>();
			if (name.StartsWith("Formation_"))
				for (int i = 1; i <= 8; i++) Child(asset, "Pos_" + i).transform.localPosition = new Vector3(i * 0.5f, 0, 0);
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
	// stage-start banner (the tween that the start button plays; its On Finished starts the stage:
	// SceneGame.OnFirendSelect), the minimap (a layout per room count from three up, each with its doors, which move the
	// hero to their room) and the controls under UIGameRoot, awake from the scene's start.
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
		TweenPosition tween = Child(scene.StartPanel, "StartTween").AddComponent<TweenPosition>();
		tween.to = Vector3.up;
		tween.enabled = false;
		OnFinished(tween, scene.OnFirendSelect);
		GameObject minimap = Child(ui, "MiniMap");
		UMiniMap map = minimap.AddComponent<UMiniMap>();
		foreach (string name in new[] { "Indicate", "Start", "CrossRoad" }) Child(minimap, name);
		for (int rooms = 3; rooms <= 5; rooms++)
		{
			GameObject layout = Child(minimap, "MiniMap" + rooms);
			for (int i = 1; i <= rooms; i++)
			{
				GameObject door = Child(layout, "Door" + i);
				door.transform.position = new Vector3(i, 1, 0);
				door.AddComponent<UMinimapDoor>().DoorIndex = i;
			}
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

	// What the controls find on themselves: the auto-attack toggle and its label (saved hidden: its ApplyToUI hides it, and
	// the relay's SceneGame.ResetAutoAttack reaches it hidden), the move button's sprite, the special gauge's five slots
	// (each with its bright mark) and its time label; the hero's three portraits on the state panel.
	static void Controls(GameObject controls, SceneGame scene)
	{
		GameObject auto = controls.transform.FindChild("UAutoAttackBtn").gameObject;
		auto.AddComponent<UIToggle>();
		Named<UILabel>(auto, "AutoAttackLabel");
		Hidden(auto);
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

	// UIScene's end-of-stage screens: the end banners (each fades in on its tween), the countdown, the result (its clear and fail titles,
	// the labels it fills, three stars; its pop-in tween's On Finished fills them: SceneGame.OnMissionStarDirect), the
	// battle tutorial, the labels of the in-battle message boxes, and the key draw's key count and three boxes (each with
	// its own item: icon, name, label, grade).
	static void EndScreens(SceneGame scene)
	{
		UGameOver end = scene.EndPanel.GetComponent<UGameOver>();
		foreach (GameObject banner in new[] { end.StageClear_Obj, end.MissionFail_Obj, end.GameOver_Obj })
		{
			banner.AddComponent<UISprite>();
			Named<UILabel>(banner, "Label");
			banner.AddComponent<TweenAlpha>().from = 0;
		}
		scene.CountUI.AddComponent<UILabel>();
		Named<UISprite>(Child(scene.ResultPanel, "Result_Title"), "Clear", "Fail");
		Named<UILabel>(scene.ResultPanel, "Level", "Score_Result", "Base_Score", "Stage_Bonus_Score", "Gold_Result");
		GameObject stars = Child(scene.ResultPanel, "Star");
		for (int i = 1; i <= 3; i++) Child(stars, "EnableStar" + i).AddComponent<TweenScale>();
		TweenScale pop = scene.ResultPanel.GetComponent<TweenScale>();
		pop.from = Vector3.zero;
		OnFinished(pop, scene.OnMissionStarDirect);
		// The battle tutorial's talk panel (its line and picture) and the training's panel (MoveTutorial: its explain
		// boxes with their line and button, the tap mark, the move arrows); wired before it wakes, as a saved scene is.
		GameObject tutorial = new GameObject("GameTutorialManager");
		tutorial.SetActive(false);
		GameTutorialManager talk = tutorial.AddComponent<GameTutorialManager>();
		talk.MoveTutorial_UI = Child(tutorial, "MoveTutorial_UI");
		MoveTutorial training = talk.MoveTutorial_UI.AddComponent<MoveTutorial>();
		Wire(training, talk.MoveTutorial_UI, 1);
		Wire(talk, tutorial, 2);
		Named<UILabel>(talk.Talk_Imgae_UI, "TalkLabel");
		Named<UISprite>(talk.Talk_Imgae_UI, "Icon");
		foreach (GameObject box in new[] { training.Explain, training.Explain_Center_UI_Btn, training.HandlingUI, training.Hight_Center_UI })
			Named<UILabel>(box, "Ment");
		Named<UIButton>(training.Explain_Center_UI_Btn, "Button");
		Named<UIButton>(training.Hight_Center_UI, "Button");
		Named<UISprite>(training.UI_Explain, "Touch");
		foreach (string arrow in new[] { "Left", "Right" }) Child(training.Move_Indicate, arrow);
		tutorial.SetActive(true);
		foreach (GameObject box in new[] { scene.MsgDlgOneBtnPanel, scene.MsgDlgTwoBtnPanel, scene.MsgImgBtnPanel })
			Named<UILabel>(box, "TitleLabel", "MsgLabel", "YesLabel");
		UGamebleMng draw = scene.SummonCardPanel.GetComponent<UGamebleMng>();
		Named<UILabel>(draw.Key_Count_Obj, "KeyCountLabel");
		for (int i = 1; i <= 3; i++)
		{
			GameObject box = Child(draw.gameObject, "Box" + i);
			UGamebleBox script = box.AddComponent<UGamebleBox>();
			script.GamebleItem = Child(box, "GamebleItem").AddComponent<UGamebleItem>();
			Wire(script.GamebleItem, script.GamebleItem.gameObject, 1);
			foreach (GameObject icon in new[] { script.GamebleItem.ItemSpriteObj, script.GamebleItem.ItemGradeObj }) icon.AddComponent<UISprite>();
			foreach (GameObject label in new[] { script.GamebleItem.ItemNameObj, script.GamebleItem.ItemLabelObj }) label.AddComponent<UILabel>();
			Wire(script, box, 2);
			draw.GamebleBox_List.Add(script);
		}
	}

	// The boast panel's title and line and its two score cards, the player's ("Mine") and the friend's (name, line,
	// picture); the result's ranking rows Rank1 to Rank3 (name, place, score, picture); the friend select's title, line,
	// the friend's hero (icon, level) and picture, its confirm and reselect buttons with their labels; the raid's result
	// (score, gold and rune labels with their titles, line, confirm label, the high-score badge) and ranking (its labels,
	// six order rows and the player's row, each with name, score, place, medal and picture and sliding on its tween, whose
	// end for the player's row shows the new place and the rank change: its line and up, down and keep marks); the relay's
	// hero list: its labels, grid and row template (an inactive object that the list copies: the hero's picture, the
	// current mark and the select button with their labels).
	static void BoastsAndRelay(SceneGame scene)
	{
		Named<UILabel>(scene.BoastDlgPanel, "Title", "MsgLabel");
		foreach (string side in new[] { "Mine", "Friend" })
		{
			GameObject card = Child(scene.BoastDlgPanel, side);
			Named<UILabel>(card, "NameLabel", "Contents");
			Named<UITexture>(card, "KakaoImage");
			card.AddComponent<UBoastKakaoSet>();
		}
		GameObject rank = Child(scene.ResultPanel, "Rank");
		for (int i = 1; i <= 3; i++)
		{
			GameObject row = Child(rank, "Rank" + i);
			Named<UILabel>(row, "Name", "Order", "Score");
			Named<UITexture>(row, "KakaoImage");
			row.AddComponent<UResulKakaoSet>();
		}
		GameObject select = scene.FriendSelectPanel;
		Named<UILabel>(select, "TitleLabel", "MsgLabel", "Grade");
		Named<UISprite>(select, "Character");
		Named<UITexture>(select, "Picture");
		Named<UILabel>(Child(select, "ConfirmBtn"), "ConfirmBtnLabel");
		Named<UILabel>(Child(select, "GotchaBtn"), "GotchaBtnLabel");
		Named<UILabel>(scene.SpecialResultPanel, "Score_Result_Title", "Score_Result", "Gold_Result_Title", "Gold_Result", "Rune_Blue_Count",
			"Rune_Gold_Count", "Rune_Green_Count", "Rune_Grey_Count", "Rune_Purple_Count", "Rune_Red_Count", "Ment", "ConfirmLabel");
		Named<TweenScale>(scene.SpecialResultPanel, "HighScore");
		USpecialOrders orders = scene.SpecialOrderPanel.GetComponent<USpecialOrders>();
		Named<UILabel>(orders.gameObject, "TitleLabel", "RankInfoLabel", "RankTopLabel", "MentLabel", "ConfirmLabel");
		for (int i = 1; i <= 6; i++) orders.Orders_Items.Add(Child(orders.gameObject, "Order" + i).AddComponent<USpecialOrderItem>());
		MonoBehaviour[] rows = orders.Orders_Items.Cast<MonoBehaviour>().Concat(new MonoBehaviour[] { orders.MyOrder }).ToArray();
		for (int i = 0; i < rows.Length; i++)
		{
			rows[i].transform.localPosition = new Vector3(0, -70 * i, 0);
			Named<UILabel>(rows[i].gameObject, "NickName", "Score", "Order");
			Named<UISprite>(rows[i].gameObject, "Medal", "Picture");
			TweenPosition slide = rows[i].gameObject.AddComponent<TweenPosition>();
			slide.from = rows[i].transform.localPosition;
			slide.enabled = false;
		}
		OnFinished(orders.MyOrder.GetComponent<TweenPosition>(), orders.MyOrder.EndPositionTween);
		OnFinished(orders.MyOrder.GetComponent<TweenPosition>(), orders.EndPositionTween);
		Named<UILabel>(orders.ResultOrder, "ResultLabel");
		Named<UISprite>(orders.ResultOrder, "UP", "Down", "Keep");
		UCharacterSelect relay = scene.Special_RelayPanel.GetComponent<UCharacterSelect>();
		Named<UILabel>(relay.gameObject, "CharacterSelectTitleLabel", "CharacterSelectDescLabel", "RelayBtnLabel");
		relay.CharacterSelectRangePanel.AddComponent<UIPanel>();
		relay.CharacterSelectGrid.AddComponent<UIGrid>();
		GameObject template = relay.CharacterSelectItem;
		template.SetActive(false);
		Named<UISprite>(template, "CharSprite");
		UCharacterSelectItem item = template.AddComponent<UCharacterSelectItem>();
		Wire(item, template, 1);
		Named<UILabel>(item.CurrentCharacterObject, "CurrentButtonLabel");
		Named<UILabel>(item.SelectButtonObject, "SelectButtonLabel");
		item.SelectButtonObject.AddComponent<UIButton>();
		item.SelectButtonObject.AddComponent<Collider>();
	}
}

// NGUI's On Finished list of a tween as a saved scene holds it: the call when the tween has played to its end (its value
// at the end after standing elsewhere, or when it is shown at the end, played while its panel opened).
public class TweenOnFinished : MonoBehaviour
{
	public UITweener tween;
	public Action onFinished;
	bool was;

	void OnEnable()
	{
		was = false;
	}

	void LateUpdate()
	{
		bool now = tween is TweenPosition ? tween.transform.localPosition == ((TweenPosition)tween).to
			: tween is TweenScale ? tween.transform.localScale == ((TweenScale)tween).to
			: tween.GetComponent<UIRect>().alpha == (tween is TweenColor ? ((TweenColor)tween).to.a : ((TweenAlpha)tween).to);
		if (now && !was) onFinished();
		was = now;
	}
}
