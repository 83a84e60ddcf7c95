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
			Root("OpenigActors", typeof(OpennigManager));
		});
		PlayerLoop.RegisterScene("PromoteScene", () => Root("ScenePromote", typeof(ScenePromote), "WebNoticePanel", typeof(WebNotification)));
		PlayerLoop.RegisterScene("LobbyScene", () =>
		{
			Camera();
			new GameObject("UILobbyRoot");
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
			pools.AddComponent<PathologicalGames.SpawnPool>();
			pools.AddComponent<GamePoolManager>();
		});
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

	// Fills what a saved object holds and the script leaves unset: a reference with a child object (holding the
	// component it names; a script of the game that the scene already has is that one), a serializable class with
	// an instance, a list or an array with an empty one.
	static void Wire(object target, GameObject host, int depth)
	{
		for (Type type = target.GetType(); type != null && type != typeof(MonoBehaviour) && type != typeof(object); type = type.BaseType)
		{
			foreach (FieldInfo field in type.GetFields(Fields))
			{
				if (!field.IsPublic && !field.IsDefined(typeof(SerializeField), false)) continue;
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
}
