/*
 * Runs the lobby scene: Awake loads the design tables, resets the player info, arms the heart
 * countdown and sends the first server requests, then Init caches each panel's component and sets
 * which panels start visible. Switching between the main lobby panels (rune hold, day-of-week
 * stages, story acts, rank dungeon and its item info) goes through two short-lived lists: windows
 * to slide in with a forward tween and windows to slide out with a reverse tween.
 * IsStoryOpendayofWeek blocks any new switch while one of those panels is still tweening. Server
 * replies arrive through the Server* and OnServerResult* methods, which refresh only the panels
 * that show the changed data. Update polls the heart deadline each frame and asks the server for a
 * new tick when it runs out.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Protocol;

/// <summary>
/// Every panel is a GameObject set in the inspector; InitClass resolves each one's component once,
/// so a panel left unassigned leaves its component field and property null.
/// </summary>
public class SceneLobby : BaseScene
{
	/// <summary>
	/// Panel roots in the scene. Init and the Open* methods switch them on and off, and InitClass
	/// reads their components. ObjUICharInformation is special: it slides in with rune hold,
	/// day-of-week and rank panels, slides out when the story act list opens, and while it reports
	/// itself open no switch may start.
	/// </summary>
	public GameObject ObjUICharInformation;
	public GameObject ObjUIAccountInfo;
	public GameObject ObjUIRuneHold;
	public GameObject ObjUIStoryActStageList;
	public GameObject ObjUIFriendInfo;
	public GameObject ObjUIStoreList;
	public GameObject ObjUICharacterList;
	public GameObject ObjUIMailList;
	public GameObject ObjUISetup;
	public GameObject ObjUIRuneSummon;
	public GameObject ObjUICharacterUpgradeDlg;
	public GameObject ObjUIPetUpgradeDlg;
	public GameObject ObjUIFriendInviteList;
	public GameObject ObjUIReadyStore;
	public GameObject ObjUIDayofWeekStage;
	public GameObject ObjUIRankDungeonList;
	public GameObject ObjUIRankDungeonItemInfo;
	public GameObject ObjUIRankDungeonReward;
	public GameObject ObjUISymbolChangeSlotDlg;
	public GameObject ObjUISymbolSlotOpen;
	public GameObject ObjUISymbolChangeDlg;
	public GameObject ObjUISymbolMolderDlg;
	public GameObject ObjUISymbolMolderResultDlg;
	public GameObject ObjUISymbolRecallResultDlg;
	public GameObject ObjUIWeaponInfoDlg;
	public GameObject ObjUIWeaponEnchantDlg;
	public GameObject ObjUIWeaponEnchantResultDlg;
    public GameObject ObjUIWeaponEnchantSelectList;
    public GameObject ObjUIWeaponRecallResultDlg;
	public GameObject ObjUIAttendanceCardEventResult;
	public GameObject ObjUIRuneSummonResultDlg;
	public GameObject ObjUISymbolMolderSelectList;
	public GameObject ObjUIEventStore;
	public GameObject ObjUICharacterBuyResult;
	public GameObject ObjUICharacterLevelUpResult;
	public GameObject ObjUIExtraPopup;
	public GameObject ObjUIHelpFriendList;
	public GameObject ObjUICharBuyDlg;
	public GameObject ObjUIConditionUpgrade;
	public GameObject ObjUIWeaponRecallTypeSelect;
	public GameObject ObjUIRubyGiftFriendList;
	public GameObject ObjUICharChangePopup;
	public GameObject ObjUIHeartGiftFriendList;
	public GameObject ObjUIDailyReward;
	public GameObject ObjUIThanksgivingDay;
    public GameObject ObjUIBeginerSetStore;

    /// <summary>
    /// Set at the end of InitClass from Global.FindLobbyCommonScene. It supplies the top bar used
    /// by ServerHeartTick and HeartTimer, and OpenRankDungeonReward calls RefreshAll on it.
    /// </summary>
    private SceneLobbyCommon mSceneLobbyCommon;

	/// <summary>
	/// Component caches filled by InitClass; each stays null when its panel object is unassigned or
	/// lacks that component. Many callers check for null, but IsStoryOpendayofWeek, the result
	/// handlers and ServerSentList call theirs directly, so those panels must be assigned for these
	/// calls to work.
	/// </summary>
	private UCharacterState		mUICharInformation;
	private URuneHold			mUIRuneHold;
	private UFriendInfo			mUIFriendInfo;
	private UStoreList			mUIStoreList;
	private UCharacterList		mUICharacterList;
    private UMailList			mUIMailList;
	private USetup				mUISetup;
	private URuneSummon			mUIRuneSummon;
	private UCharacterUpgradeDlg mUICharacterUpgradeDlg;
	private UPetUpgradeDlg		mUIPetUpgradeDlg;
	private UFriendInviteList	mUIFriendInviteList;
	private UReadyStore			mUIReadyStore;
	private UDayofWeekStage		mUIDayofWeekStage;
	private UStoryActStageList  mUIStoryActStageList;
	private USymbolChangeSlotDlg mUISymbolChangeSlotDlg;
	private USymbolSlotOpen		mUISymbolSlotOpen;
	private USymbolChangeDlg	mUISymbolChangeDlg;
	private USymbolMolderDlg	mUISymbolMolderDlg;
	private USymbolMolderResultDlg mUISymbolMolderResultDlg;
	private USymbolRecallResultDlg mUISymbolRecallResultDlg;
	private UWeaponInfoDlg		mUIWeaponInfoDlg;
	private UWeaponEnchantDlg	mUIWeaponEnchantDlg;
	private UWeaponEnchantResultDlg mUIWeaponEnchantResultDlg;
	private UWeaponRecallResultDlg mUIWeaponRecallResultDlg;
	private UNoticeAttendanceCardEventResult mUIAttendanceCardEventResult;
	private URuneSummonResultDlg mUIRuneSummonResultDlg;
	private USymbolMolderSelectList mUISymbolMolderSelectList;
	private UEventStore			mUIEventStore;
	private UCharacterBuyResult	mUICharacterBuyResult;
	private UCharacterLevelUpResult mUICharacterLevelUpResult;
	private UHelpFriendList		mUIHelpFriendList;
	private UCharBuyDlg			mUICharBuyDlg;
	private UConditionUpgrade	mUIConditionUpgrade;
	private UWeaponRecallTypeSelect mUIWeaponRecallTypeSelect;
	private URubyGiftFriendList	mUIRubyGiftFriendList;
	private URankDungeonList	mUIRankDungeonList;
	private URankDungeonItemInfo mUIRankDungeonItemInfo;
	private URankDungeonReward	mUIRankDungeonReward;
	private UCharChangePopup	mUICharChangePopup;
	private UHeartGiftFriendList mUIHeartGiftFriendList;
	private UThanksgivingDay	mUIThanksgivingDay;
	private UWeaponEnchantSelectList mUIWeaponEnchantSelectList;
    private UBeginerSetStore    mUIBeginerSetStore;

    /// <summary>
    /// Windows queued to open by OpenWndList: each is activated if inactive and its TweenPosition
    /// played forward. Every Open* method fills this list just before draining it, and the guard
    /// returns before anything is added, so it is empty when each switch starts.
    /// </summary>
    private List<GameObject>	mWndLockGameObject = new List<GameObject>();
	/// <summary>
	/// Windows queued to close by CloseWndList. They only get a reverse tween and are never
	/// deactivated here, so they stay active after sliding out.
	/// </summary>
	private List<GameObject>	mWndUnLockGameObject = new List<GameObject>();

    /// <summary>
    /// The looping lobby music object from the sound manager; null means nothing is playing, which
    /// is what StartBGM checks to avoid starting a second loop.
    /// </summary>
    private GameObject			mBGM;

	/// <summary>
	/// Deadline for the next heart tick. ServerHeartTick sets it and UpdateHeartNextTime polls it
	/// every frame.
	/// </summary>
	private EndTimeUtil			mNextHeartSecTime = new EndTimeUtil();

	/// <summary>
	/// Read-only to outside callers; only this class or a subclass may replace a component, which
	/// InitClass does through the backing fields.
	/// </summary>
	public SceneLobbyCommon LobbyCommon { get { return mSceneLobbyCommon; } protected set { mSceneLobbyCommon = value; } }
	public UCharacterState UICharInformation { get { return mUICharInformation; } protected set { mUICharInformation = value; } }
	public URuneHold UIRuneHold { get { return mUIRuneHold; } protected set { mUIRuneHold = value; } }
	public UFriendInfo UIFriendInfo { get { return mUIFriendInfo; } protected set { mUIFriendInfo = value; } }
	public UStoreList UIStoreList { get { return mUIStoreList; } protected set { mUIStoreList = value; } }
	public UCharacterList UICharacterList { get { return mUICharacterList; } protected set { mUICharacterList = value; } }
	public UMailList UIMailList { get { return mUIMailList; } protected set { mUIMailList = value; } }
	public USetup UISetup { get { return mUISetup; } protected set { mUISetup = value; } }
	public URuneSummon UIRuneSummon { get { return mUIRuneSummon; } protected set { mUIRuneSummon = value; } }
	public UCharacterUpgradeDlg UICharacterUpgradeDlg { get { return mUICharacterUpgradeDlg; } protected set { mUICharacterUpgradeDlg = value; } }
	public UPetUpgradeDlg UIPetUpgradeDlg { get { return mUIPetUpgradeDlg; } protected set { mUIPetUpgradeDlg = value; } }
	public UFriendInviteList UIFriendInviteList { get { return mUIFriendInviteList; } protected set { mUIFriendInviteList = value; } }
	public UHeartGiftFriendList UIHeartGiftFriendList { get { return mUIHeartGiftFriendList; } protected set { mUIHeartGiftFriendList = value; } }
	public UReadyStore UIReadyStore { get { return mUIReadyStore; } protected set { mUIReadyStore = value; } }
	public UDayofWeekStage UIDayofWeekStage { get { return mUIDayofWeekStage; } protected set { mUIDayofWeekStage = value; } }
	public USymbolChangeSlotDlg UISymbolChangeSlotDlg { get { return mUISymbolChangeSlotDlg; } protected set { mUISymbolChangeSlotDlg = value; } }
	public USymbolSlotOpen UISymbolSlotOpen { get { return mUISymbolSlotOpen; } protected set { mUISymbolSlotOpen = value; } }
	public USymbolChangeDlg UISymbolChangeDlg { get { return mUISymbolChangeDlg; } protected set { mUISymbolChangeDlg = value; } }
	public USymbolMolderDlg UISymbolMolderDlg { get { return mUISymbolMolderDlg; } protected set { mUISymbolMolderDlg = value; } }
	public USymbolMolderResultDlg UISymbolMolderResultDlg { get { return mUISymbolMolderResultDlg; } protected set { mUISymbolMolderResultDlg = value; } }
	public USymbolRecallResultDlg UISymbolRecallResultDlg { get { return mUISymbolRecallResultDlg; } protected set { mUISymbolRecallResultDlg = value; } }
	public UWeaponInfoDlg UIWeaponInfoDlg { get { return mUIWeaponInfoDlg; } protected set { mUIWeaponInfoDlg = value; } }
	public UWeaponEnchantDlg UIWeaponEnchantDlg { get { return mUIWeaponEnchantDlg; } protected set { mUIWeaponEnchantDlg = value; } }
	public UWeaponEnchantResultDlg UIWeaponEnchantResultDlg { get { return mUIWeaponEnchantResultDlg; } protected set { mUIWeaponEnchantResultDlg = value; } }
	public UWeaponRecallResultDlg UIWeaponRecallResultDlg { get { return mUIWeaponRecallResultDlg; } protected set { mUIWeaponRecallResultDlg = value; } }
	public UNoticeAttendanceCardEventResult UIAttendanceCardEventResult { get { return mUIAttendanceCardEventResult; } protected set { mUIAttendanceCardEventResult = value; } }
	public URuneSummonResultDlg UIRuneSummonResultDlg { get { return mUIRuneSummonResultDlg; } protected set { mUIRuneSummonResultDlg = value; } }
	public USymbolMolderSelectList UISymbolMolderSelectList { get { return mUISymbolMolderSelectList; } protected set { mUISymbolMolderSelectList = value; } }
	public UEventStore UIEventStore { get { return mUIEventStore; } protected set { mUIEventStore = value; } }
	public UCharacterBuyResult UICharacterBuyResult { get { return mUICharacterBuyResult; } protected set { mUICharacterBuyResult = value; } }
	public UCharacterLevelUpResult UICharacterLevelUpResult { get { return mUICharacterLevelUpResult; } protected set { mUICharacterLevelUpResult = value; } }
	public UHelpFriendList UIHelpFriendList { get { return mUIHelpFriendList; } protected set { mUIHelpFriendList = value; } }
	public UCharBuyDlg UICharBuyDlg { get { return mUICharBuyDlg; } protected set { mUICharBuyDlg = value; } }
	public UConditionUpgrade UIConditionUpgrade { get { return mUIConditionUpgrade; } protected set { mUIConditionUpgrade = value; } }
	public UWeaponRecallTypeSelect UIWeaponRecallTypeSelect { get { return mUIWeaponRecallTypeSelect; } protected set { mUIWeaponRecallTypeSelect = value; } }
	public URubyGiftFriendList UIRubyGiftFriendList { get { return mUIRubyGiftFriendList; } protected set { mUIRubyGiftFriendList = value; } }
	public URankDungeonList UIRankDungeonList { get { return mUIRankDungeonList; } protected set { mUIRankDungeonList = value; } }
	public URankDungeonItemInfo UIRankDungeonItemInfo { get { return mUIRankDungeonItemInfo; } protected set { mUIRankDungeonItemInfo = value; } }
	public URankDungeonReward UIRankDungeonReward { get { return mUIRankDungeonReward; } protected set { mUIRankDungeonReward = value; } }
	public UCharChangePopup UICharChangePopup { get { return mUICharChangePopup; } protected set { mUICharChangePopup = value; } }
	public UThanksgivingDay UIThanksgivingDay { get { return mUIThanksgivingDay; } protected set { mUIThanksgivingDay = value; } }
	public UStoryActStageList UIStoryActStageList { get { return mUIStoryActStageList; } protected set { mUIStoryActStageList = value; } }
	public UWeaponEnchantSelectList UIWeaponEnchantSelectList { get { return mUIWeaponEnchantSelectList; } protected set { mUIWeaponEnchantSelectList = value; } }
	public UBeginerSetStore UIBeginerSetStore { get { return mUIBeginerSetStore; } protected set { mUIBeginerSetStore = value; } }
	/// <summary>
	/// Public setter so other code can hand over or clear the music object; StartBGM starts nothing
	/// while it is non-null.
	/// </summary>
	public GameObject BGM { get { return mBGM; } set { mBGM = value; } }

	// Scene objects the lobby panels switch on and off: the tutorial's touch blocker and talk box,
	// the world UI camera and the reward equip confirm.
	public GameObject Tutorial_blind;
	public GameObject mTutorialTalkBox;
	public GameObject _WorldUICamera;
	public GameObject lConfirmEquip;

	// The store tab last opened; the lobby opens it again after a game.
	public eStoreSelectTab m_curStoreId;

	// The 3D camera rig that shows the hero; the weapon enchant table returns it to its default view.
	public Ui3DCameraRoot _Ui3DCameraRoot;
	// Card-mission screens and stage buttons; this lobby has none, so they stay null.
	public LobbyScreenManager mLobbyScreenManager;
	public LobbyCardScreen StageButtons;

	// The top bar's heart countdown, refreshed on each heart tick.
	public UTopInfo HeartTimer { get { return mSceneLobbyCommon != null ? mSceneLobbyCommon.mTopInfo : null; } }

    /// <summary>
    /// Order matters: the design tables load and the player info resets before the heart timer and
    /// the network requests. Init runs after the requests, so the panels are wired before any later
    /// refresh method uses the component fields.
    /// </summary>
    void Awake()
	{
        // Returns screen dimming to the device's own setting.
        Screen.sleepTimeout = SleepTimeout.SystemSetting;

		Global.LoadDesignTable();

		// 클래스 초기 설정
		Global.CurrentPlayerInfo.Init();

		// Runs before Init, so mSceneLobbyCommon has not yet been looked up; the null check
		// normally skips the top-bar refresh, and this call only arms the deadline and stores the
		// interval.
		ServerHeartTick(Global.NextHeartSec);

		// 서버와 최신 상태로 만들려면....
		GameNetSendWrapperManager.Instance.SendStage();
		GameNetSendWrapperManager.Instance.SendTick();
		GameNetSendWrapperManager.Instance.SendStoreList();
		GameNetSendWrapperManager.Instance.SendOption();
		GameNetSendWrapperManager.Instance.SendMessageCount();
		// Hands the scene's equip-confirm object to the shared reward info.
		Global.CreateRewardInfo(lConfirmEquip);

		// Unity ignores targetFrameRate while vSync is on, so vSync is switched off first to let
		// the 40 fps cap apply.
		QualitySettings.vSyncCount = 0;
		Application.targetFrameRate = 40;

		Init();

        Global.GenerateRandomSequence();
	}

    // Use this for initialization
    void Start ()
	{
		// Music starts in Start, after Awake has run Init, and only if the BGM option allows it.
		StartBGM();

		GameBillingManager.Instance.Init();

		// 종료 됐다가 돌아왔을때 리프레시
		var result = GameDataSerializeManager.GetBool("SaveResult", false);
		// A saved "SaveResult" flag (false when never saved) means a finished game's result was
		// stored before the app closed; LoadResult brings it back.
		if (result == true)
			Global.CurrentGameResult.LoadResult();

		// Back from a cleared stage: the lobby tutorial that the level just cleared opens starts.
		if (GameFrameManager.Instance.GetPrevIndex() == eFrame.FRAME_GAME && Global.CurrentPlayerInfo.bMissionCompleted)
			CheckTutorialOpen(DBC_Attribute_Stage.GetById(Global.CurrentPlayerInfo.selectStageID).Map_Level);
	}

	/// <summary>
	/// The option defaults to true when never saved. The null check makes repeated calls harmless:
	/// a second call while music plays starts nothing.
	/// </summary>
	public void StartBGM()
	{
		if ( GameDataSerializeManager.GetBool("BGM", true) == true && mBGM == null )
		{
			mBGM = GameSoundManager.Instance.PlaySFX("BGM_Lobby_UI", true);
		}		
	}

	/// <summary>
	/// Despawns through the sound manager rather than destroying the object, then clears the field
	/// so a later StartBGM can play again.
	/// </summary>
	public void StopBGM()
	{
		if ( mBGM != null )
		{
			GameSoundManager.Instance.Despawn(mBGM.transform);

			mBGM = null;
		}
	}

	// Update is called once per frame
	void Update ()
	{
		// The heart deadline is checked every frame, before input handling.
		UpdateHeartNextTime();

		// Android only. GetKey is true on every frame the key is held, so SendMsg is called once
		// per such frame; OnGameQuitResult receives the answer.
		if (Application.platform == RuntimePlatform.Android)
		{
			if (Input.GetKey(KeyCode.Escape))
			{
				// 종료 팝업, UI 닫기 등...
				UCommonMessageBoxTypeA.Instance.SendMsg(Global.GetUIText(Type_UIText.OUT_TEXT), UCommonMessageBoxTypeA.eMessageType.Message_OK_NO, OnGameQuitResult);
			}
		}
	}

	void OnApplicationPause(bool pause)
	{
	}

	/// <summary>
	/// When the deadline has passed, re-arms it with the last interval in Global.NextHeartSec and
	/// sends a tick request. Example: an interval of 300 gives a new deadline 300 seconds from now,
	/// whatever the server later reports.
	/// </summary>
	public void UpdateHeartNextTime()
	{
		if (mNextHeartSecTime.IsEnd())
		{
			ServerHeartTick(Global.NextHeartSec);

			GameNetSendWrapperManager.Instance.SendTick();
		}
	}

	/// <summary>
	/// Quit-box callback: true is the OK answer and starts the quit process; any other answer only
	/// closes the box.
	/// </summary>
	private void OnGameQuitResult(bool result)
	{
		if (result == true)
		{
			GameQuit.Instance.GameQuitProcess();
		}
	}

	/// <summary>
	/// Activation comes before the tween so the slide-in plays on a visible object. A window
	/// without TweenPosition simply becomes active. The list is cleared afterwards so the next
	/// switch starts empty.
	/// </summary>
	private void OpenWndList()
	{
		foreach (GameObject wnd in mWndLockGameObject)
		{
			if (NGUITools.GetActive(wnd) == false)
			{
				Global.SetActiveState(wnd, true);
			}

			TweenPosition WndTween = wnd.GetComponent<TweenPosition>();
			if (WndTween != null)
			{
				WndTween.PlayForward();
			}
		}

		mWndLockGameObject.Clear();
	}

	/// <summary>
	/// Only the tween is reversed; the window stays active. CloseWndList runs after OpenWndList in
	/// every switch, and the two lists never share a window within one switch.
	/// </summary>
	private void CloseWndList()
	{
		foreach (GameObject wnd in mWndUnLockGameObject)
		{
			TweenPosition WndTween = wnd.GetComponent<TweenPosition>();
			if (WndTween != null)
			{
				WndTween.PlayReverse();
			}
		}

		mWndUnLockGameObject.Clear();
	}

	/// <summary>
	/// Shows rune hold and character info and slides out the story act, day-of-week, rank list and
	/// rank item panels. Nothing happens while any of those panels is tweening or the character
	/// panel reports itself open.
	/// </summary>
	public void OpenRuneHold()
	{
		if (IsStoryOpendayofWeek())
			return;

		mWndLockGameObject.Add(ObjUIRuneHold);
		mWndLockGameObject.Add(ObjUICharInformation);

		mWndUnLockGameObject.Add(ObjUIStoryActStageList);
		mWndUnLockGameObject.Add(ObjUIDayofWeekStage);
		mWndUnLockGameObject.Add(ObjUIRankDungeonList);
		mWndUnLockGameObject.Add(ObjUIRankDungeonItemInfo);

		OpenWndList();
		CloseWndList();
	}

	/// <summary>
	/// Same switch with the day-of-week panel in front. SetInfo runs after the tweens start, and
	/// only when the component exists.
	/// </summary>
	public void OpenDayofWeekStage()
	{
		if (IsStoryOpendayofWeek())
			return;

		mWndLockGameObject.Add(ObjUIDayofWeekStage);
		mWndLockGameObject.Add(ObjUICharInformation);

		mWndUnLockGameObject.Add(ObjUIRuneHold);
		mWndUnLockGameObject.Add(ObjUIStoryActStageList);
		mWndUnLockGameObject.Add(ObjUIRankDungeonList);
		mWndUnLockGameObject.Add(ObjUIRankDungeonItemInfo);

		OpenWndList();
		CloseWndList();

		if (mUIDayofWeekStage != null)
		{
			mUIDayofWeekStage.SetInfo();
		}
	}

	/// <summary>
	/// Unlike the other switches, this one slides character info out. The tick and stage requests
	/// go out before the panel opens, the selected world is saved under "SelectAct", and the world
	/// info for it is requested after SetInfo. SetInfo is called without a null check, so the story
	/// act panel must be assigned.
	/// </summary>
	public void OpenStoryActStageList()
	{
		if (IsStoryOpendayofWeek())
			return;

		GameNetSendWrapperManager.Instance.SendTick();
		GameNetSendWrapperManager.Instance.SendStage();

		mWndLockGameObject.Add(ObjUIStoryActStageList);

		mWndUnLockGameObject.Add(ObjUIRuneHold);
		mWndUnLockGameObject.Add(ObjUIDayofWeekStage);
		mWndUnLockGameObject.Add(ObjUIRankDungeonList);
		mWndUnLockGameObject.Add(ObjUIRankDungeonItemInfo);
		mWndUnLockGameObject.Add(ObjUICharInformation);

		OpenWndList();
		CloseWndList();

		GameDataSerializeManager.SetInt("SelectAct", Global.CurrentPlayerInfo.selectWorldIndex);

		mUIStoryActStageList.SetInfo();

		// 액트 스테이지 정보, 자신 스테이지 탐, 스테이지 리스트 등
		GameNetSendWrapperManager.Instance.SendWorldInfo(Global.CurrentPlayerInfo.selectWorldIndex);

		// The saved tutorial step defaults to 0 when never saved. Example: step 2 with the
		// tutorial active starts it; step 3 or more does not.
		if (GameStartTutorial.Instance.IsTutorial() == true && GameDataSerializeManager.GetInt("TutorialStateStep", 0) < 3)
		{
			GameStartTutorial.Instance.StartTutorial();
		}
	}

	/// <summary>
	/// The friend rank refresh and rank request are sent only when the rank list component exists;
	/// the tick request always goes out.
	/// </summary>
	public void OpenRankDungeon()
	{
		if (IsStoryOpendayofWeek())
			return;

		GameNetSendWrapperManager.Instance.SendTick();

		mWndLockGameObject.Add(ObjUIRankDungeonList);
		mWndLockGameObject.Add(ObjUICharInformation);

		mWndUnLockGameObject.Add(ObjUIRuneHold);
		mWndUnLockGameObject.Add(ObjUIStoryActStageList);
		mWndUnLockGameObject.Add(ObjUIDayofWeekStage);
		mWndUnLockGameObject.Add(ObjUIRankDungeonItemInfo);

		OpenWndList();
		CloseWndList();

		if (mUIRankDungeonList != null)
		{
			GamePlayerListManager.Instance.UpdateFriendRankData();
			GameNetSendWrapperManager.Instance.SendRank();
		}
	}

	/// <summary>
	/// grade is passed unchanged to the item info panel after the switch.
	/// </summary>
	public void OpenRankDungeonItemInfo(int grade)
	{
		if (IsStoryOpendayofWeek())
			return;

		mWndLockGameObject.Add(ObjUIRankDungeonItemInfo);
		mWndLockGameObject.Add(ObjUICharInformation);

		mWndUnLockGameObject.Add(ObjUIRuneHold);
		mWndUnLockGameObject.Add(ObjUIStoryActStageList);
		mWndUnLockGameObject.Add(ObjUIDayofWeekStage);
		mWndUnLockGameObject.Add(ObjUIRankDungeonList);

		OpenWndList();
		CloseWndList();

		if (mUIRankDungeonItemInfo != null)
			mUIRankDungeonItemInfo.SetInfo(grade);
	}

	/// <summary>
	/// Not a tween switch and not guarded: the reward panel is activated directly, then the rank
	/// list refreshes its reward state and the shared lobby UI refreshes everything. Both
	/// mUIRankDungeonList and mSceneLobbyCommon are used without checks.
	/// </summary>
	public void OpenRankDungeonReward(int rank, int grade)
	{
		Global.SetActiveState(ObjUIRankDungeonReward, true);

		if (mUIRankDungeonReward != null)
		{
			mUIRankDungeonReward.SetInfo(rank, grade);
		}

		mUIRankDungeonList.RefreshReward();

		mSceneLobbyCommon.RefreshAll();
	}

	/// <summary>
	/// Activates the popup before filling it with the given world row.
	/// </summary>
	public void OpenCharChangePopup(DBC_Attribute_World world)
	{
		Global.SetActiveState(ObjUICharChangePopup, true);

		if (mUICharChangePopup != null)
		{
			mUICharChangePopup.SetInfo(world);
		}
	}

	/// <summary>
	/// Both tutorials are reset first, so a false return leaves neither running. The stage is the
	/// first story stage in the selected world whose Map_Level equals clearLevel; with no match,
	/// false is returned. Each tutorial's saved flag is set before its level check, so it is
	/// offered at most once. Example: the character tutorial stage is reached with the character at
	/// level 2; the flag becomes true, nothing starts, and the tutorial is never offered again.
	/// charData is used only in the first case and weaponData only in the second.
	/// </summary>
	public bool CheckTutorialOpen(int clearLevel)
	{
		GameCharacterTutorial.Instance.Reset();
		GameWeaponTutorial.Instance.Reset();
		// 캐릭터 강화 튜토리얼
		ClientCharacterData charData = Global.CurrentPlayerInfo.GetCurrentCharacter();
		ClientWeaponData weaponData = Global.CurrentPlayerInfo.GetCurrentClientWeaponData();

		var tutoStage = Global.CurrentPlayerInfo.storyStageTableList.Find(d => d.WorldID == Global.CurrentPlayerInfo.selectWorldIndex && d.Map_Level == clearLevel);
		if (tutoStage != null)
		{
			switch((Type_Tutorial)tutoStage.UI_Tutorial)
			{
			case Type_Tutorial.Tuto_CharInForce:  // 캐릭터 강화 튜토리얼
				if (GameDataSerializeManager.GetBool("Tuto_CharInForce", false) == false)
				{
					GameDataSerializeManager.SetBool("Tuto_CharInForce", true);
					if(charData.CharacterData.Level == 1)
					{
						GameCharacterTutorial.Instance.StartTutorial();
						return true;
					}
				}
				break;
			case Type_Tutorial.Tuto_Weapon:	// 무기 강화 잠금해제
				if (GameDataSerializeManager.GetBool("Tuto_Weapon", false) == false)
				{
					GameDataSerializeManager.SetBool("Tuto_Weapon", true);
					if (weaponData.ClientSideData.Grade == 1 && Global.CurrentPlayerInfo.IsUpgradeWeapon())
					{
						GameWeaponTutorial.Instance.StartTutorial();
						return true;
					}
				}
				break;
			}
		}

		return false;
	}

	public void OnCharActList()
	{
		if (GameCharacterTutorial.Instance.eState != eCharTutorialState.NONE)
			return;
	}

	/// <summary>
	/// Activates the list before switching tabs, so the tab change runs on an active panel.
	/// </summary>
	private void OpenCharacterList(eCharacterListSelectTab tab)
	{
		Global.SetActiveState(ObjUICharacterList, true);

		if (mUICharacterList != null)
		{
			mUICharacterList.OnChangeTab(tab);
		}
	}

	/// <summary>
	/// Stores the tab in m_curStoreId before opening, so the lobby can reopen the same tab later.
	/// Each opening also sends SendInit with the player's Version.
	/// </summary>
	public void OpenStore(eStoreSelectTab tab)
	{
		m_curStoreId = tab;
		Global.SetActiveState(ObjUIStoreList, true);
		GameNetSendWrapperManager.Instance.SendInit(Global.CurrentPlayerInfo.Version);

		if (mUIStoreList != null)
		{
			mUIStoreList.OnChangeTab(tab);
		}
	}

    public void OnRubyShopOpen()
	{
		OpenStore(eStoreSelectTab.SELECT_RUBY);
	}

	public void OnGoldShopOpen()
	{
		OpenStore(eStoreSelectTab.SELECT_GOLD);
	}

	public void OnHeartShopOpen()
	{
		OpenStore(eStoreSelectTab.SELECT_HEART);
	}

	/// <summary>
	/// The friend is set after the tab switch, on the already opened store.
	/// </summary>
	public void OnRubyGiftShopOpen(ClientFriendData friendData)
	{
		OpenStore(eStoreSelectTab.SELECT_RUBY_GIFT);
        if (mUIStoreList != null)
        {
            mUIStoreList.SetFriendInfo(friendData);
        }
    }

	/// <summary>
	/// The saved "NewCharacter" mark is cleared before the list opens; StoreNewCheck then runs on
	/// the character panel. The symbol and weapon openers follow the same order with their own
	/// keys, and "NewAritfact" is matched by its exact spelling.
	/// </summary>
	public void OnCharacterListOpen()
	{
		GameDataSerializeManager.SetBool("NewCharacter", false);
		OpenCharacterList(eCharacterListSelectTab.SELECT_CHARACTER);

		mUICharInformation.StoreNewCheck();
	}

	public void OnPetListOpen()
	{
		OpenCharacterList(eCharacterListSelectTab.SELECT_PET);
	}

	public void OnSymbolListOpen()
	{
		GameDataSerializeManager.SetBool("NewAritfact", false);
		OpenCharacterList(eCharacterListSelectTab.SELECT_SYMBOL);

		mUICharInformation.StoreNewCheck();
	}

	public void OnWeaponListOpen()
	{
		GameDataSerializeManager.SetBool("NewWeapon", false);
		OpenCharacterList(eCharacterListSelectTab.SELECT_WEAPON);

		mUICharInformation.StoreNewCheck();
	}

	/// <summary>
	/// Opens the ready panel and asks for the ranking of the selected stage; OnReadyRankDungen
	/// opens the same panel without that request.
	/// </summary>
	public void OnReadyOpen()
	{
        Global.SetActiveState(ObjUIReadyStore, true);
        GameNetSendWrapperManager.Instance.SendStageRank(Global.CurrentPlayerInfo.selectStageID);
	}

	public void OnReadyRankDungen()
	{
		Global.SetActiveState(ObjUIReadyStore, true);
	}

	/// <summary>
	/// Leaving the ready panel shows character info again and redraws rune hold.
	/// </summary>
	public void OnReadyBack()
	{
		Global.SetActiveState(ObjUICharInformation, true);
		Global.SetActiveState(ObjUIReadyStore, false);

		if ( mUIRuneHold != null)
		{
			mUIRuneHold.SetInfo();
		}
	}

	/// <summary>
	/// Opens the upgrade dialog for the equipped character; if no client data matches the equipped
	/// ID, nothing opens.
	/// </summary>
	public void OnCharacterUpgradeDlgOpen()
	{
		ClientCharacterData gameData = Global.CurrentPlayerInfo.GetClientCharacterDataID(Global.CurrentPlayerInfo.character.EquipCharacterID);
		if (gameData != null)
		{
			OpenCharacterUpgrade(gameData);
		}
	}

	public void OpenCharacterUpgrade(ClientCharacterData data)
	{
		Global.SetActiveState(ObjUICharacterUpgradeDlg, true);

		if (mUICharacterUpgradeDlg != null)
		{
			mUICharacterUpgradeDlg.SetInfo(data);
		}
	}

	/// <summary>
	/// Same for the equipped pet, looked up through GetPetStoreDataID.
	/// </summary>
	public void OnPetUpgradeDlgOpen()
	{
		ClientPetData gameData = Global.CurrentPlayerInfo.GetPetStoreDataID(Global.CurrentPlayerInfo.pet.EquipPetID);
		if (gameData != null)
		{
			OpenPetUpgrade(gameData);
		}
	}

	public void OpenPetUpgrade(ClientPetData data)
	{
		Global.SetActiveState(ObjUIPetUpgradeDlg, true);

		if (mUIPetUpgradeDlg != null)
		{
			mUIPetUpgradeDlg.SetInfo(data);
		}
	}

	/// <summary>
	/// Switched on with NGUITools.SetActive directly, then given the store item the gift is for.
	/// </summary>
	public void OpenRubyGiftFriendList(ClientStoreItemData giftStoreAttribut)
	{
		NGUITools.SetActive(ObjUIRubyGiftFriendList, true);

		if (mUIRubyGiftFriendList != null)
		{
			mUIRubyGiftFriendList.FriendGiftRubyData(giftStoreAttribut);
		}
	}

	/// <summary>
	/// The sent-list request goes out and the invite pages are reset before the panel shows; the
	/// reply lands in ServerSentList, which redraws both friend grids.
	/// </summary>
	public void OnFriendInviteOpen()
	{
		GameNetSendWrapperManager.Instance.SendSentList();
		Global.CurrentPlayerInfo.InitInviteFriendPageList();
		Global.SetActiveState(ObjUIFriendInviteList, true);
	}

	public void OnSetupOpen()
	{
		Global.SetActiveState(ObjUISetup, true);
	}

	public void OnRuneSummonOpen()
	{
		Global.SetActiveState(ObjUIRuneSummon, true);

		if (mUIRuneSummon != null)
		{
			mUIRuneSummon.SetInfo();
		}
	}

	/// <summary>
	/// The mail list request goes out before the panel shows; deleted mail is handled by
	/// DeleteMessage.
	/// </summary>
	public void OnMailListOpen()
	{
		GameNetSendWrapperManager.Instance.SendMessageList();
		Global.SetActiveState(ObjUIMailList, true);
	}

	public void OnHeartGiftOpen()
	{
		GameNetSendWrapperManager.Instance.SendSentList();
		Global.SetActiveState(ObjUIHeartGiftFriendList, true);
	}

	public void OnFriendHelpListOpen()
	{
		Global.SetActiveState(ObjUIHelpFriendList, true);
	}

	public void OnCharBuyDlgOpen(ClientCharacterData charData)
	{
		Global.SetActiveState(ObjUICharBuyDlg, true);

		if (mUICharBuyDlg != null)
		{
			mUICharBuyDlg.SetInfo(charData);
		}	
	}

	public void OnConditionUpgradeOpen()
	{
		Global.SetActiveState(ObjUIConditionUpgrade, true);
	}

	public void OnThanksgivingDayOpen()
	{
		Global.SetActiveState(ObjUIThanksgivingDay, true);
	}

    /// <summary>
    /// InitClass runs first so the component fields exist before any panel is shown. Only character
    /// info and rune hold start visible. Panels not named here, such as the story act list, the
    /// day-of-week panel and the rank dungeon panels, keep the state the scene saved them in.
    /// </summary>
    private void Init()
	{
		InitClass();

		// 아뮬렛 교체창
		Global.SetActiveState(ObjUISymbolChangeSlotDlg, false);
		Global.SetActiveState(ObjUISymbolSlotOpen, false);  // 아뮬렛 슬롯 시네마틱 연출 창	
		Global.SetActiveState(ObjUISymbolMolderDlg, false);
		Global.SetActiveState(ObjUISymbolMolderResultDlg, false);
		Global.SetActiveState(ObjUISymbolRecallResultDlg, false);

		Global.SetActiveState(ObjUIWeaponEnchantDlg, false);
		Global.SetActiveState(ObjUIWeaponEnchantResultDlg, false);
        Global.SetActiveState(ObjUIWeaponRecallResultDlg, false);
		Global.SetActiveState(ObjUIWeaponInfoDlg, false);

		Global.SetActiveState(ObjUICharInformation, true);
		Global.SetActiveState(ObjUIRuneHold, true);
		
		Global.SetActiveState(ObjUIFriendInfo, false);
		Global.SetActiveState(ObjUIStoreList, false);
		Global.SetActiveState(ObjUICharacterList, false);
		Global.SetActiveState(ObjUIMailList, false);
		Global.SetActiveState(ObjUISetup, false);
		Global.SetActiveState(ObjUIRuneSummon, false);
		Global.SetActiveState(ObjUICharacterUpgradeDlg, false);
		Global.SetActiveState(ObjUIPetUpgradeDlg, false);
		Global.SetActiveState(ObjUIFriendInviteList, false);
		Global.SetActiveState(ObjUIHeartGiftFriendList, false);
		Global.SetActiveState(ObjUIReadyStore, false);
		Global.SetActiveState(ObjUIRuneSummonResultDlg, false);
		Global.SetActiveState(ObjUICharacterBuyResult, false);
		Global.SetActiveState(ObjUICharacterLevelUpResult, false);
		Global.SetActiveState(ObjUIExtraPopup, false);
		Global.SetActiveState(ObjUIHelpFriendList, false);
		Global.SetActiveState(ObjUICharBuyDlg, false);	
		Global.SetActiveState(ObjUIDailyReward, false);
		Global.SetActiveState(ObjUIThanksgivingDay, false);
        Global.SetActiveState(ObjUIWeaponEnchantSelectList, false);
        Global.SetActiveState(ObjUIBeginerSetStore, false);
    }

    /// <summary>
    /// Each cache is filled only when its object is assigned; GetComponent gives null when the
    /// component is missing. The lobby common lookup comes last.
    /// </summary>
    private void InitClass()
	{
		if (ObjUICharInformation != null)
			mUICharInformation = ObjUICharInformation.GetComponent<UCharacterState>();

		if (ObjUIRuneHold != null)
			mUIRuneHold = ObjUIRuneHold.GetComponent<URuneHold>();

		if (ObjUIFriendInfo != null)
			mUIFriendInfo = ObjUIFriendInfo.GetComponent<UFriendInfo>();

		if (ObjUIStoreList != null)
			mUIStoreList = ObjUIStoreList.GetComponent<UStoreList>();

		if (ObjUICharacterList != null)
			mUICharacterList = ObjUICharacterList.GetComponent<UCharacterList>();

		if (ObjUIMailList != null)
			mUIMailList = ObjUIMailList.GetComponent<UMailList>();

		if (ObjUISetup != null)
			mUISetup = ObjUISetup.GetComponent<USetup>();

		if (ObjUIRuneSummon != null)
			mUIRuneSummon = ObjUIRuneSummon.GetComponent<URuneSummon>();

		if (ObjUICharacterUpgradeDlg != null)
			mUICharacterUpgradeDlg = ObjUICharacterUpgradeDlg.GetComponent<UCharacterUpgradeDlg>();

		if (ObjUIPetUpgradeDlg != null)
			mUIPetUpgradeDlg = ObjUIPetUpgradeDlg.GetComponent<UPetUpgradeDlg>();

		if (ObjUIFriendInviteList != null)
			mUIFriendInviteList = ObjUIFriendInviteList.GetComponent<UFriendInviteList>();

		if (ObjUIReadyStore != null)
			mUIReadyStore = ObjUIReadyStore.GetComponent<UReadyStore>();

		if (ObjUIDayofWeekStage != null)
			mUIDayofWeekStage = ObjUIDayofWeekStage.GetComponent<UDayofWeekStage>();

		if (ObjUISymbolChangeSlotDlg != null)
			mUISymbolChangeSlotDlg = ObjUISymbolChangeSlotDlg.GetComponent<USymbolChangeSlotDlg>();

		if (ObjUISymbolSlotOpen != null)
			mUISymbolSlotOpen = ObjUISymbolSlotOpen.GetComponent<USymbolSlotOpen>();

		if (ObjUISymbolChangeDlg != null)
			mUISymbolChangeDlg = ObjUISymbolChangeDlg.GetComponent<USymbolChangeDlg>();

		if (ObjUISymbolMolderDlg != null)
			mUISymbolMolderDlg = ObjUISymbolMolderDlg.GetComponent<USymbolMolderDlg>();

		if (ObjUISymbolMolderResultDlg != null)
			mUISymbolMolderResultDlg = ObjUISymbolMolderResultDlg.GetComponent<USymbolMolderResultDlg>();

		if (ObjUISymbolRecallResultDlg != null)
			mUISymbolRecallResultDlg = ObjUISymbolRecallResultDlg.GetComponent<USymbolRecallResultDlg>();

		if (ObjUIWeaponInfoDlg != null)
			mUIWeaponInfoDlg = ObjUIWeaponInfoDlg.GetComponent<UWeaponInfoDlg>();

		if (ObjUIWeaponEnchantDlg != null)
			mUIWeaponEnchantDlg = ObjUIWeaponEnchantDlg.GetComponent<UWeaponEnchantDlg>();

		if (ObjUIWeaponEnchantResultDlg != null)
			mUIWeaponEnchantResultDlg = ObjUIWeaponEnchantResultDlg.GetComponent<UWeaponEnchantResultDlg>();

		if (ObjUIWeaponRecallResultDlg != null)
			mUIWeaponRecallResultDlg = ObjUIWeaponRecallResultDlg.GetComponent<UWeaponRecallResultDlg>();

		if (ObjUIAttendanceCardEventResult != null)
			mUIAttendanceCardEventResult = ObjUIAttendanceCardEventResult.GetComponent<UNoticeAttendanceCardEventResult>();
		
		if (ObjUIRuneSummonResultDlg != null)
			mUIRuneSummonResultDlg = ObjUIRuneSummonResultDlg.GetComponent<URuneSummonResultDlg>();

		if (ObjUISymbolMolderSelectList != null)
			mUISymbolMolderSelectList = ObjUISymbolMolderSelectList.GetComponent<USymbolMolderSelectList>();

		if (ObjUIEventStore != null)
			mUIEventStore = ObjUIEventStore.GetComponent<UEventStore>();

		if (ObjUICharacterBuyResult != null)
			mUICharacterBuyResult = ObjUICharacterBuyResult.GetComponent<UCharacterBuyResult>();

		if (ObjUICharacterLevelUpResult != null)
			mUICharacterLevelUpResult = ObjUICharacterLevelUpResult.GetComponent<UCharacterLevelUpResult>();

		if (ObjUIHelpFriendList != null)
			mUIHelpFriendList = ObjUIHelpFriendList.GetComponent<UHelpFriendList>();

		if (ObjUICharBuyDlg != null)
			mUICharBuyDlg = ObjUICharBuyDlg.GetComponent<UCharBuyDlg>();

		if (ObjUIConditionUpgrade != null)
			mUIConditionUpgrade = ObjUIConditionUpgrade.GetComponent<UConditionUpgrade>();

		if (ObjUIWeaponRecallTypeSelect != null)
			mUIWeaponRecallTypeSelect = ObjUIWeaponRecallTypeSelect.GetComponent<UWeaponRecallTypeSelect>();

		if (ObjUIRubyGiftFriendList != null)
			mUIRubyGiftFriendList = ObjUIRubyGiftFriendList.GetComponent<URubyGiftFriendList>();

		if (ObjUIRankDungeonList != null)
			mUIRankDungeonList = ObjUIRankDungeonList.GetComponent<URankDungeonList>();

		if (ObjUIRankDungeonItemInfo != null)
			mUIRankDungeonItemInfo = ObjUIRankDungeonItemInfo.GetComponent<URankDungeonItemInfo>();

		if (ObjUIRankDungeonReward != null)
			mUIRankDungeonReward = ObjUIRankDungeonReward.GetComponent<URankDungeonReward>();

		if (ObjUICharChangePopup != null)
			mUICharChangePopup = ObjUICharChangePopup.GetComponent<UCharChangePopup>();

		if (ObjUIHeartGiftFriendList != null)
			mUIHeartGiftFriendList = ObjUIHeartGiftFriendList.GetComponent<UHeartGiftFriendList>();

		if (ObjUIThanksgivingDay != null)
			mUIThanksgivingDay = ObjUIThanksgivingDay.GetComponent<UThanksgivingDay>();

		if (ObjUIStoryActStageList != null)
			mUIStoryActStageList = ObjUIStoryActStageList.GetComponent<UStoryActStageList>();

		if (ObjUIWeaponEnchantSelectList != null)
			mUIWeaponEnchantSelectList = ObjUIWeaponEnchantSelectList.GetComponent<UWeaponEnchantSelectList>();

        if (ObjUIBeginerSetStore != null)
            mUIBeginerSetStore = ObjUIBeginerSetStore.GetComponent<UBeginerSetStore>();

        mSceneLobbyCommon = Global.FindLobbyCommonScene();
	}

	/// <summary>
	/// Shows the event store only when the component exists, the player flag is set and the panel
	/// itself agrees; true tells the caller a popup was shown.
	/// </summary>
	public bool IsOpenEventStore()
	{
		if (mUIEventStore != null && Global.CurrentPlayerInfo.m_bIsEventStore == true && mUIEventStore.IsShowEventStore())
		{
			NGUITools.SetActive(ObjUIEventStore, true);
			mUIEventStore.ShowEventStore();
			return true;
		}
		return false;
	}

    /// <summary>
    /// The four checks must all pass. After that, a store tab with ID 52 in the player's tab list
    /// makes it return false without showing anything; otherwise the panel is activated and shown,
    /// and true is returned.
    /// </summary>
    public bool IsOpenBeginerSetStore()
    {
        if (mUIBeginerSetStore != null && Global.CurrentPlayerInfo.isShowBeginerSetItems == true && mUIBeginerSetStore.HasItemData() && mUIBeginerSetStore.IsShowEventStore())
        {
            foreach (var listId in Global.CurrentPlayerInfo.listStoreTabInfo)
            {
                if (listId.ID == 52)
                    return false;
            }

            NGUITools.SetActive(ObjUIBeginerSetStore, true);
            mUIBeginerSetStore.ShowEventStore();
            return true;
        }

        return false;
    }

    /// <summary>
    /// Rune hold is always redrawn; the two upgrade dialogs update only while active, so hidden
    /// dialogs are not refreshed; the character panel's grade display updates last.
    /// </summary>
    public void ServerUpdateRune()
	{
		if (mUIRuneHold != null)
		{
			mUIRuneHold.SetInfo();
		}

		if (NGUITools.GetActive(ObjUICharacterUpgradeDlg) == true)
		{
			if (mUICharacterUpgradeDlg != null)
			{
				mUICharacterUpgradeDlg.UpdateInfo();
			}
		}

		if (NGUITools.GetActive(ObjUIPetUpgradeDlg) == true)
		{
			if (mUIPetUpgradeDlg != null)
			{
				mUIPetUpgradeDlg.UpdateInfo();		// 펫 강화
			}
		}

		if(mUICharInformation != null)
		{
			mUICharInformation.UpdateGrade();
		}
	}

	/// <summary>
	/// Redraws the character grid only when the whole chain down to the list box exists, then
	/// updates character info for the current character. mUICharInformation is used without a
	/// check.
	/// </summary>
	public void ServerUpdateCharacter()
	{
		if (mUICharacterList != null && mUICharacterList.characterListSelect != null && mUICharacterList.characterListSelect.CharacterListSelectListBoxInfo != null)
		{
			mUICharacterList.characterListSelect.CharacterListSelectListBoxInfo.GetGridHelper().RefreshAll();
		}

        ClientCharacterData charData = Global.CurrentPlayerInfo.GetCurrentCharacter();

        if (charData != null)
		{
            mUICharInformation.UpdateCharacterInfo(charData);
		}
	}

	/// <summary>
	/// Pet counterpart: grid redraw when the chain exists, then pet info for the current pet.
	/// </summary>
	public void ServerUpdatePet()
	{
		if (mUICharacterList != null && mUICharacterList.petListSelect != null && mUICharacterList.petListSelect.PetListSelectListBoxInfo != null)
		{
			mUICharacterList.petListSelect.PetListSelectListBoxInfo.GetGridHelper().RefreshAll();
		}

        ClientPetData petData = Global.CurrentPlayerInfo.GetCurrentPet();
        if (petData != null)
		{
            mUICharInformation.UpdatePetInfo(petData);
		}
	}

	/// <summary>
	/// The equipped-symbol view and the character panel's artifact display are refreshed
	/// separately, each only when present.
	/// </summary>
	public void ServerArtifactEquipUpdate()
	{
		if (mUICharacterList != null && mUICharacterList.symbolSelect != null && mUICharacterList.symbolSelect.UISymbolEquip != null)
		{
			mUICharacterList.symbolSelect.UISymbolEquip.SetInfo();
		}

		if (mUICharInformation != null)
		{
			mUICharInformation.SetArtifactInfo();
		}
	}

	public void ServerArtifactInvenUpdate()
	{
		if (mUICharacterList != null && mUICharacterList.symbolSelect != null && mUICharacterList.symbolSelect.UISymbolInven != null)
		{
			mUICharacterList.symbolSelect.UISymbolInven.SymbolInvenListBox.GetGridHelper().RefreshAll();
		}
	}

	public void ServerWeaponEquipUpdate()
	{
		if (mUICharacterList != null && mUICharacterList.weaponSelect != null)
		{
			mUICharacterList.weaponSelect.WeaponEquip.UpdateInfo();
		}
	}

	/// <summary>
	/// The default weapon list is rebuilt before the grid redraw, so the grid draws the rebuilt
	/// list.
	/// </summary>
	public void ServerWeaponInvenUpdate()
	{
		if (mUICharacterList != null && mUICharacterList.weaponSelect != null && mUICharacterList.weaponSelect.WeaponInven != null)
		{
			mUICharacterList.weaponSelect.WeaponInven.UpdateDefaultWeaponList();
			mUICharacterList.weaponSelect.WeaponInven.WeaponInvenListBox.GetGridHelper().RefreshAll();
		}
	}

	/// <summary>
	/// Shows the enchant result for the new weapon, then refreshes both the equipped weapon and the
	/// inventory grid.
	/// </summary>
	public void OnServerResultNewWeaponinchant(Protocol.WeaponDetail rewardWeapon)
	{
		NGUITools.SetActive(ObjUIWeaponEnchantResultDlg, true);
		mUIWeaponEnchantResultDlg.ResultNewEnchant(rewardWeapon);
		ServerWeaponEquipUpdate();
		ServerWeaponInvenUpdate();
	}

	/// <summary>
	/// The recall result dialog, the symbol inventory and the symbol grid are used without checks,
	/// so all must exist.
	/// </summary>
	public void OnServerResultSymbolRecall(int artifactID)
	{
		mUISymbolRecallResultDlg.ResultRecall(artifactID);
		mUICharacterList.symbolSelect.UISymbolInven.SetInfo();
		ServerArtifactInvenUpdate();
	}

	/// <summary>
	/// The four values pass unchanged to the result dialog after the symbol inventory is redrawn
	/// (when present).
	/// </summary>
	public void OnServerResultSymboInchant(bool isSuccess, bool isMaxLevel, int artifactID, int existingIndex)
	{
		if (mUICharacterList != null && mUICharacterList.symbolSelect != null && mUICharacterList.symbolSelect.UISymbolInven != null)
		{
			mUICharacterList.symbolSelect.UISymbolInven.SetInfo();
		}

        mUISymbolMolderResultDlg.ResultEnchant(isSuccess, isMaxLevel, artifactID, existingIndex);
		ServerWeaponInvenUpdate();
	}

	/// <summary>
	/// The list of weapon IDs is handed as is to the recall result dialog.
	/// </summary>
	public void OnServerResultWeaponRecall(List<int> weaponID)
	{
		mUIWeaponRecallResultDlg.ResultRecall(weaponID);
	}

	public void OnServerResultNewWeaponRecall(List<WeaponDetail> newWeaponID)
	{
		mUIWeaponRecallResultDlg.ResultNewRecall(newWeaponID);
	}

	/// <summary>
	/// All six values pass unchanged; the bonus and jackpot flags arrive as ints, not bools.
	/// </summary>
	public void ServerLotteryRune(int slotid1, int slotid2, int isSlotid1Bonus, int isSlotid2Bonus, int isJackpot, int ticketType)
	{
		mUIRuneSummonResultDlg.ResultRenuBoxOpen(slotid1, slotid2, isSlotid1Bonus, isSlotid2Bonus, isJackpot, ticketType);
	}

	/// <summary>
	/// One reply refreshes both the invite grid and the heart-gift grid, so both panels must be
	/// assigned.
	/// </summary>
	public void ServerSentList()
	{
		mUIFriendInviteList.FriendInviteListBox.GetGridHelper().RefreshAll();
		mUIHeartGiftFriendList.HeartGiftFriendListListBox.GetGridHelper().RefreshAll();
	}

	/// <summary>
	/// With a current character, the info panel updates, the day-of-week panel switches to the new
	/// character's class and the story list redraws. The selected index is then re-derived from the
	/// equip before the character grid redraws, and rune hold redraws last.
	/// </summary>
	public void ServerChangeCharacter()
	{
		ClientCharacterData charData = Global.CurrentPlayerInfo.GetCurrentCharacter();
		if (charData != null)
		{
            mUICharInformation.UpdateCharacterInfo(charData);
			// 새로운 요일 스테이지 액트 아이콘 변경
			if (mUIDayofWeekStage != null)
			{
				mUIDayofWeekStage.SelectCharacterClass(charData.CharacterData.Class);
			}

			if (mUIStoryActStageList != null)
			{
				mUIStoryActStageList.RefreshAll();
			}
		}

		if (mUICharacterList.characterListSelect != null)
		{
			Global.CurrentPlayerInfo.SetSelectCharacterDataforEquipIndex();
			mUICharacterList.characterListSelect.CharacterListSelectListBoxInfo.GetGridHelper().RefreshAll();
		}

		if(mUIRuneHold != null)
		{
			mUIRuneHold.SetInfo();
		}
	}

	/// <summary>
	/// Pet counterpart of ServerChangeCharacter: the pet info updates, then the selected index is
	/// re-derived before the pet grid redraws.
	/// </summary>
	public void ServerChangePet()
	{
        ClientPetData petData = Global.CurrentPlayerInfo.GetCurrentPet();
        if (petData != null)
		{
            mUICharInformation.UpdatePetInfo(petData);
		}

		if (mUICharacterList.petListSelect != null)
		{
			Global.CurrentPlayerInfo.SetSelectPetDataforEquipIndex();
			mUICharacterList.petListSelect.PetListSelectListBoxInfo.GetGridHelper().RefreshAll();
		}
	}

	public void ServerBuyStoreItem()
	{
		if (mUIReadyStore != null)
		{
			mUIReadyStore.UpdateSelectItem();//실제상점 하트 사용 초기화
		}		
	}

	/// <summary>
	/// Deadline = local now + nextHeartSec; the value is also stored globally so
	/// UpdateHeartNextTime re-arms with the same interval. Example: 120 sets the end 120 seconds
	/// ahead and shows 120 in the top bar, when it exists.
	/// </summary>
	public void ServerHeartTick(int nextHeartSec)
	{
		mNextHeartSecTime.SetEndTime(DateTime.Now, nextHeartSec);
		Global.NextHeartSec = nextHeartSec;
		if (mSceneLobbyCommon != null && mSceneLobbyCommon.mTopInfo != null)
		{
			mSceneLobbyCommon.mTopInfo.UpdateDisplay(nextHeartSec);
		}
	}

	/// <summary>
	/// Every rank is zeroed first, so anyone missing from the reply shows 0, and a null reply or
	/// score list leaves everyone at 0. Each score then goes to the player when its ID equals the
	/// player's own ID, otherwise to the matching friend through SetFriendStageRank.
	/// </summary>
	public void ServerStageRank(RES_StageRank res_stagerank)
	{
		Global.CurrentPlayerInfo.UserRank = 0;

		for (int i = 0; i < Global.CurrentPlayerInfo.listFriend.Count; i++)
			Global.CurrentPlayerInfo.listFriend[i].StageRank = 0;

		if (res_stagerank != null && res_stagerank.Scores != null)
		{
			for (int i = 0; i < res_stagerank.Scores.Count; i++)
			{
				Debug.Log(string.Format("KakaoID : {0}    Score : {1}",
					res_stagerank.Scores[i].HelloGhostID, res_stagerank.Scores[i].Score));
				if (Global.CurrentPlayerInfo.kakaoID == res_stagerank.Scores[i].HelloGhostID)
				{
					Global.CurrentPlayerInfo.UserRank = res_stagerank.Scores[i].Score;
				}
				else
				{
					Global.CurrentPlayerInfo.SetFriendStageRank(res_stagerank.Scores[i].HelloGhostID, res_stagerank.Scores[i].Score);
				}
			}
		}
	}

	/// <summary>
	/// Same reset-then-fill pattern for world progress. TryGetValue skips IDs that are not in the
	/// friend list. The reply itself must not be null. The story list redraws only when the
	/// selected world is not locked and has a table row.
	/// </summary>
	public void ServerWorldInfo(RES_WorldInfo res_worldinfo)
	{
		Global.CurrentPlayerInfo.UserWorld = 0;

		foreach (var kvp in Global.CurrentPlayerInfo.clientfriendInfo.FriendList)
			kvp.Value.WorldID = 0;

		if (res_worldinfo.WorldInfo != null)
		{
			for (int i = 0; i < res_worldinfo.WorldInfo.Count; i++)
			{
				if (Global.CurrentPlayerInfo.kakaoID == res_worldinfo.WorldInfo[i].Key)
				{
					Global.CurrentPlayerInfo.UserWorld = res_worldinfo.WorldInfo[i].Value;
				}
				else
				{
					ClientFriendData friendData;
					if (Global.CurrentPlayerInfo.clientfriendInfo.FriendList.TryGetValue(res_worldinfo.WorldInfo[i].Key, out friendData))
					{
						friendData.WorldID = res_worldinfo.WorldInfo[i].Value;
					}
				}
			}
		}

		if(Global.isCharacterLock(Global.CurrentPlayerInfo.selectWorldIndex) == false)
		{
			DBC_Attribute_World world = DBC_Attribute_World.GetById(Global.CurrentPlayerInfo.selectWorldIndex);
			if (world != null)
			{
				mUIStoryActStageList.RefreshAll();
			}
		}
	}

	/// <summary>
	/// Activates the friend info panel before filling it with the reply.
	/// </summary>
	public void ServerUserDetail(RES_UserDetail detailData)
	{
		Global.SetActiveState(ObjUIFriendInfo, true);

		if (mUIFriendInfo != null)
		{
			mUIFriendInfo.SetInfo(detailData);
		}
	}

	/// <summary>
	/// Shows the purchase result. If the bought character has the same class as the one at
	/// equipCharSelectIndex, the selection moves to the new character. Example: the selected
	/// character is class 2; buying a class 2 character selects it, while buying a class 3 one
	/// leaves the selection unchanged.
	/// </summary>
	public void ServerBuyChar(int charID)
	{
		NGUITools.SetActive(ObjUICharacterBuyResult, true);
		if (mUICharacterBuyResult != null)
		{
			mUICharacterBuyResult.SetInfoChar(charID);
		}

		// 대체 캐릭터 선택
		ClientCharacterData charData = Global.CurrentPlayerInfo.GetClientCharacterDataID(charID);
		DBC_Attribute_Char classDataByEquipIndex = DBC_Attribute_Char.GetById(Global.CurrentPlayerInfo.equipCharSelectIndex);
		if (charData != null && classDataByEquipIndex != null)
		{
			if (charData.CharacterData.Class == classDataByEquipIndex.Class)
			{
				Global.CurrentPlayerInfo.equipCharSelectIndex = charID;
			}
		}
	}

	/// <summary>
	/// The reward items pass unchanged to the result panel with the pet ID.
	/// </summary>
	public void ServerBuyPet(int petID, List<RewardItem> rewardItem)
	{
		NGUITools.SetActive(ObjUICharacterBuyResult, true);
		if (mUICharacterBuyResult != null)
		{
			mUICharacterBuyResult.SetInfoPet(petID, rewardItem);
		}
	}

	/// <summary>
	/// Same class-based selection switch as ServerBuyChar, but here it happens only when the
	/// level-up result component exists.
	/// </summary>
	public void ServerUpgradeChar(int charID, ArtifactData rewardArtifact)
	{
		NGUITools.SetActive(ObjUICharacterLevelUpResult, true);
		if (mUICharacterLevelUpResult != null)
		{
			mUICharacterLevelUpResult.SetInfoChar(charID, rewardArtifact);

	        ClientCharacterData charData = Global.CurrentPlayerInfo.GetClientCharacterDataID(charID);
	        DBC_Attribute_Char classDataByEquipIndex = DBC_Attribute_Char.GetById(Global.CurrentPlayerInfo.equipCharSelectIndex);
			if (charData != null && classDataByEquipIndex != null)
			{
				if (charData.CharacterData.Class == classDataByEquipIndex.Class)
				{
					Global.CurrentPlayerInfo.equipCharSelectIndex = charID;
				}
			}
		}
	}

	public void ServerUpgradePet(int petID)
	{
		NGUITools.SetActive(ObjUICharacterLevelUpResult, true);
		if (mUICharacterLevelUpResult != null)
		{
			mUICharacterLevelUpResult.SetInfoPet(petID);
		}
	}

	/// <summary>
	/// Redraws the ruby gift friend grid, when present, after a crystal purchase.
	/// </summary>
	public void ServerUpdateBuyCrystal()
	{
		if (mUIRubyGiftFriendList != null)
		{
			mUIRubyGiftFriendList.RubyGiftFriendListListBox.GetGridHelper().RefreshAll();
		}
	}

	//메일  
	public void DeleteMessage(string id)
	{
		// Deletes one mail, rebuilds the player's mail list, then redraws the grid.
		Global.CurrentPlayerInfo.DeleteMail(id);
		Global.CurrentPlayerInfo.SetMailList();
		OnRefreshMessageList();
	}

	// 선물 메일리스트 삭제
	public void DeleteMessage(List<string> MailId)
	{
		// All mails are deleted first, and the list is rebuilt and redrawn once at the end; an
		// empty ID list still rebuilds and redraws.
		for (int i = 0; i < MailId.Count; i++)
		{
			Global.CurrentPlayerInfo.DeleteMail(MailId[i]);
		}

		Global.CurrentPlayerInfo.SetMailList();
		OnRefreshMessageList();
	}

	/// <summary>
	/// Redraws only the grid, without a new request; the rebuilt list must already be in the player
	/// info.
	/// </summary>
	public void OnRefreshMessageList()
	{
		if (mUIMailList != null)
		{
			mUIMailList.MailListListBox.GetGridHelper().RefreshAll();
		}
	}

	// 오(Open) 할때만 체크 해줌
	public bool IsStoryOpendayofWeek()
	{
		// Checks run in order and stop at the first true; the five tab panels and the character
		// panel must all be assigned. Any of them tweening, or the character panel reporting
		// itself open, blocks the switch.
		if (mUIStoryActStageList.IsTweening())
		{
			return true;
		}

		if (mUIRuneHold.IsTween())
		{
			return true;
		}

		if (mUIDayofWeekStage.IsPlayTween())
		{
			return true;
		}

		// 랭크 던전 활성 상태 확인
		if (mUIRankDungeonList.IsTweenBounds())
		{
			return true;
		}

		// 랭크 던전 결과 창 활성 상태 확인
		if (mUIRankDungeonItemInfo.IsTweenBounds())
		{
			return true;
		}

		if (mUICharInformation.IsOpend() == true)
		{
			return true;
		}

		return false;
	}

	// The game's result events wait in the popup queue (Global.RewardDataList); this shows them.
	public void ShowGameResultEvent()
	{
		PopupManager.Instance.ShowPopup();
	}

	// A summoned symbol is shown in the symbol tab of the character list.
	public void GarageArtifactCategorySelect(int artifactID)
	{
		if (mUICharacterList != null)
		{
			mUICharacterList.OnChangeTab(eCharacterListSelectTab.SELECT_SYMBOL);
			if (mUICharacterList.symbolSelect != null)
			{
				mUICharacterList.symbolSelect.SetSelectSymbol(Global.CurrentPlayerInfo.GetClientArtifactData(artifactID));
			}
		}
	}

	// The rank reply: a reward to claim (Reward is not 0), the ranking group, whether the season
	// runs and the seconds left in it.
	public void RankPopupInfoSet(int reward, int grade, bool isOpen, int endSecond)
	{
		// reward becomes a bool: 5 gives true, 0 gives false. The other values pass unchanged.
		if (mUIRankDungeonList != null)
		{
			mUIRankDungeonList.SetInfo(reward != 0, grade, isOpen, endSecond);
		}
	}

	// The daily check-in is due while attendanceIndex is above 0; it is sent once as the choice and
	// the reply opens the result card (SceneLobbyCommon.ServerResultCheckIn), whose closing moves the
	// popup queue on.
	public bool ShowAttendance(int attendanceIndex)
	{
		// Example: index 3 sends 3, clears the stored index to 0 and returns true; 0 or a negative
		// index sends nothing and returns false.
		if (attendanceIndex <= 0)
			return false;

		Global.CurrentPlayerInfo.AttendanceIndex = 0;
		GameNetSendWrapperManager.Instance.SendCheckIn(attendanceIndex);
		return true;
	}

	public bool IsOpenDailyReward(RewardData reward)
	{
		// A non-null reward activates the panel and returns what show_result returns. A null
		// reward hides it and returns false. If the component is missing, the panel stays active
		// and false is returned.
		if (reward != null)
		{
			NGUITools.SetActive(ObjUIDailyReward, true);

			UDailyReward dailyReward = ObjUIDailyReward.GetComponent<UDailyReward>();
			if (null != dailyReward)
			{
				return dailyReward.show_result(reward);
			}
		}
		else
		{
			NGUITools.SetActive(ObjUIDailyReward, false);
		}

		return false;
	}

}
