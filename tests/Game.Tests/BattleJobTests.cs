using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class BattleJobTests
	{
		static UReadyStore ReadyStore { get { return Global.FindLobbyScene().ObjUIReadyStore.GetComponent<UReadyStore>(); } }

		// Logs in, picks the stage as the stage map does and opens the ready screen (the tutorial counts as played).
		static void OpenReady(int stageId, string account = "1001")
		{
			LoginJobTests.EnterLobby(account);
			DBC_Attribute_Stage stage = DBC_Attribute_Stage.GetById(stageId);
			Global.CurrentPlayerInfo.selectWorldIndex = stage.WorldID;
			Global.CurrentPlayerInfo.selectStageID = stage.ID;
			GameDataSerializeManager.SetBool(Type_Tutorial.Tuto_Vanhelsing.ToString(), true);
			Global.FindLobbyScene().OnReadyOpen();
		}

		// Opens the ready screen, buys the battle item of that checkbox, and starts the stage once the item is owned.
		static void BuyAndStart(int stageId, string account, string checkbox, System.Func<bool> bought)
		{
			OpenReady(stageId, account);
			ReadyStore.OnCheck(Global.FindChildObject(ReadyStore.gameObject, checkbox));
			ReadyStore.OnBuyItem();
			TestGame.RunUntil(bought);
			ReadyStore.OnGameStart();
		}

		// Logs in, selects the stage, starts it from the ready screen and waits until the battle runs: the stage map
		// and UIScene loaded, the start banner's auto-start (5 s) started the wave and the hero stands in the map.
		// A stage costs a heart of the account (five at the start): tests that start many stages use accounts of their own.
		public static void EnterStage(int stageId, string account = "1001")
		{
			OpenReady(stageId, account);
			ReadyStore.OnGameStart();
			TestGame.RunUntil(() => Application.loadedLevelName == "UIScene");
			TestGame.RunUntil(() => Global.GetPlayerActor() != null && GameStageManager.Instance.Get_WaveManager != null, 20);
		}

		[Fact]
		public void J20_StartingFromTheReadyScreenLoadsTheStageWithTheHero()
		{
			EnterStage(5001);

			Assert.NotNull(GameObject.Find("MapObject"));
			Assert.Equal(5001, GameStageManager.Instance.GetStageInfo().ID);
			Assert.Equal(1101, Global.GetPlayerActor().Charactor.ID);
			Assert.Equal(DBC_Attribute_Char.GetById(1101).MaxHP, Global.CurrentPlayerAttribute.MaxCharHP);
			Assert.Equal(Global.CurrentPlayerAttribute.MaxCharHP, Global.CurrentPlayerAttribute.CurrentCharHP);
		}

		// The hero stands in the stage from its load, while the start banner plays before the wave: the controls, which
		// read it every frame, log nothing.
		[Fact]
		public void J21_TheWaveSpawnsTheStageMonstersOnSchedule()
		{
			OpenReady(5001);
			string log = TestGame.Console(() =>
			{
				ReadyStore.OnGameStart();
				TestGame.RunUntil(() => Application.loadedLevelName == "UIScene");
				Assert.True(Global.GetPlayerActor() != null && GameStageManager.Instance.Get_WaveManager == null);
				TestGame.RunUntil(() => GameStageManager.Instance.Get_WaveManager != null, 20);
			});
			Assert.DoesNotContain("at UJoystick", log);
			GameActorManager actors = GameStageManager.Instance.Get_WaveManager.actorMng;
			TestGame.RunUntil(() => actors.GetAllActors().Count == 3);

			Assert.Equal(new[] { "Ghost(Clone)", "Ghost(Clone)", "BigGhost(Clone)" }, actors.GetAllActors().ConvertAll(a => a.name).ToArray());
			Assert.All(actors.GetAllActors(), a => Assert.IsType<AttackActor>(a));
		}

		[Fact]
		public void J23_TheEquippedPetJoinsTheStage()
		{
			EnterStage(5001);
			TestGame.RunUntil(() => GameStageManager.Instance.Get_DropPet != null);

			Assert.Equal(2101, GameStageManager.Instance.Get_DropPet.PetData.ID);
		}

		// J25: a player whose messenger friends play here buys Friend Help on the ready screen; the stage start
		// (SceneGame.OnFirendSelect) opens the friend select, which shows a friend's leader hero (the server's friend data)
		// and arms the call button; the called hero fights, and the stage's end spends the Friend Help.
		[Fact]
		public void J25_CallingAFriendBringsTheFriendsHeroIntoTheFight()
		{
			BuyAndStart(5001, "7207", "ItemBuyCheckbox_1", () => Global.CurrentPlayerInfo.user.ItemCount_CallFriend == 1);
			TestGame.RunUntil(() => Application.loadedLevelName == "UIScene");
			TestGame.RunUntil(() => Global.GetPlayerActor() != null && GameStageManager.Instance.Get_WaveManager != null, 20);
			SceneGame game = Global.FindGameScene();
			UCallFriend call = GameObject.Find("UIGameRoot").GetComponentInChildren<UCallFriend>();

			Assert.True(game.FriendSelectPanel.activeSelf);
			Assert.Equal(1101, call.CharID);
			DBC_Attribute_Char hero = DBC_Attribute_Char.GetById(1101);
			Assert.Equal(call.FriendCharName + " came with " + hero.Name_Eng + ".", game.FriendSelectPanel.transform.FindChild("MsgLabel").GetComponent<UILabel>().text);
			Assert.Equal("LV. " + hero.Level, game.FriendSelectPanel.transform.FindChild("Grade").GetComponent<UILabel>().text);
			game.FriendSelectPanel.GetComponent<UFriendSelect>().OnOkClick();
			GameActorManager actors = GameStageManager.Instance.Get_WaveManager.actorMng;
			TestGame.RunUntil(() => actors.GetAllActors().Exists(a => a.GetCurrentState() == eState.MOVE));
			call.OnClick();

			PlayerAI friend = (PlayerAI)Object.FindObjectOfType(typeof(PlayerAI));
			TestGame.RunUntil(() => friend.Get_State() == eState.ATTACK);
			Assert.Equal(hero.BasicWeapon, friend._AIOwner._weapon.ID);

			Global.CurrentPlayerInfo.user.Crystal = 3;
			GameClearManager.Instance.OnPlayerDead();
			TestGame.RunUntil(() => game.ResultPanel.activeSelf);
			Assert.Equal(0, Global.CurrentPlayerInfo.user.ItemCount_CallFriend);
		}

		// A monster leaves its door (SPAWN), knocks, appears and walks in; the pet picks it as its target.
		[Fact]
		public void Monsters_KnockAppearAndMove_AndThePetTargetsThem()
		{
			EnterStage(5001, "7206");
			GameActorManager actors = GameStageManager.Instance.Get_WaveManager.actorMng;
			TestGame.RunUntil(() => actors.GetAllActors().Count > 0);
			GameActor monster = actors.GetAllActors()[0];
			System.Collections.Generic.List<eState> states = new System.Collections.Generic.List<eState> { monster.GetCurrentState() };
			bool targeted = false;

			TestGame.RunUntil(() =>
			{
				if (states[states.Count - 1] != monster.GetCurrentState()) states.Add(monster.GetCurrentState());
				targeted |= GameStageManager.Instance.Get_DropPet.m_TargetEnemy == monster.gameObject;
				return targeted && states.Contains(eState.MOVE);
			}, 20);

			Assert.Equal(new[] { eState.SPAWN, eState.KNOCK, eState.APPEAR, eState.MOVE }, states.GetRange(0, 4).ToArray());
		}

		[Fact]
		public void WithoutHeartsTheReadyScreenSaysSoAndStaysInTheLobby()
		{
			OpenReady(5001);
			Global.CurrentPlayerInfo.user.Heart = 0;

			ReadyStore.OnGameStart();
			for (int i = 0; i < 20; i++) PlayerLoop.RunFrame();

			Assert.True(UCommonMessageBoxTypeA.Instance.MBMessageBox.activeSelf);
			Assert.Equal("LobbyScene", Application.loadedLevelName);
		}

		[Fact]
		public void UnpaidPlayerWithoutAnAdReturnsToTheLobby()
		{
			OpenReady(5001);
			GoogleMobileAds.Api.Ad.FailNextLoad();

			ReadyStore.OnGameStart();
			TestGame.RunUntil(() => Application.loadedLevelName == "UIScene");
			TestGame.RunUntil(() => Application.loadedLevelName == "LobbyScene");

			Assert.True(Global.GetPlayerActor() == null);
		}

		// ---- the hero's controls and the boss (J22, J24) --------------------------------------------------------------

		static GameObject Control(string name) { return GameObject.Find("UIGameRoot").transform.FindChild("Controls/" + name).gameObject; }

		// Calls a control's NGUI message (OnPress, OnClick, a button's message) as the touch on it does.
		internal static void Touch(Component control, string message, params object[] args)
		{
			control.GetType().GetMethod(message, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public
				| System.Reflection.BindingFlags.NonPublic).Invoke(control, args);
		}

		// Plays on until the condition holds: the hero shoots what is in sight, and when no monster is left in its room
		// but one is in another, the player taps that room's door on the minimap, which walks the hero there.
		internal static void Play(System.Func<bool> until, double seconds = 30)
		{
			TestGame.RunUntil(() =>
			{
				GameWaveManager wave = GameStageManager.Instance.Get_WaveManager;
				int room = GameStageManager.Instance.GetRoomManager.GetCurrentRoomNumber();
				System.Collections.Generic.List<GameActor> left = wave == null || wave.actorMng == null ? new System.Collections.Generic.List<GameActor>()
					: wave.actorMng.GetAllActors().FindAll(a => a.HP > 0);
				if (left.Count > 0 && !left.Exists(a => a.DoorID == room))
				{
					Touch(System.Array.Find(GameObject.Find("UIGameRoot").GetComponentsInChildren<UMinimapDoor>(), d => d.DoorIndex == left[0].DoorID), "OnSelectMinimapDoor");
				}
				return until();
			}, seconds);
		}

		[Fact]
		public void J22_TheHeroShootsTheMonstersInSightDown()
		{
			EnterStage(5001, "7201");
			GameActorManager actors = GameStageManager.Instance.Get_WaveManager.actorMng;
			TestGame.RunUntil(() => actors.GetAllActors().Count == 3);
			GameActor[] monsters = actors.GetAllActors().ToArray();

			TestGame.RunUntil(() => System.Array.Exists(monsters, m => m.HP <= 0), 60);

			GameActor shot = System.Array.Find(monsters, m => m.HP <= 0);
			Assert.Equal(eState.DIE, shot.GetCurrentState());
			TestGame.RunUntil(() => !actors.GetAllActors().Contains(shot));
		}

		[Fact]
		public void J22_HoldingTheMoveButtonWalksTheHeroToTheEdgeMark()
		{
			EnterStage(5001, "7202");
			PlayerActor hero = Global.GetPlayerActor();
			UMoveButton left = Control("UMoveButton").GetComponent<UMoveButton>();
			PlayerLoop.RunFrame();

			Touch(left, "OnPress", true);
			for (int i = 0; i < 40; i++) PlayerLoop.RunFrame();
			Assert.Equal("Move_Left_Neon", left.GetComponentInChildren<UISprite>().spriteName);
			Touch(left, "OnPress", false);

			Assert.Equal(Camera.main.transform.FindChild("PlayerStartPosition").position.x, hero.transform.position.x);
			Assert.Equal("Move_Left", left.GetComponentInChildren<UISprite>().spriteName);
		}

		// Special Up bought on the ready screen starts the stage with all five slots of the gauge lit and its button shown.
		[Fact]
		public void J22_SpecialUpFillsTheGaugeWhichFiresTheHerosSkill()
		{
			BuyAndStart(5001, "7203", "ItemBuyCheckbox_4", () => Global.CurrentPlayerInfo.user.ItemCount_Special == 1);
			TestGame.RunUntil(() => Application.loadedLevelName == "UIScene" && GameStageManager.Instance.Get_WaveManager != null, 20);
			USpecialGauge gauge = Control("SpecialGauge").GetComponent<USpecialGauge>();
			Assert.All(gauge.Gauge_List, slot => Assert.True(slot.transform.GetChild(0).gameObject.activeSelf));
			Assert.True(gauge.Special_Button.gameObject.activeSelf);

			gauge.Click();

			Assert.True(Global.GetPlayerActor().IsMode_Riding());
			Assert.False(gauge.Special_Button.gameObject.activeSelf);
			TestGame.RunUntil(() => !Global.GetPlayerActor().IsMode_Riding());
		}

		[Fact]
		public void J24_TheBossComesAfterTheWaveAndFallsToTheHero()
		{
			EnterStage(5002, "7204");
			GameActorManager actors = GameStageManager.Instance.Get_WaveManager.actorMng;
			Play(() => actors.Boss_Actors.Count == 1);
			BossActor boss = actors.Boss_Actors[0];

			Assert.Equal(0, actors.GetAllActors().Count);
			Assert.Equal("King\nGhost King", GameObject.Find("SceneGame").GetComponent<SceneGame>().BossName.GetComponent<UILabel>().text);
			TestGame.RunUntil(() => boss.Boss_HP <= 0, 30);
			Assert.Equal(eState.DIE, boss.GetCurrentState());

			// The stage ends cleared when the fallen boss has disappeared.
			TestGame.RunUntil(() => GameClearManager.Instance.bShowGameClear);
		}

		[Fact]
		public void TheBossTakesNoDamageWhileItsIntroPlays()
		{
			EnterStage(5002, "7205");
			GameActorManager actors = GameStageManager.Instance.Get_WaveManager.actorMng;
			Play(() => actors.Boss_Actors.Count == 1);
			BossActor boss = actors.Boss_Actors[0];
			Assert.False(GameStageManager.Instance.Joystick.enabled);

			TestGame.RunUntil(() => boss.GetCurrentState() != eState.SPAWN);

			Assert.Equal(boss.Attribute_Boss.MaxHP, boss.Boss_HP);
			Assert.True(GameStageManager.Instance.Joystick.enabled);
		}
	}
}
