/*
 * Drives a lobby panel that shows the player's six rune totals as counts and fill bars, briefly
 * flashes "+N" labels for rune gains recorded on the player info, and routes to the story stage
 * list. Awake runs Init, which binds child widgets by GameObject name and applies the tutorial
 * lock. Start then runs SetInfo, which reads Global.CurrentPlayerInfo, consumes its pending gain
 * counters and starts a display timer. Update advances that timer each frame and hides the gain
 * labels once it passes showUITime. The stage handlers write the chosen world and stage into
 * CurrentPlayerInfo before asking SceneLobby to open the stage list.
 */
using UnityEngine;
using System.Linq;

public class URuneHold : MonoBehaviour {
	public GameObject Label_FreeTicketCountObject;
	public GameObject RuneTutorial;
	public GameObject StartTutorial;
	
	public GameObject AddBlackRuneCountLabelObject;
	public GameObject AddBlueRuneCountLabelObject;
	public GameObject AddGoldRuneCountLabelObject;
	public GameObject AddGreenRuneCountLabelObject;
	public GameObject AddPurpleRuneCountLabelObject;
	public GameObject AddRedRuneCountLabelObject;

	UILabel Label_BlackRuneCount;
	UILabel Label_BlueRuneCount;
	UILabel Label_GoldRuneCount;
	UILabel Label_GreenRuneCount;
	UILabel Label_PurpleRuneCount;
	UILabel Label_RedRuneCount;

	UILabel Label_AddBlackRuneCount;
	UILabel Label_AddBlueRuneCount;
	UILabel Label_AddGoldRuneCount;
	UILabel Label_AddGreenRuneCount;
	UILabel Label_AddPurpleRuneCount;
	UILabel Label_AddRedRuneCount;

	UISlider RuneBlackProgressBar;
	UISlider RuneBlueProgressBar;
	UISlider RuneGreenProgressBar;
	UISlider RunePurpleProgressBar;
	UISlider RuneRedProgressBar;
	UISlider RuneGoldProgressBar;

	UILabel Label_FreeTicketCount;

	UIButton GameDungeonButtonA;
	UIButton GameDungeonButtonB;
	UIButton GameNextButton;
	UIButton Button_RuneSummon;

	UILabel Label_LevelName;

	DBC_Attribute_Stage Stage_Attribute;

	/// <summary>
	/// Taken from this same GameObject in Init. It stays null if none is attached, and OnTween and
	/// IsTween both treat null as having no tween.
	/// </summary>
	TweenPosition tweenPosition;
	/// <summary>
	/// Seconds the "+N" gain labels stay visible; showTime counts up toward it only while bShow is
	/// true.
	/// </summary>
	float showUITime = 20f;
	float showTime;
	bool bShow;

	void Awake()
	{
		Init();
	}

	// Use this for initialization
	void Start () 
	{
		SetInfo();
	}

	// Update is called once per frame
	void Update ()
	{
		UpdateAddRuneShow();
	}

	void UpdateAddRuneShow()
	{
		// Only SetInfo sets bShow, so when there is nothing to show the timer does not advance.
		if (!bShow)
			return;

		// The check runs before the increment, so the labels hide on the first frame after the
		// running total has exceeded 20 seconds. Only the six gain objects are hidden here; the
		// free-ticket label keeps whatever SetInfo set.
		if (showTime > showUITime)
		{
			bShow = false;
			showTime = 0f;
			NGUITools.SetActive(AddBlackRuneCountLabelObject, false);
			NGUITools.SetActive(AddBlueRuneCountLabelObject, false);
			NGUITools.SetActive(AddGoldRuneCountLabelObject, false);
			NGUITools.SetActive(AddGreenRuneCountLabelObject, false);
			NGUITools.SetActive(AddPurpleRuneCountLabelObject, false);
			NGUITools.SetActive(AddRedRuneCountLabelObject, false);
			return;
		}

		showTime += Time.deltaTime;
	}

	public void SetInfo()
	{
		// Restarting the count gives any newly shown gain labels a full showUITime window, even if
		// an earlier window was still running.
		showTime = 0f;

		// Each bar fills at 3000 runes of its colour, so 1500 gives 0.5. A count above 3000 gives
		// a value over 1, and whatever clamping happens is left to Global.SetSliderProgress.
		float blackFillAmount = (float)Global.CurrentPlayerInfo.user.GreyRune / 3000f;
		float blueFillAmount = (float)Global.CurrentPlayerInfo.user.BlueRune / 3000f;
		float greenFillAmount = (float)Global.CurrentPlayerInfo.user.GreenRune / 3000f;
		float purpleFillAmount = (float)Global.CurrentPlayerInfo.user.PurpleRune / 3000f;
		float redFillAmount = (float)Global.CurrentPlayerInfo.user.RedRune / 3000f;
		float goldFillAmount = (float)Global.CurrentPlayerInfo.user.GoldRune / 3000f;
		
		Global.SetSliderProgress(RuneBlackProgressBar, blackFillAmount, 0);
		Global.SetSliderProgress(RuneBlueProgressBar, blueFillAmount, 0);
		Global.SetSliderProgress(RuneGreenProgressBar, greenFillAmount, 0);
		Global.SetSliderProgress(RunePurpleProgressBar, purpleFillAmount, 0);
		Global.SetSliderProgress(RuneRedProgressBar, redFillAmount, 0);
		Global.SetSliderProgress(RuneGoldProgressBar, goldFillAmount, 0);
		
		Global.SetLabelText(Label_BlackRuneCount, Global.CurrentPlayerInfo.user.GreyRune.ToString() );
		Global.SetLabelText(Label_BlueRuneCount, Global.CurrentPlayerInfo.user.BlueRune.ToString() );
		Global.SetLabelText(Label_GreenRuneCount, Global.CurrentPlayerInfo.user.GreenRune.ToString() );
		Global.SetLabelText(Label_PurpleRuneCount, Global.CurrentPlayerInfo.user.PurpleRune.ToString() );
		Global.SetLabelText(Label_RedRuneCount, Global.CurrentPlayerInfo.user.RedRune.ToString() );
		Global.SetLabelText(Label_GoldRuneCount, Global.CurrentPlayerInfo.user.GoldRune.ToString() );
		
		
		// Each pending gain counter is shown once and then zeroed, so a later SetInfo call hides
		// that label unless more has been added since. For example, greystone 25 shows "+25" under
		// black and then becomes 0. Any shown gain sets bShow, which starts the hide timer.
		if (Global.CurrentPlayerInfo.greystone > 0)
		{
			Global.SetLabelText( Label_AddBlackRuneCount, string.Format("+{0}", Global.CurrentPlayerInfo.greystone) );
			Global.CurrentPlayerInfo.greystone = 0;
			NGUITools.SetActive(AddBlackRuneCountLabelObject, true);
			bShow = true;
		}
		else
		{
			Global.SetLabelText( Label_AddBlackRuneCount, string.Empty );
			NGUITools.SetActive(AddBlackRuneCountLabelObject, false);
		}
		
		if (Global.CurrentPlayerInfo.bluestone > 0)
		{
			Global.SetLabelText( Label_AddBlueRuneCount, string.Format("+{0}", Global.CurrentPlayerInfo.bluestone) );
			Global.CurrentPlayerInfo.bluestone = 0;
			NGUITools.SetActive(AddBlueRuneCountLabelObject, true);
			bShow = true;
		}
		else
		{
			Global.SetLabelText( Label_AddBlueRuneCount, string.Empty );
			NGUITools.SetActive(AddBlueRuneCountLabelObject, false);
		}
		
		if (Global.CurrentPlayerInfo.greenstone > 0)
		{
			Global.SetLabelText( Label_AddGreenRuneCount, string.Format("+{0}", Global.CurrentPlayerInfo.greenstone) );
			Global.CurrentPlayerInfo.greenstone = 0;
			NGUITools.SetActive(AddGreenRuneCountLabelObject, true);
			bShow = true;
		}
		else
		{
			Global.SetLabelText( Label_AddGreenRuneCount, string.Empty );
			NGUITools.SetActive(AddGreenRuneCountLabelObject, false);
		}
		
		if (Global.CurrentPlayerInfo.purplestone > 0)
		{
			Global.SetLabelText( Label_AddPurpleRuneCount, string.Format("+{0}", Global.CurrentPlayerInfo.purplestone) );
			Global.CurrentPlayerInfo.purplestone = 0;
			NGUITools.SetActive(AddPurpleRuneCountLabelObject, true);
			bShow = true;
		}
		else
		{
			Global.SetLabelText( Label_AddPurpleRuneCount, string.Empty );
			NGUITools.SetActive(AddPurpleRuneCountLabelObject, false);
		}
		
		// The red gain label reads recvRuneCount rather than a red-named counter, and zeroes it
		// the same way.
		if (Global.CurrentPlayerInfo.recvRuneCount > 0)
		{
			Global.SetLabelText( Label_AddRedRuneCount, string.Format("+{0}", Global.CurrentPlayerInfo.recvRuneCount) );
			Global.CurrentPlayerInfo.recvRuneCount = 0;
			NGUITools.SetActive(AddRedRuneCountLabelObject, true);
			bShow = true;
		}
		else
		{
			Global.SetLabelText( Label_AddRedRuneCount, string.Empty );
			NGUITools.SetActive(AddRedRuneCountLabelObject, false);
		}
		
		if (Global.CurrentPlayerInfo.goldstone > 0)
		{
			Global.SetLabelText( Label_AddGoldRuneCount, string.Format("+{0}", Global.CurrentPlayerInfo.goldstone) );
			Global.CurrentPlayerInfo.goldstone = 0;
			NGUITools.SetActive(AddGoldRuneCountLabelObject, true);
			bShow = true;
		}
		else
		{
			Global.SetLabelText( Label_AddGoldRuneCount, string.Empty );
			NGUITools.SetActive(AddGoldRuneCountLabelObject, false);
		}
		
		// The ticket count is inserted into the LOBBY_04 text. Having tickets also sets bShow, so
		// the gain timer runs even when no rune gains were pending.
		if (Global.CurrentPlayerInfo.user.RuneTicket > 0)
		{
			NGUITools.SetActive(Label_FreeTicketCountObject, true);
			string ticketInfo = string.Format(Global.GetUIText(Type_UIText.LOBBY_04), Global.CurrentPlayerInfo.user.RuneTicket);
			Global.SetLabelText(Label_FreeTicketCount, ticketInfo);
			bShow = true;
		}
		else
		{
			NGUITools.SetActive(Label_FreeTicketCountObject, false);
		}
		
		Global.SetLabelText(Label_LevelName, string.Format(Global.GetUIText(Type_UIText.LOBBY_13), Global.CurrentPlayerInfo.user.NickName));
	}
	
	
	void Init()
	{
		// Passing true includes inactive children, so widgets under hidden objects are bound too.
		// Children whose names match no case are ignored, and if two children share a name, the
		// later one in the array wins. A name missing from the hierarchy leaves its field null.
		UILabel[] uilabels = GetComponentsInChildren<UILabel>(true);

		for(int i=0;i<uilabels.Length;i++){
			switch(uilabels[i].name)
			{
			case "RuneHoldTitelLabel":
				Label_LevelName = uilabels[i];
				break;
			case "RuneExplainLabel":
				// These labels get their localized text once here and are not kept in fields.
				uilabels[i].text = Global.GetUIText(Type_UIText.LOBBY_14);
				break;
			case "GameReadyButtonLabel":
				uilabels[i].text = Global.GetUIText(Type_UIText.LOBBY_17);
				break;
			case "RuneSummonButtonLabel":
				uilabels[i].text = Global.GetUIText(Type_UIText.LOBBY_16);
				break;
			case "GameDungeonButtonLabel":
				uilabels[i].text = Global.GetUIText(Type_UIText.UI_TEXT_280);
				break;
			case "GameNextButtonLabel":		
				uilabels[i].text = Global.GetUIText(Type_UIText.UI_TEXT_279);
				break;
			case "StoryDungeonButtonLabel":
				uilabels[i].text = Global.GetUIText(Type_UIText.UI_TEXT_302);
				break;
			case "Label_FreeTicketCount":
				Label_FreeTicketCount = uilabels[i];
				break;
			case "RuneBlackCountLabel":
				Label_BlackRuneCount = uilabels[i];
				break;
			case "RuneBlueCountLabel":
				Label_BlueRuneCount = uilabels[i];
				break;
			case "RuneGoldCountLabel":
				Label_GoldRuneCount = uilabels[i];
				break;
			case "RuneGreenCountLabel":
				Label_GreenRuneCount = uilabels[i];
				break;
			case "RunePurpleCountLabel":
				Label_PurpleRuneCount = uilabels[i];
				break;
			case "RuneRedCountLabel":
				Label_RedRuneCount = uilabels[i];
				break;
			case "AddBlackRuneCountLabel":
				Label_AddBlackRuneCount = uilabels[i];
				break;
			case "AddBlueRuneCountLabel":
				Label_AddBlueRuneCount = uilabels[i];
				break;
			case "AddGoldRuneCountLabel":
				Label_AddGoldRuneCount = uilabels[i];
				break;
			case "AddGreenRuneCountLabel":
				Label_AddGreenRuneCount = uilabels[i];
				break;
			case "AddPurpleRuneCountLabel":
				Label_AddPurpleRuneCount = uilabels[i];
				break;
			case "AddRedRuneCountLabel":
				Label_AddRedRuneCount = uilabels[i];
				break;

			}
		}
		
		// Sliders are matched the same way; SetInfo writes fill amounts into whichever of the six
		// were found.
		UISlider[] uisliders = GetComponentsInChildren<UISlider>(true);
		
		for(int i=0;i<uisliders.Length;i++){
			switch(uisliders[i].name){
			case "RuneBlackProgressBar": 
				RuneBlackProgressBar = uisliders[i];
				break;
			case "RuneBlueProgressBar": 
				RuneBlueProgressBar = uisliders[i];
				break;
			case "RuneGreenProgressBar": 
				RuneGreenProgressBar = uisliders[i];
				break;
			case "RunePurpleProgressBar": 
				RunePurpleProgressBar = uisliders[i];
				break;
			case "RuneRedProgressBar": 
				RuneRedProgressBar = uisliders[i];
				break;
			case "RuneGoldProgressBar":
				RuneGoldProgressBar = uisliders[i];
				break;
			}
		}

		UIButton[] uibuttons = GetComponentsInChildren<UIButton>(true);

		for (int i = 0; i < uibuttons.Length; ++i)
		{
			switch (uibuttons[i].name)
			{
			case "GameDungeonButtonA":
			{
				GameDungeonButtonA = uibuttons[i];
			}
				break;

			case "GameDungeonButtonB":
			{
				GameDungeonButtonB = uibuttons[i];
			}
				break;
			
			case "GameNextButton":
			{
				GameNextButton = uibuttons[i];
			}
				break;
			
			case "RuneSummonButton":
			{
				Button_RuneSummon = uibuttons[i];
			}
				break;
			
			}
		}

		// Must run after the button loop, because it enables or disables the button fields bound
		// there. Its null checks cover buttons that are absent from the hierarchy.
		SetTutorialButtonCheck();
		
		tweenPosition = GetComponent<TweenPosition>();

		// The gain labels and the start tutorial begin hidden; SetInfo shows a gain label only
		// when its counter is above zero.
		NGUITools.SetActive(AddBlackRuneCountLabelObject, false);
		NGUITools.SetActive(AddBlueRuneCountLabelObject, false);
		NGUITools.SetActive(AddGoldRuneCountLabelObject, false);
		NGUITools.SetActive(AddGreenRuneCountLabelObject, false);
		NGUITools.SetActive(AddPurpleRuneCountLabelObject, false);
		NGUITools.SetActive(AddRedRuneCountLabelObject, false);
		NGUITools.SetActive(StartTutorial, false);
	}

	/// <summary>
	/// Outside both the character and weapon tutorials, every button is enabled and the rune
	/// tutorial marker is hidden. During either tutorial the dungeon and next buttons are always
	/// disabled. The summon button is enabled, with the marker shown, only in the RUNEBUTTON step
	/// of the character tutorial.
	/// </summary>
	public void SetTutorialButtonCheck()
	{
		if (GameCharacterTutorial.Instance.IsTutorial() == false &&
		    GameWeaponTutorial.Instance.IsTutorial() == false)
		{
			if (null != GameDungeonButtonA)
				GameDungeonButtonA.enabled = true;

			if (null != GameDungeonButtonB)
				GameDungeonButtonB.enabled = true;

			if (null != GameNextButton)
				GameNextButton.enabled = true;

			if (null != Button_RuneSummon)
				Button_RuneSummon.enabled = true;

			NGUITools.SetActive(RuneTutorial, false);
		}
		else
		{
			if (eCharTutorialState.RUNEBUTTON == GameCharacterTutorial.Instance.TutorialState)
			{
				if (null != Button_RuneSummon)
					Button_RuneSummon.enabled = true;	

				NGUITools.SetActive(RuneTutorial, true);
			}
			else
			{
				if (null != Button_RuneSummon)
					Button_RuneSummon.enabled = false;
				NGUITools.SetActive(RuneTutorial, false);
			}

			if (null != GameDungeonButtonA)
				GameDungeonButtonA.enabled = false;

			if (null != GameDungeonButtonB)
				GameDungeonButtonB.enabled = false;

			if (null != GameNextButton)
				GameNextButton.enabled = false;
		}
	}

	/// <summary>
	/// The active flag is applied only while GameStartTutorial reports IsFirstMine; otherwise
	/// StartTutorial keeps its current state.
	/// </summary>
	public void SetStartTutorial(bool active)
	{
		if (GameStartTutorial.Instance.IsFirstMine())
		{
			NGUITools.SetActive(StartTutorial, active);
		}
	}

	/// <summary>
	/// Stage_Attribute is the story stage after the last cleared one, looked up when this is called.
	/// </summary>
	public void OnNextStage()
	{
		GameNetSendWrapperManager.Instance.SendCheck();

		int storyTable = (int)Type_SpawnScript.NPC_Spawn_Story;
		// The target is one past the highest cleared story level. With 4 cleared, the stage with
		// Map_Level 5 in the story spawn table is looked up.
		int nextLevel = Global.CurrentPlayerInfo.GetIsStoryStageCleard(storyTable) + 1;
		Stage_Attribute = DBC_Attribute_Stage.First(d => d.StageTableName == storyTable && d.Map_Level == nextLevel);

		Global.CurrentPlayerInfo.selectWorldIndex = Stage_Attribute.WorldID;
		Global.CurrentPlayerInfo.selectStageID = Stage_Attribute.ID;
		// nowStageLevel is one past the cleared difficulty of the stage's world. With Map_Level 5
		// and a world value of 3, nowStageLevel is 4, so 5 > 4 shows the WOLRD_TEXT_02 message and
		// the stage list is not opened.
		int nowStageLevel = Global.CurrentPlayerInfo.GetStageClearDifficult(Global.CurrentPlayerInfo.selectWorldIndex) + 1;
		
		if (Stage_Attribute.Map_Level > nowStageLevel)
		{
			UCommonMessageBoxTypeA.Instance.SendMsg(Global.GetUIText(Type_UIText.WOLRD_TEXT_02),
			                                       UCommonMessageBoxTypeA.eMessageType.Message_OK);
		}
		else
		{
			// The key includes the world index, so each world keeps its own saved position, which
			// is set here to nowStageLevel.
			GameDataSerializeManager.SetInt(string.Format("ActSelectPosiont_{0}", Global.CurrentPlayerInfo.selectWorldIndex), nowStageLevel);

			// If no SceneLobby is found, the selection and saved position are still written but no
			// list opens.
			SceneLobby lobby = Global.FindLobbyScene() as SceneLobby;
			
			if (lobby != null)
			{
				lobby.OpenStoryActStageList();
			}
		}
	}

	public void OnStoryDungeonButton()
	{
		// Nothing changes, including the world selection, unless a SceneLobby is found.
		SceneLobby lobby = Global.FindLobbyScene() as SceneLobby;
		
		if (lobby != null)
		{
			int stageTinytaionType = 16;

			// Takes the first world record whose SpawnTableType equals stageTinytaionType and
			// selects it before the list opens.
			DBC_Attribute_World attribute_World = DBC_Attribute_World.First(ws => ws.SpawnTableType == stageTinytaionType);

			Global.CurrentPlayerInfo.selectWorldIndex = attribute_World.ID;

			// Raises the saved tutorial step to 2 but never lowers it, so a value already above 2
			// is kept.
			if (GameDataSerializeManager.GetInt("TutorialStateStep", 0) < 2)
			{
				GameDataSerializeManager.SetInt("TutorialStateStep", 2);
			}
			
			lobby.OpenStoryActStageList();
		}
	}

	public void OnTween()
	{
		if (tweenPosition == null)
		{
			return;
		}

		// The panel is deactivated only when the tween is not running forward; a forward tween
		// leaves it active.
		if (tweenPosition.direction == AnimationOrTween.Direction.Forward)
		{
			return;
		}

		if (null != gameObject)
		{
			NGUITools.SetActive(gameObject, false);
		}
	}

	public bool IsTween()
	{
		if (null == tweenPosition)
		{
			return false;
		}

		// Returns true while the TweenPosition component is enabled, and false when it is disabled
		// or absent.
		if (tweenPosition.enabled)
		{
			return true;
		}

		return false;
	}
}
