/*
 * Drives the UI of the in-game scene. On enable it hides the popups and panels. At a wave start it
 * fills the start banner and schedules the next step with Invoke. At the end of play it builds the
 * game-over, stage result and special-stage result panels from Global and GameClearManager state.
 * OnMissionResult stores score, gold and success in fields that OnMissionStarDirect later reads,
 * so they must run in that order; OnSpecialResult likewise finds the object that
 * OnSpecialHighScoreCheck shows. The message-box methods fill a popup's labels by child name and
 * store the caller's callbacks, which the click handlers run after hiding that popup.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class SceneGame : BaseScene {
	//팝업 메시지 관련
	public GameObject BoastDlgPanel;
	public GameObject MsgDlgOneBtnPanel;
	public GameObject MsgDlgTwoBtnPanel;
	public GameObject MsgImgBtnPanel;
	public GameObject MsgDlgWeaponPanel;

	//초대하기 관련.
	public GameObject FriendSelectPanel;
	public GameObject ReSelectFriendPanel;
	
	//결과화면
	public GameObject ResultPanel;
	
	//케릭터 상태창
	public GameObject CharacterStatePanel;	
	
	//게임 오버 관련
	public GameObject EndPanel;

	//게임 시작 메시지 관련
	public GameObject StartPanel;		
	
	//도움 메시지 관련 
	public GameObject TalkPanel;
	
	//게임 시작전 카운트
	public GameObject CountUI;
	
	//보스 이름
	public GameObject BossName;
	
	//여신의 선물 UI
	public GameObject SummonCardPanel;
	//경호원 활성화 
	public GameObject FenceEnable_Sprite;
	
	//릴레이창
	public GameObject Special_RelayPanel;

	//급습 결과화면
	public GameObject SpecialResultPanel;
	//급습 랭킹
	public GameObject SpecialOrderPanel;
	//이벤트
	public GameObject DailyEvent_Panel;

	//간편이동
	public GameObject EasyMoveButton;
	/// <summary>
	/// Holder of the UActorVisibleUI component that InvisibleActor, VisibleActor and InitVisible
	/// forward to; it is read without a null check, so it must be assigned.
	/// </summary>
	public GameObject VisibleUI;
	
	/// <summary>
	/// Parameterless callbacks that the message-box methods store and that OnClicOK, OnClickCancel
	/// and OnClickExtra run after a button press.
	/// </summary>
	public delegate void Button_OK();
	public delegate void Button_Cancel();
	public delegate void Button_Extra();
	
	/// <summary>
	/// Result_Score, Result_Gold, Clear_Score and bSuccess are written by OnMissionResult and read
	/// by OnMissionStarDirect; until OnMissionResult runs they hold zero and false.
	/// </summary>
	int Result_Score = 0;
	int Result_Gold = 0;
	int Clear_Score = 0;
	bool bSuccess = false;
	bool bEventScore = false;
	
	//급습 결과 
	int Special_Result = 0;
	
	/// <summary>
	/// Set by OnSpecialResult to the "HighScore" child of SpecialResultPanel;
	/// OnSpecialHighScoreCheck does nothing while it is null.
	/// </summary>
	GameObject HighScore_Obj = null;
	
	/// <summary>
	/// The popup that the last message-box call opened; the click handlers hide this object before
	/// running their callback.
	/// </summary>
	GameObject Open_Msg_Box;
	Button_OK Fucn_OK;
	Button_Cancel Func_Cancel;
	Button_Extra Func_Extra;

	/// <summary>
	/// Info labels spawned by SetInfoLabel, used to stack a new label below the lowest one; entries
	/// are added there and removed only by Init.
	/// </summary>
	public List<GameObject> Infomation_Labels = new List<GameObject>();
	
	void Awake()
	{
		// With vSyncCount 0 the frame rate is set by targetFrameRate, and -1 asks for the
		// platform's default rate.
		QualitySettings.vSyncCount = 0;
		Application.targetFrameRate = -1;
		
		//서버와 동기화 & 최초 데이터 로드
		Global.ReqStageInit();
		
		// SystemSetting lets the device's own sleep timeout apply.
		Screen.sleepTimeout = SleepTimeout.SystemSetting;
	}
	
	void OnEnable()
	{
		// Runs on each enable, so every return to this scene starts with the popups hidden and the
		// info-label list empty.
		Init();
	}
	
	// Use this for initialization
	void Start () {
		// An interstitial ad is requested only when GameKakaoMode is false.
		if(Global.GameKakaoMode == false)
		{
			GameAdsManager.Instance.RequestInterstitial();
		}
	}
	
	// Update is called once per frame
	void Update () {
		//어플리케이션 종료
		if(Application.platform == RuntimePlatform.Android)
		{
			//esc 버튼 누르면 나가기.....
			if(Input.GetKey(KeyCode.Escape))
			{
				// GetKey is true on every frame the key is held, so the quit prompt request is
				// sent on each such frame; OnGameQuitResult receives the answer.
				UCommonMessageBoxTypeA.Instance.SendMsg(Global.GetUIText(Type_UIText.OUT_TEXT), UCommonMessageBoxTypeA.eMessageType.Message_OK_NO, OnGameQuitResult);
			}
		}
	}
	
	void OnGameQuitResult(bool result)
	{
		if(result == true)
		{
			GameQuit.Instance.GameQuitProcess();
		}
	}
	
	/// <summary>
	/// Hides each popup and overlay panel; EndPanel, StartPanel, TalkPanel and CharacterStatePanel
	/// are left as they are.
	/// </summary>
	void Init()
	{
		//팝업창
		NGUITools.SetActive(BoastDlgPanel, false);
		NGUITools.SetActive(MsgDlgOneBtnPanel, false);
		NGUITools.SetActive(MsgDlgTwoBtnPanel, false);
		NGUITools.SetActive(MsgDlgWeaponPanel, false);
		NGUITools.SetActive(MsgImgBtnPanel, false);
		NGUITools.SetActive(FriendSelectPanel, false);
		NGUITools.SetActive(ReSelectFriendPanel, false);
		
		NGUITools.SetActive(ResultPanel, false);
		
		NGUITools.SetActive(CountUI, 		false);
		NGUITools.SetActive(BossName, 		false);
		NGUITools.SetActive(SummonCardPanel, 		false);
		NGUITools.SetActive(FenceEnable_Sprite, 		false);
		NGUITools.SetActive(Special_RelayPanel, 		false);
		NGUITools.SetActive(SpecialResultPanel, 		false);
		NGUITools.SetActive(SpecialOrderPanel, 		false);
		NGUITools.SetActive(DailyEvent_Panel, false);
		NGUITools.SetActive(EasyMoveButton, 		false);
		
		//정보창 리스스트 클리어
		Infomation_Labels.Clear();
	}
	
	/// <summary>
	/// Unity calls this with true when the application goes to the background and with false when
	/// it comes back.
	/// </summary>
	void OnApplicationPause(bool state)
	{
		Debug.Log("OnApplicationPause");

		// Resuming does nothing here; the pause menu stays open until the player closes it.
		if(state == false)
			return;
		
		GameObject Root = GameObject.Find("UIGameRoot");
		if(null == Root) return;
		
		UPause Pause = Root.GetComponentInChildren<UPause>();
		if(null == Pause) return;
		
		// The player is made immortal before the tutorial and popup checks, so this happens even
		// when the pause menu is not opened.
		PlayerActor ingameplayer = Global.GetPlayerActor();
		if(ingameplayer != null)
			ingameplayer.OnPlayerImmotal();

		// During any tutorial state the pause menu is not opened.
		if(GameTutorialManager.Get.GetCurrentState() != Type_Tutorial.None)
		{
			return;
		}
		
		// The pause menu opens only when none of these popups is showing, so a dialog already on
		// screen is not covered by it.
		if(	!MsgDlgTwoBtnPanel.activeSelf && 
		   !MsgDlgOneBtnPanel.activeSelf && 
		   !MsgDlgWeaponPanel.activeSelf && 
		   !ResultPanel.activeSelf &&
		   !SpecialResultPanel.activeSelf &&
		   !Special_RelayPanel.activeSelf &&
		   !MsgImgBtnPanel.activeSelf && 
		   !SummonCardPanel.activeSelf && 
		   !FriendSelectPanel.activeSelf && 
		   !ReSelectFriendPanel.activeSelf && 
		   !BoastDlgPanel.activeSelf)
		{
			Pause.OnPause();
		}
	}
	
	/// <summary>
	/// Re-initialises the UGameSymbolEquip component on the "Symbols" child of UIGameRoot; it
	/// returns early when either object is missing.
	/// </summary>
	public void InitSymbolUI()
	{
		GameObject Root = GameObject.Find("UIGameRoot");
		if(null == Root) return;
		
		GameObject SymbolPanel = Global.GetChild(Root, "Symbols");
		if(null == SymbolPanel) return;
		
		UGameSymbolEquip SymbolUI = SymbolPanel.GetComponent<UGameSymbolEquip>();
		SymbolUI.Init();
	}
	
	/// <summary>
	/// 인게임 캐릭터 상태창 업데이트.
	/// </summary>
	public void UpdateCharacterPanel()
	{
		if(CharacterStatePanel != null)
		{
			UCharacterPoint character = CharacterStatePanel.GetComponent<UCharacterPoint>();
			if(null != character)
			{
				character.UpdatePoint();
			}
		}
	}


	/// <summary>
	/// Forwards bAdd to the character panel's gauge set-up; it does nothing when the panel or its
	/// UCharacterPoint is missing.
	/// </summary>
	public void InitHP(bool bAdd)
	{
		if(CharacterStatePanel != null)
		{
			UCharacterPoint character = CharacterStatePanel.GetComponent<UCharacterPoint>();
			if(null != character)
			{
				character.InitGauge(bAdd);
			}
		}
	}
	
	public void InitPortrait()
	{
		if(CharacterStatePanel != null)
		{
			UCharacterPoint character = CharacterStatePanel.GetComponent<UCharacterPoint>();
			if(null != character)
			{
				character.InitPortrait();
			}
		}
	}
	
	/// <summary>
	/// UI 인게임 캐릭터 상태창 체력 변경.
	/// </summary>
	public void UpdateHP()
	{
		if(CharacterStatePanel != null)
		{
			// The gauge takes a 0 to 1 ratio, so both values are cast to float before dividing;
			// for example 30 of 120 HP gives 0.25.
			float hpgauge_value = (float)Global.CurrentPlayerAttribute.CurrentCharHP / (float)Global.CurrentPlayerAttribute.MaxCharHP;
			UCharacterPoint character = CharacterStatePanel.GetComponent<UCharacterPoint>();
			if(null != character)
			{
				character.UpdateGauge(hpgauge_value);
			}	
		}
	}
	
	/// <summary>
	/// Shows the start banner for a wave, fills its sprite and labels for either a normal or a
	/// special stage, and schedules the next start step with Invoke.
	/// </summary>
	public void WaveStart()
	{
		// The daily event panel is shown only while an event type is set and its network step is
		// not done yet.
		if(Global.DailyEventType != Type_DailyEvent.None && !Global.NetWorkIsDoneDailyEvent)
		{
			NGUITools.SetActive(DailyEvent_Panel, true);
			
			UDailyEvent Event = DailyEvent_Panel.GetComponent<UDailyEvent>();
			if(null != Event)
			{
				Event.show();
			}
		}
		
		
		NGUITools.SetActive(StartPanel, true);

		// The "Mission" child is hidden later on special stages, where no mission text is shown.
		GameObject messageBtn = Global.GetChild(StartPanel , "Mission");
		
		UTweenStartUI[] tween = StartPanel.GetComponentsInChildren<UTweenStartUI>();
		for(int i = 0 ; i < tween.Length ; i++)
		{
			tween[i].InitScript();
		}
		
		UISprite[] Sprites =  StartPanel.GetComponentsInChildren<UISprite>();
		foreach(UISprite sprite in Sprites)
		{
			// Normal stages show the "Stage_Start01" sprite and special stages show
			// "Wave_Start01".
			if(sprite.name == "WaveSprite")
			{
				if(GameStageManager.Instance.GetSpecialStageManager == null)
				{
					sprite.spriteName = "Stage_Start01";
				}
				else
				{
					sprite.spriteName = "Wave_Start01";					
				}
			}	
		}
		
		UILabel[] labels = StartPanel.GetComponentsInChildren<UILabel>();
		foreach(UILabel label in labels)
		{
			switch(label.name)
			{
			case "Stage_Label":
				if(GameStageManager.Instance.GetSpecialStageManager != null)
				{
					label.text = GameStageManager.Instance.GetSpecialStageManager.CurStageNumber().ToString();
				
					if(messageBtn != null)
					{
						NGUITools.SetActive(messageBtn, false);
					}
				}
				else
				{
					label.text = GameStageManager.Instance.Get_MapLevel().ToString();
				}
				break;	
			case "MissionLabel":
				// The mission text comes from the stage table row for the current StageIndex; if
				// that row is missing the label keeps its previous text.
				DBC_Attribute_Stage data = DBC_Attribute_Stage.GetById(GameStageManager.Instance.StageIndex);
				if(data != null)
				{
					label.text = data.MissonScript_Eng;
				}
				break;	
			case "OKButtonLabel":
				label.text = Global.GetUIText(Type_UIText.INGAME_BUTTON_01);
				break;	
			case "MissionTitle":
				label.text =  Global.GetUIText(Type_UIText.UI_TEXT_295);
				break;
			}
		}
				
		
		// A normal stage auto-starts after 5 seconds unless OnGameStartBtn is pressed first.
		// Special stage 1 runs OnSpecialGameStartBtn after 2 seconds. Later special stages only
		// play the wave tween after 1 second.
		if(GameStageManager.Instance.GetSpecialStageManager == null)
		{
			Invoke("OnGameStartBtn" ,5.0f);
		}
		else if(GameStageManager.Instance.GetSpecialStageManager.CurStageNumber() == 1)
		{
			Invoke("OnSpecialGameStartBtn" ,2.0f);
		}	
		else
		{
			Invoke("OnSpecialStartWaveTween" ,1.0f);
		}
	}
	
	/// <summary>
	/// Starts the banner's exit tweens. It can be reached from a button press or from the 5-second
	/// Invoke set by WaveStart.
	/// </summary>
	public void OnGameStartBtn()
	{
		// Cancels the pending auto-start, so pressing the button early does not run this method a
		// second time.
		if(IsInvoking("OnGameStartBtn"))
		{
			CancelInvoke("OnGameStartBtn");
		}
		
		GameObject messageBtn = Global.GetChild(StartPanel , "MissionButton");
		if(messageBtn != null)
		{
			NGUITools.SetActive(messageBtn, false);
		}
		
		// Each position tween is enabled, rewound and toggled, so it plays again from its start
		// even if it already ran.
		TweenPosition[] tweens = StartPanel.GetComponentsInChildren<TweenPosition>();
		foreach(TweenPosition tween in tweens)
		{
				tween.enabled = true;
				tween.ResetToBeginning();
				tween.Toggle();
		}
	}
	
	/// <summary>
	/// Plays the special wave tween, then opens the friend selection half a second later through
	/// OnFirendSelect.
	/// </summary>
	public void OnSpecialGameStartBtn()
	{
		OnSpecialStartWaveTween();
		Invoke("OnFirendSelect" ,0.5f);
	}
	
	/// <summary>
	/// Runs the special-stage version of each UTweenStartUI on the start banner.
	/// </summary>
	public void OnSpecialStartWaveTween()
	{
		UTweenStartUI[] tween = StartPanel.GetComponentsInChildren<UTweenStartUI>();
		for(int i = 0 ; i < tween.Length ; i++)
		{
			tween[i].InitSpecialScript();
		}
	}
	
	///-------------------------------------종료화면 관련--------------------------
	public void ShowGameOver()
	{	
		// Shows EndPanel in its game-over form; ShowMissionFail and ShowMissionSuccess reuse the
		// same panel with another type.
		NGUITools.SetActive(EndPanel, true);
		UGameOver comp = EndPanel.GetComponent<UGameOver>();
		if(null != comp)
		{
			comp.InitGameOver(UGameOver.eGAMEOVER_TYPE.GAME_OVER , string.Empty);
		}
	}
	
	public void HideGameOver()
	{
		NGUITools.SetActive(EndPanel, false);
	}
	
	public void ShowMissionFail()
	{	
		NGUITools.SetActive(EndPanel, true);
		UGameOver comp = EndPanel.GetComponent<UGameOver>();
		if(null != comp)
		{
			// Only the mission-fail form gets a text, which is the current stage's fail script.
			comp.InitGameOver(UGameOver.eGAMEOVER_TYPE.MISSION_FAIL, GameClearManager.Instance.CurrentStageData.FailedScript_Eng);
		}
	}
	
	public void ShowMissionSuccess()
	{	
		NGUITools.SetActive(EndPanel, true);
		UGameOver comp = EndPanel.GetComponent<UGameOver>();
		if(null != comp)
		{
			comp.InitGameOver(UGameOver.eGAMEOVER_TYPE.STAGE_CLEAR, string.Empty);
		}
	}

	/// <summary>
	/// 결과창 오픈.
	/// </summary>
	public void OnMissionResult(bool bsuccess, int score_add, int gold_add)
	{
		// Example: base score 1000, stage clear score 500 and score_add 200 give Result_Score 1700
		// on success, and 1000 on failure. Gold is the result gold plus gold_add in both cases.
		Result_Gold = Global.CurrentGameResult.GetResultGold() + gold_add;
		Result_Score = Global.CurrentGameResult.GetCurrentScore();
		if(bsuccess == true)
		{
			Result_Score = Result_Score + Global.CurrentGameResult.GetClearStageScore() + score_add;
		}

		// bEventScore is true only when score_add is positive; it later lights the EventMark
		// sprite on a successful run.
		bEventScore = false;
		if(score_add > 0)
		{
			bEventScore = true;
		}

		// Clear_Score always includes score_add, even on failure, but it is only shown when
		// bSuccess is true.
		Clear_Score = Global.CurrentGameResult.GetClearStageScore() + score_add;
		bSuccess = bsuccess;

		NGUITools.SetActive(ResultPanel, true);
		GameObject Title = Global.GetChild(ResultPanel, "Result_Title");
		if(null != Title)
		{
			UISprite[] titles = Title.GetComponentsInChildren<UISprite>();
			foreach(UISprite title in titles)
			{
				if(title.name.Equals("Clear"))
				{
					title.enabled = bsuccess;
				}
				else if(title.name.Equals("Fail"))
				{
					// The "Clear" and "Fail" title sprites are set to opposite states, so exactly
					// one of them shows when both exist.
					title.enabled = !bsuccess ? true : false;
				}
			}
		}
		
		GameObject Event_Title = Global.GetChild(ResultPanel, "EventItem");
		if(null != Event_Title)
		{
			// The event-item title shows only when the stage result flag is on and at least one
			// event item was collected.
			bool bCheck = Global.CurrentGameResult.GetEventItemCount() > 0 ? true : false;
			NGUITools.SetActive(Event_Title, Global.EventResultStageItem && bCheck);
		}
		
		
		
		// Copy of the server rank list, so adding the player's own entry and sorting never change
		// Global.CurrentPlayerInfo.UserRank.
		List<ClientScoreData> Score_List = new List<ClientScoreData>(Global.CurrentPlayerInfo.clientScoreList);

		
		
		// The player's own entry for the rank list, holding either this run's score or the stored
		// high score, whichever is higher.
		ClientScoreData my_data = new ClientScoreData();
		my_data.KakaoID 	= Global.CurrentPlayerInfo.kakaoID;

		bool bHighScore = false;
		//최고기록 한적이 있다...
		if(Result_Score > Global.CurrentPlayerInfo.user.HighScore)
		{
			// A higher score is written into the player's stored HighScore at once, and the friend
			// rank data is refreshed from it.
			bHighScore = true;
			my_data.Score		= Result_Score;
			
			Global.CurrentPlayerInfo.user.HighScore = Result_Score;
			GamePlayerListManager.Instance.UpdateFriendRankData();
		}
		else
		{
			my_data.Score 		= Global.CurrentPlayerInfo.user.HighScore;
		}
		
		// Adding the player's entry lets the sort below place the player among the other scores.
		Score_List.Add(my_data);
		
		GameObject Mission = Global.GetChild(ResultPanel , "DailyEvent");
		if(null != Mission)
		{
			UILabel Event_Label = Mission.GetComponentInChildren<UILabel>();
			// The daily-event line is shown only on success, while an event type is set and its
			// network step is not done.
			if(Global.DailyEventType != Type_DailyEvent.None && !Global.NetWorkIsDoneDailyEvent && bsuccess == true)
			{							
				NGUITools.SetActive(Mission ,true);
				
				if(null != Event_Label)
				{
					Event_Label.text = string.Empty;
				}
												
				switch(Global.DailyEventType)
				{
				case Type_DailyEvent.GoldDay:
				case Type_DailyEvent.RuneDay:
				case Type_DailyEvent.UnlimitMagneticDay:
				case Type_DailyEvent.LotteryDay:
				case Type_DailyEvent.CompositionDay:
				case Type_DailyEvent.KeyDay:
				case Type_DailyEvent.PayBackDay:
				case Type_DailyEvent.OverHighScoreDay:
				case Type_DailyEvent.HeartDay:
				case Type_DailyEvent.FriendShipDay:					
				case Type_DailyEvent.FenceUpItemDay:					
				case Type_DailyEvent.HealthUpItemDay:	
				case Type_DailyEvent.SkillDay:	
				case Type_DailyEvent.EnchantDay:	
				case Type_DailyEvent.RelayDay:					
					// These event types show the event's plain result script with no values filled
					// in.
					DBC_Message_Event data = DBC_Message_Event.First(d => d.EventType == (int)Global.DailyEventType);
					if(data != null && null != Event_Label)
					{
						Event_Label.text = data.ResultScriptNormal_Eng;
					}
					break;
				case Type_DailyEvent.StageScoreDay:
					DBC_Message_Event data1 = DBC_Message_Event.First(d => d.EventType == (int)Global.DailyEventType);
					if(data1 != null && null != Event_Label && Global.DailyEvents != null)
					{
						// {0} in the script receives the score in my_data, which is the higher of
						// this run and the stored high score.
						Event_Label.text = string.Format(data1.ResultScriptNormal_Eng, my_data.Score);
					}
					break;	
				case Type_DailyEvent.TotalScoreDay:
					DBC_Message_Event data2 = DBC_Message_Event.First(d => d.EventType == (int)Global.DailyEventType);
					if(data2 != null && null != Event_Label && Global.DailyEvents != null)
					{
						
						// The event's running total is looked up in Global.DailyEvents by event
						// type; if it is not found the event line is hidden.
						int index = Global.DailyEvents.FindIndex(d => d.Key == Global.DailyEventType);
						if(index != -1)
						{
							var total_data = Global.DailyEvents[index];
							Event_Label.text = string.Format(data2.ResultScriptNormal_Eng, Global.FormatWithComma(total_data.Value));
						}
						else
						{
							NGUITools.SetActive(Mission ,false);
						}
					}
					break;	
				case Type_DailyEvent.KillDay:
				case Type_DailyEvent.BossKillDay:
				case Type_DailyEvent.PlayCountDay:
					DBC_Message_Event data3 = DBC_Message_Event.First(d => d.EventType == (int)Global.DailyEventType);
					if(data3 != null && null != Event_Label && Global.DailyEvents != null)
					{
						int index = Global.DailyEvents.FindIndex(d => d.Key == Global.DailyEventType);
						if(index != -1)
						{
							var total_data = Global.DailyEvents[index];
							Event_Label.text = string.Format(data3.ResultScriptNormal_Eng, total_data.Value);
						}
						else
						{
							NGUITools.SetActive(Mission ,false);
						}
					}
					break;
				}
			}
			else 
			{
				NGUITools.SetActive(Mission ,false);
			}
		}
		
		//랭킹 공통 부분(별 초기화...)
		GameObject RankObject = Global.GetChild(ResultPanel , "Rank");	
		// Every "EnableStar" child is switched off here; StarDirect turns them on again one by one
		// after a successful run.
		GameObject StarObject = Global.GetChild(ResultPanel , "Star");		
		if(null != StarObject)
		{
			List<GameObject> starenables = new List<GameObject>();
			starenables.Clear();
			Global.CollectChildren(StarObject , "EnableStar" , ref starenables);
			foreach(GameObject starenable in starenables)
			{
				NGUITools.SetActive(starenable, false);
			}
		}
		
		GameObject EventMark = Global.GetChild(ResultPanel , "EventMark");
		if(null != EventMark)
		{
			UISprite mark_sprite = EventMark.GetComponent<UISprite>();
			if(null != mark_sprite)
			{
				mark_sprite.enabled = false;
				// Each mark sprite starts hidden and is shown only on success, for the event bonus
				// or the artifact bonus.
				if(bSuccess && bEventScore)
				{
					mark_sprite.enabled = true;
				}
			}
		}
		
		GameObject ArtifactMark = Global.GetChild(ResultPanel , "ArtifactMark");
		if(null != ArtifactMark)
		{
			UISprite mark_sprite = ArtifactMark.GetComponent<UISprite>();
			if(null != mark_sprite)
			{
				mark_sprite.enabled = false;
				if(bSuccess && PlayerArtifact.IsArtifactScore() == true )
				{
					mark_sprite.enabled = true;
				}
			}
		}
		
		//골드 
		GameObject GoldCount = Global.GetChild(ResultPanel , "AddGoldCount");
		// The "+gold" and rune "+count" labels start hidden; OnMissionStarDirect shows those that
		// have a positive difference.
		if(null != GoldCount)			
		{
			NGUITools.SetActive(GoldCount, false);
		}
		
		//체력 크리스탈
		List<GameObject> CrystalCounts = new List<GameObject>();
		Global.CollectChildren(ResultPanel , "AddRunCount" , ref CrystalCounts);
		foreach(GameObject CrystalCount in CrystalCounts)
		{
			NGUITools.SetActive(CrystalCount, false);
		}
		
		
		// Passing true includes labels under inactive objects, so hidden labels also get their
		// text.
		UILabel[] labels_all = ResultPanel.GetComponentsInChildren<UILabel>(true);
		foreach(UILabel label_all in labels_all)
		{
			switch(label_all.name)
			{
			case "Kill_Bonus_Title":
				label_all.text = Global.GetUIText(Type_UIText.UI_TEXT_297);

				break;
			case "Stage_Bonus_Title":
				label_all.text = Global.GetUIText(Type_UIText.UI_TEXT_298);
				break;
			}
		}
		
		
		//실패했을 경우 요기까지만...하고 끝낸다.
		if(bSuccess == false)
		{
            // On failure the three rank slots are hidden and the method returns before the rank
            // list is built and the scale tween runs.
            if (null != RankObject) 
            {
                for(int i = 1 ; i <= 3 ; i++)
                {
                    string rank_name = "Rank"+ i.ToString();
                    GameObject rank_object = Global.GetChild(RankObject , rank_name);
                    if(null != rank_object)
                    {			
                        NGUITools.SetActive(rank_object, false);
                    }                     
                }
            }
			
			return;
		}
			
		// The rank slots are filled only when the server score list exists and the panel has a
		// "Rank" child.
		if(null != Global.CurrentPlayerInfo.clientScoreList && null != RankObject)
		{
			//정렬
			if(Score_List.Count > 1)
			{
				// Sorts by score, highest first, so index 0 is first place.
				Score_List.Sort((ClientScoreData s1, ClientScoreData s2)=>
                                { return s2.Score.CompareTo(s1.Score);});
			}
			
			//자기 자신 인덱스 찾기.
			int my_client_index = Score_List.FindIndex(d => d.KakaoID == my_data.KakaoID);			
			List<ClientScoreData> client_list = new List<ClientScoreData>(); 
			client_list.Clear();
			
			//자기자신을 포함한 3개 데이터를 가져옴.			
			if(my_client_index == 0)
			{
				// When the player is first, the window is the top three; with only two entries it
				// is the whole list.
				if(Score_List.Count >= 3)
				{
					client_list = Score_List.GetRange(0, 3);
				}
				else
				{
					client_list = Score_List;
				}
			}
			else if(my_client_index == Score_List.Count - 1)
			{
				
				// When the player is last, the window is the player and the two entries above, for
				// example indexes 3 to 5 in a list of six.
				if(Score_List.Count >= 3)
				{
					client_list = Score_List.GetRange(my_client_index - 2, 3);
				}
				else
				{
					client_list = Score_List;
				}
			}
			else
			{
				// When the player is in the middle, the window is one entry above the player, the
				// player, and one entry below.
				if(Score_List.Count >= my_client_index + 1)
				{
					client_list = Score_List.GetRange(my_client_index - 1, 3);
				}
				else
				{
					client_list = Score_List.GetRange(my_client_index - 1, 2);
				}
			}
			
			//사이즈가 3미만일경우 
			for(int i = 3 ; i > client_list.Count ; i--)
			{
				// Slots beyond the window size are hidden; for a window of two only Rank3 is
				// hidden.
				string rank_name = "Rank"+ i.ToString();
				GameObject rank_object = Global.GetChild(RankObject , rank_name);
				if(null != rank_object)
				{			
					NGUITools.SetActive(rank_object, false);
				}
			}
					 	
			//내 꺼 인덱스 찾기
			int rank_index = client_list.FindIndex(d => d.KakaoID == Global.CurrentPlayerInfo.kakaoID);
			//내가 몇등인지 
			int playerRank = my_client_index + 1;
			
			//랭킹 창 세팅하기
			for(int i = 0 ; i < client_list.Count ; i++)
			{
				// Slot Rank1 to Rank3 is filled in window order, so the player's slot matches the
				// player's position in the window.
				string rank_name = "Rank"+ (i+ 1).ToString();
				GameObject rank_object = Global.GetChild(RankObject , rank_name);
				if(null == rank_object)
				{
					continue;
				}
				
				NGUITools.SetActive(rank_object, true);
				UResulKakaoSet resulkakao = rank_object.GetComponent<UResulKakaoSet>();
				if(null == resulkakao)
				{
					continue;
				}
					
				
				if(client_list[i].KakaoID == Global.CurrentPlayerInfo.kakaoID)
				{
					ClientFriendData friend = new ClientFriendData();
					friend.data 		= Global.CurrentPlayerInfo.user;
					friend.NickName 	= Global.CurrentPlayerInfo.GetKakaoNickName();
					// Global.CurrentPlayerInfo.Score was already raised to Result_Score above when a
					// new high score was set, so this comparison is false by now and the stored
					// best score is what is shown.
					if(Result_Score > Global.CurrentPlayerInfo.user.HighScore)
					{
						resulkakao.SetKakaoData(friend, playerRank, Result_Score);
					}
					else
					{
						resulkakao.SetKakaoData(friend, playerRank, Global.CurrentPlayerInfo.user.HighScore);
					}
				}
				else
				{
					// Ranks of the other entries count from the player's rank; with playerRank 5
					// and the player at window index 1, index 0 shows 4 and index 2 shows 6.
					int current_rank = playerRank + i - rank_index;
					resulkakao.SetKakaoData(client_list[i].KakaoID, current_rank,client_list[i].Score);
				}
			}
			
			//새롭게 신기록을 세우고 내 다음 등수의 등수는 ? 이어야한다.
			if(bHighScore == true && client_list.Count > rank_index + 1)
			{
				// After a new high score, the entry just below the player is stored as ScoreID;
				// ScoreBoast later reads it to offer a boast against that friend.
				GameClearManager.Instance.ScoreBoastEnabled = true;
				GameClearManager.Instance.ScoreID = client_list[rank_index+1].KakaoID;
			}
		}
		
		// The open animation is rewound and played again, so it runs each time the panel is
		// rebuilt.
		TweenScale scale = ResultPanel.GetComponent<TweenScale>();
		if(null != scale)
		{
			scale.ResetToBeginning();
			scale.Toggle();
		}
	}

	//스테이지 결과창
	public void OnMissionStarDirect()
	{
		// Fills the result panel with the values that OnMissionResult stored, then starts the star
		// animation on success; OnMissionResult must run first.
		UILabel[] labels = ResultPanel.GetComponentsInChildren<UILabel>(true);
		foreach(UILabel label in labels)
		{
			switch(label.name)
			{			
			case "ConfirmBtnLabel":
				label.text = Global.GetUIText(Type_UIText.INGAME_BUTTON_01);;
				break;			
			case "Level":
				label.text = GameClearManager.Instance.CurrentStageData.Map_Level.ToString();
				break;
			case "Score_Result_Title":
				label.text =Global.GetUIText(Type_UIText.INGAME_TEXT_03) + " : ";
				break;	
			case "Score_Result":
				// On success the score counts up through UTextDirect when that component is
				// present. On failure the plain score is shown followed by the fail text.
				if(bSuccess == true)
				{
					UTextDirect textdiirect =(label.gameObject).GetComponent<UTextDirect>();
					if(null != textdiirect)
					{
						textdiirect.SetTextDirect(Result_Score);
					}
					else
					{
						label.text = Global.FormatWithComma(Result_Score);
					}
				}
				if(bSuccess == false)
				{
					label.text = Global.FormatWithComma(Result_Score)  + " " +  Global.GetUIText(Type_UIText.FAIL_USE_TEXT_02);
				}
				break;			
			case "Base_Score":
				UTextDirect textdiirect1 =(label.gameObject).GetComponent<UTextDirect>();
				if(null != textdiirect1)
				{
					textdiirect1.SetTextDirect(Global.CurrentGameResult.GetCurrentScore());
				}
				else
				{
					label.text = Global.FormatWithComma(Global.CurrentGameResult.GetCurrentScore());
				}
				break;		
			case "Stage_Bonus_Score":
				// The bonus label starts at "0" and only counts up to Clear_Score on success.
				label.text = "0";
				UTextDirect textdiirect2 =(label.gameObject).GetComponent<UTextDirect>();
				if(null != textdiirect2)
				{
					if(bSuccess == true)
					{
						textdiirect2.SetTextDirect(Clear_Score);
					}
				}
				else
				{
					if(bSuccess == true)
					{
						label.text = Global.FormatWithComma(Clear_Score);						
					}
				}
				break;
			case "Gold_Result":
				UTextDirect textdiirect5 =(label.gameObject).GetComponent<UTextDirect>();
				if(null != textdiirect5)
				{
					textdiirect5.SetTextDirect(Result_Gold);
				}
				else
				{
					label.text = Global.FormatWithComma(Result_Gold);
				}
				break;
			case "AddGoldCount":
				// This difference equals the gold_add passed to OnMissionResult as long as the
				// result gold has not changed since then; for example 150 minus 100 shows "+50".
				int gold_add = Result_Gold - Global.CurrentGameResult.GetResultGold();
				if(gold_add > 0)
				{
					NGUITools.SetActive(label.gameObject, true);
					label.text = "+" + gold_add.ToString();
				}
				else
				{
					NGUITools.SetActive(label.gameObject, false);
				}
				break;
			case "Gold_Result_Title":
				label.text = Global.GetUIText(Type_UIText.INGAME_TEXT_07);
				break;			
			case "Rune_Blue_Count":
				// Gained is this run's blue rune count and held is the player's stored count. For
				// held 10 and gained 3, "+7" is shown and the label shows 10.
				int get_blue_count = Global.CurrentGameResult.GetRunCount((int)Type_Item.Rune_Blue);
				int blue_count = Global.CurrentPlayerInfo.bluestone;
				
				GameObject AddRunCount_Blue = Global.GetChild(label.gameObject , "AddRunCount");
				if(null != AddRunCount_Blue )
				{
					if(blue_count > get_blue_count)
					{
						NGUITools.SetActive(AddRunCount_Blue, true);
						UILabel AddRunCount_Blue_Label = AddRunCount_Blue.GetComponent<UILabel>();
						if(null != AddRunCount_Blue_Label)
						{
							AddRunCount_Blue_Label.text = "+" + (blue_count - get_blue_count).ToString();
						}
					}
					else
					{
						NGUITools.SetActive(AddRunCount_Blue, false);
					}
				}
				
				// A stored count of zero is replaced by this run's count, so the label shows what
				// was gained; the other rune cases follow the same steps.
				if(blue_count ==  0)
				{
					blue_count = get_blue_count;
				}
				
				UTextDirect textdiirect55 =(label.gameObject).GetComponent<UTextDirect>();
				if(null != textdiirect55)
				{
					textdiirect55.SetTextDirect(blue_count);
				}
				else
				{
					label.text = blue_count.ToString();
				}
				break;
			case "Rune_Gold_Count":
				int get_gold_count = Global.CurrentGameResult.GetRunCount((int)Type_Item.Rune_Gold);
				int gold_count = Global.CurrentPlayerInfo.goldstone;
				
				GameObject AddRunCount_Gold = Global.GetChild(label.gameObject , "AddRunCount");
				if(null != AddRunCount_Gold )
				{
					if(gold_count > get_gold_count)
					{
						NGUITools.SetActive(AddRunCount_Gold, true);
						UILabel AddRunCount_Gold_Label = AddRunCount_Gold.GetComponent<UILabel>();
						if(null != AddRunCount_Gold_Label)
						{
							AddRunCount_Gold_Label.text = "+" + (gold_count - get_gold_count).ToString();
						}
					}
					else
					{
						NGUITools.SetActive(AddRunCount_Gold, false);
					}
				}
				
				if(gold_count ==  0)
				{
					gold_count = get_gold_count;
				}
				
				UTextDirect textdiirect66 =(label.gameObject).GetComponent<UTextDirect>();
				if(null != textdiirect66)
				{
					textdiirect66.SetTextDirect(gold_count);
				}
				else
				{
					label.text = gold_count.ToString();
				}
				break;
			case "Rune_Green_Count":
				int get_green_count = Global.CurrentGameResult.GetRunCount((int)Type_Item.Rune_Green);
				int green_count = Global.CurrentPlayerInfo.greenstone;
				
				GameObject AddRunCount_Green = Global.GetChild(label.gameObject , "AddRunCount");
				if(null != AddRunCount_Green )
				{
					if(green_count > get_green_count)
					{
						NGUITools.SetActive(AddRunCount_Green, true);
						UILabel AddRunCount_Green_Label = AddRunCount_Green.GetComponent<UILabel>();
						if(null != AddRunCount_Green_Label)
						{
							AddRunCount_Green_Label.text = "+" + (green_count - get_green_count).ToString();
						}
					}
					else
					{
						NGUITools.SetActive(AddRunCount_Green, false);
					}
				}
				
				if(green_count ==  0)
				{
					green_count = get_green_count;
				}
				
				
				UTextDirect textdiirect7 =(label.gameObject).GetComponent<UTextDirect>();
				if(null != textdiirect7)
				{
					textdiirect7.SetTextDirect(green_count);
				}
				else
				{
					label.text = green_count.ToString();
				}
				break;
			case "Rune_Grey_Count":
				int get_grey_count = Global.CurrentGameResult.GetRunCount((int)Type_Item.Rune_Grey);
				int grey_count = Global.CurrentPlayerInfo.greystone;
				
				GameObject AddRunCount_Grey = Global.GetChild(label.gameObject , "AddRunCount");
				if(null != AddRunCount_Grey )
				{
					if(grey_count > get_grey_count)
					{
						NGUITools.SetActive(AddRunCount_Grey, true);
						UILabel AddRunCount_Grey_Label = AddRunCount_Grey.GetComponent<UILabel>();
						if(null != AddRunCount_Grey_Label)
						{
							AddRunCount_Grey_Label.text = "+" + (grey_count - get_grey_count).ToString();
						}
					}
					else
					{
						NGUITools.SetActive(AddRunCount_Grey, false);
					}
				}
				
				if(grey_count ==  0)
				{
					grey_count = get_grey_count;
				}
				
				UTextDirect textdiirect8 =(label.gameObject).GetComponent<UTextDirect>();
				if(null != textdiirect8)
				{
					textdiirect8.SetTextDirect(grey_count);
				}
				else
				{
					label.text = grey_count.ToString();
				}
				break;
			case "Rune_Purple_Count":
				int get_purple_count = Global.CurrentGameResult.GetRunCount((int)Type_Item.Rune_Purple);
				int purple_count = Global.CurrentPlayerInfo.purplestone;
				
				GameObject AddRunCount_Purple = Global.GetChild(label.gameObject , "AddRunCount");
				if(null != AddRunCount_Purple )
				{
					if(purple_count > get_purple_count)
					{
						NGUITools.SetActive(AddRunCount_Purple, true);
						UILabel AddRunCount_Purple_Label = AddRunCount_Purple.GetComponent<UILabel>();
						if(null != AddRunCount_Purple_Label)
						{
							AddRunCount_Purple_Label.text = "+" + (purple_count - get_purple_count).ToString();
						}
					}
					else
					{
						NGUITools.SetActive(AddRunCount_Purple, false);
					}
				}
				
				if(purple_count ==  0)
				{
					purple_count = get_purple_count;
				}
				
				
				UTextDirect textdiirect9 =(label.gameObject).GetComponent<UTextDirect>();
				if(null != textdiirect9)
				{
					textdiirect9.SetTextDirect(purple_count);
				}
				else
				{
					label.text = purple_count.ToString();
				}
				break;
			case "Rune_Red_Count":
				int get_red_count = Global.CurrentGameResult.GetRunCount((int)Type_Item.Rune_Red);
				int red_count = Global.CurrentPlayerInfo.recvRuneCount;
				
				GameObject AddRunCount_Red = Global.GetChild(label.gameObject , "AddRunCount");
				if(null != AddRunCount_Red )
				{
					if(red_count > get_red_count)
					{
						NGUITools.SetActive(AddRunCount_Red, true);
						UILabel AddRunCount_Red_Label = AddRunCount_Red.GetComponent<UILabel>();
						if(null != AddRunCount_Red_Label)
						{
							AddRunCount_Red_Label.text = "+" + (red_count - get_red_count).ToString();
						}
					}
					else
					{
						NGUITools.SetActive(AddRunCount_Red, false);
					}
				}
				
				if(red_count ==  0)
				{
					red_count = get_red_count;
				}
				
				UTextDirect textdiirect10 =(label.gameObject).GetComponent<UTextDirect>();
				if(null != textdiirect10)
				{
					textdiirect10.SetTextDirect(red_count);
				}
				else
				{
					label.text = red_count.ToString();
				}
				break;		
			case "EventItemLabel":
				int event_count  = Global.CurrentGameResult.GetEventItemCount();
				// The event-item text is set only when items were collected and the stage result
				// flag is on; otherwise the label keeps its previous text.
				if(event_count > 0 && Global.EventResultStageItem == true)
				{
					label.text = string.Format(Global.GetUIText(Type_UIText.WEAPON_TEXT_11), event_count);
				}
				break;
			}
		}
		
		// The fail comment shows only on failure, with its "Ment" label set to the fail text.
		GameObject Fail_Commet =Global.GetChild(ResultPanel, "FailCommet");

		if(null != Fail_Commet)
		{
			if(bSuccess == true)
			{
				NGUITools.SetActive(Fail_Commet, false);
			}
			else
			{
				NGUITools.SetActive(Fail_Commet, true);
				UILabel[] Fail_Commet_Labels = Fail_Commet.GetComponentsInChildren<UILabel>();
				foreach(UILabel Fail_Commet_Label in Fail_Commet_Labels)
				{
					switch(Fail_Commet_Label.name)
					{
					case "Ment":
						Fail_Commet_Label.text = Global.GetUIText(Type_UIText.UI_TEXT_106);
						break;
					}
				}
			}
		}

		// The star animation runs only on success.
		if(bSuccess == false) return;
		
		int StarCount = 0;
		// The star count comes from the final score measured against the stage's perfect score.
		StarCount = Global.CurrentPlayerInfo.CalculateStarScore(Result_Score, GameClearManager.Instance.Stage.PerfectScore);

		StartCoroutine(StarDirect(StarCount));
	}

	/// <summary>
	/// Turns on stars "EnableStar1" up to "EnableStar" plus count, in order, each one after a wait
	/// of its own tween duration; missing stars are skipped.
	/// </summary>
	private IEnumerator StarDirect(int count)
	{
		GameObject StarObject = Global.GetChild(ResultPanel, "Star");
		if(StarObject != null)
		{
			List<GameObject> EnableStars = new List<GameObject>();
			EnableStars.Clear();
			
			Global.CollectChildren(StarObject , "EnableStar" , ref EnableStars);
			
			// Stars are found by name and not by list order, so the child order under "Star" does
			// not matter.
			for(int i = 1; i <= count ; i++)
			{
				string star_name = "EnableStar" + i.ToString();

				GameObject obj = EnableStars.Find(d => (d.name.Equals(star_name)) == true);
				if(null == obj)
					continue;

				TweenScale tween = obj.GetComponent<TweenScale>();
				
				// The wait comes before the star is shown, so each star appears one tween length
				// after the one before it.
				yield return new WaitForSeconds(tween.duration);
				
				NGUITools.SetActive(obj, true);
				
				if(null != tween)
				{
					tween.ResetToBeginning();
					tween.Toggle();
				}
			}
		}
	}

	/// <summary>
	/// 급습 결과창.
	public void OnSpecialResult(int score_add, int gold_add)
	{
		// Builds the special-stage result panel from the result score and gold plus the given
		// bonuses; rune counts show this run's counts only.
		NGUITools.SetActive(SpecialResultPanel, true);
		
		// Special stages use GetResultScore rather than GetCurrentScore plus a clear bonus as in
		// OnMissionResult.
		int result_score = Global.CurrentGameResult.GetResultScore() + score_add;
		int result_gold = Global.CurrentGameResult.GetResultGold() + gold_add;
		
		// Saved so that OnSpecialHighScoreCheck can compare it with the player's stored rank
		// score.
		Special_Result = result_score;
		
		// Starts hidden; OnSpecialHighScoreCheck shows it only when the new score beats the stored
		// one.
		HighScore_Obj = Global.GetChild(SpecialResultPanel, "HighScore");
		
		if(null != HighScore_Obj)
		{
			NGUITools.SetActive(HighScore_Obj, false);
		}
		
		TweenScale scale = ResultPanel.GetComponent<TweenScale>();
		if(null != scale)
		{
			scale.ResetToBeginning();
			scale.Toggle();
		}
		
		UILabel[] labels = SpecialResultPanel.GetComponentsInChildren<UILabel>();
		foreach(UILabel label in labels)
		{
			switch(label.name)
			{
			case "Score_Result_Title":
				label.text = Global.GetUIText(Type_UIText.INGAME_TEXT_03);
				break;
			case "Score_Result":
				UTextDirect textdiirect =(label.gameObject).GetComponent<UTextDirect>();
				if(null != textdiirect)
				{
					textdiirect.SetTextDirect(result_score);
				}
				else
				{
					label.text = Global.FormatWithComma(result_score);
				}
				break;
			case "Gold_Result":
				UTextDirect textdiirect1 =(label.gameObject).GetComponent<UTextDirect>();
				if(null != textdiirect1)
				{
					textdiirect1.SetTextDirect(result_gold);
				}
				else
				{
					label.text = Global.FormatWithComma(result_gold);
				}
				break;
			case "Gold_Result_Title":
				label.text = Global.GetUIText(Type_UIText.INGAME_TEXT_07);
				break;			
			case "Rune_Blue_Count":
				UTextDirect textdiirect2 =(label.gameObject).GetComponent<UTextDirect>();
				if(null != textdiirect2)
				{
					textdiirect2.SetTextDirect(Global.CurrentGameResult.GetRunCount((int)Type_Item.Rune_Blue));
				}
				else
				{
					label.text = Global.CurrentGameResult.GetRunCount((int)Type_Item.Rune_Blue).ToString();
				}
				break;
			case "Rune_Gold_Count":
				UTextDirect textdiirect3 =(label.gameObject).GetComponent<UTextDirect>();
				if(null != textdiirect3)
				{
					textdiirect3.SetTextDirect(Global.CurrentGameResult.GetRunCount((int)Type_Item.Rune_Gold));
				}
				else
				{
					label.text = Global.CurrentGameResult.GetRunCount((int)Type_Item.Rune_Gold).ToString();
				}
				break;
			case "Rune_Green_Count":
				UTextDirect textdiirect4 =(label.gameObject).GetComponent<UTextDirect>();
				if(null != textdiirect4)
				{
					textdiirect4.SetTextDirect(Global.CurrentGameResult.GetRunCount((int)Type_Item.Rune_Green));
				}
				else
				{
					label.text = Global.CurrentGameResult.GetRunCount((int)Type_Item.Rune_Green).ToString();
				}
				break;
			case "Rune_Grey_Count":
				UTextDirect textdiirect5 =(label.gameObject).GetComponent<UTextDirect>();
				if(null != textdiirect5)
				{
					textdiirect5.SetTextDirect(Global.CurrentGameResult.GetRunCount((int)Type_Item.Rune_Grey));
				}
				else
				{
					label.text = Global.CurrentGameResult.GetRunCount((int)Type_Item.Rune_Grey).ToString();
				}
				break;
			case "Rune_Purple_Count":
				UTextDirect textdiirect6 =(label.gameObject).GetComponent<UTextDirect>();
				if(null != textdiirect6)
				{
					textdiirect6.SetTextDirect(Global.CurrentGameResult.GetRunCount((int)Type_Item.Rune_Purple));
				}
				else
				{
					label.text = Global.CurrentGameResult.GetRunCount((int)Type_Item.Rune_Purple).ToString();
				}
				break;
			case "Rune_Red_Count":
				UTextDirect textdiirect7 =(label.gameObject).GetComponent<UTextDirect>();
				if(null != textdiirect7)
				{
					textdiirect7.SetTextDirect(Global.CurrentGameResult.GetRunCount((int)Type_Item.Rune_Red));
				}
				else
				{
					label.text = Global.CurrentGameResult.GetRunCount((int)Type_Item.Rune_Red).ToString();
				}
				break;
			case "Ment":
				label.text = Global.GetUIText(Type_UIText.UI_TEXT_307);
				break;
			case "ConfirmLabel":
				label.text = Global.GetUIText(Type_UIText.INGAME_BUTTON_01);
				break;
			}
		}
	}
	
	/// <summary>
	/// 급습 결과창, - 오픈후 하이스코어 갱신이 되면 하이스코어 달성 이미지 출력.
	public void OnSpecialHighScoreCheck()
	{
		// Does nothing before OnSpecialResult has found HighScore_Obj, or when the player has no
		// entry in the player list.
		if(null != HighScore_Obj )
		{
			ClientUserScoreInfo info = GamePlayerListManager.Instance.FindData(Global.CurrentPlayerInfo.kakaoID);
			
			if(info != null)
			{
				// A result equal to the stored score does not count as a new high score.
				if(Special_Result > info.mClientScoreData.Score)
				{
					NGUITools.SetActive(HighScore_Obj, true);
					
					TweenScale scale = HighScore_Obj.GetComponent<TweenScale>();
					if(null != scale)
					{
						scale.ResetToBeginning();
						scale.Toggle();
					}
				}
			}
		}
	}
	
	/// <summary>
	/// 급습 랭킹 표기창
	public void OnSpecialResultOrderInit()
	{
		// The order panel is made active so GetComponentsInChildren can find its labels and
		// component, and it is hidden again at the end.
		NGUITools.SetActive(SpecialResultPanel, false);
		NGUITools.SetActive(SpecialOrderPanel, true);
		
		UILabel[] labels = SpecialOrderPanel.GetComponentsInChildren<UILabel>();
		foreach(UILabel label in labels)
		{
			switch(label.name)
			{
			case "RankInfoLabel":
				label.text = Global.GetUIText(Type_UIText.RANKING_TITLE_03);
				break;
			case "TitleLabel":
				label.text = Global.GetUIText(Type_UIText.RANKING_TITLE_01);
				break;
			case "RankTopLabel":
				label.text = Global.GetUIText(Type_UIText.RANKING_TITLE_02);
				break;
			case "MentLabel":
				label.text = Global.GetUIText(Type_UIText.RANKING_TEXT_01);
				break;
			case "ConfirmLabel":
				label.text = Global.GetUIText(Type_UIText.NOTICEVIEW_02);
				break;
			}
		}	
		
		USpecialOrders uspecial_ordr = SpecialOrderPanel.GetComponentInChildren<USpecialOrders>();
		if(null != uspecial_ordr)
		{
			// SavePreOder is called while the panel is briefly active; OnSpecialResultOrder later
			// shows the panel and refreshes the order.
			uspecial_ordr.SavePreOder();			
		}
		
		NGUITools.SetActive(SpecialOrderPanel, false);
	}
	
	
	/// <summary>
	///  급습 랭킹창
	public void OnSpecialResultOrder()
	{
		// Shows the special ranking panel and has its USpecialOrders component refresh the order.
		NGUITools.SetActive(SpecialOrderPanel, true);
		
		USpecialOrders uspecial_ordr = SpecialOrderPanel.GetComponentInChildren<USpecialOrders>();
		if(null != uspecial_ordr)
		{
			uspecial_ordr.RefreshOrder();
		}
	}
	
	public void SetRescueTalk(string talk)
	{
		// Forwards the rescue text to the UTalk on TalkPanel; nothing happens when either is
		// missing. SetTalk does the same for normal talk.
		if(null == TalkPanel)
		{
			return;
		}
		
		UTalk ui = TalkPanel.GetComponent<UTalk>();
		if(null == ui)
		{
			return;
		}
		
		ui.SetRescueTalk(talk);
	}

	public void SetTalk(string talk)
	{
		if(null == TalkPanel)
		{
			return;
		}
		
		UTalk ui = TalkPanel.GetComponent<UTalk>();
		if(null == ui)
		{
			return;
		}
		
		ui.SetTalk(talk);
	}
	
	//몬스터 라전트 도착 메세지
	public void ViewDanagerMessage(float view_time)
	{
		// Shows the "Danger_Msg" object under UIGameRoot for view_time; the value is set on the
		// component before ViewMsg is called.
		GameObject Root = GameObject.Find("UIGameRoot");
		if(null == Root)
			return;
		
		GameObject DangerMsg = Global.GetChild(Root , "Danger_Msg");
		if(null == DangerMsg)
			return;
		
		UDangerMsg DangerMessage = DangerMsg.GetComponent<UDangerMsg>();
		if(null != DangerMessage)
		{
			DangerMessage.view_time = view_time;
			DangerMessage.ViewMsg();
		}	
	}
	
	//몬스터 라전트 도착 메세지
	public void ViewIntrusionMessage(float view_time)
	{
		// Same steps as ViewDanagerMessage, but for the "Intrusion_Msg" object.
		GameObject Root = GameObject.Find("UIGameRoot");
		if(null == Root)
			return;
		
		GameObject IntrusionMsg = Global.GetChild(Root , "Intrusion_Msg");
		if(null == IntrusionMsg)
			return;
		
		UDangerMsg IntrusionMessage = IntrusionMsg.GetComponent<UDangerMsg>();
		if(null != IntrusionMessage)
		{
			IntrusionMessage.view_time = view_time;
			IntrusionMessage.ViewMsg();
		}	
	}

	/// <summary>
	/// 문 여는 UI
	/// </summary>
	/// <param name="num">Number.</param>
	public void SetEnableDoor(int num)
	{
		// Passes num to the minimap lock mark under UIGameRoot; the UMinimapLockMark component is
		// used without a null check.
		GameObject Root = GameObject.Find("UIGameRoot");
		if(null == Root)
			return;

		GameObject LockMark = Global.GetChild(Root , "LockMark");
		if(null == LockMark)
			return;
		
		UMinimapLockMark LockMarkscript = LockMark.GetComponent<UMinimapLockMark>();
		LockMarkscript.SetEnableDoor(num);
	}
	
	/// <summary>
	/// 메세지 출력창	
	/// </summary>
	/// <param name="table">Protocol.Dbc.Message.UiType</param>
	/// <param name="o">ok 버튼 delegate</param>
	/// <param name="c">cancle 버튼 delegat</param>
	public void OnMessageBox(int table, Button_OK o, Button_Cancel c , Button_Extra e)
	{
		// Builds a one- or two-button message from the message table row whose id is table;
		// unknown ids and other UI types return without storing any callbacks.
		DBC_Message_UI data = DBC_Message_UI.GetById(table);
		if(data == null)
		{
			return;
		}
		
		// All three dialogs are hidden first, so only the one chosen below stays open.
		NGUITools.SetActive(MsgDlgOneBtnPanel, false);
		NGUITools.SetActive(MsgDlgTwoBtnPanel, false);
		NGUITools.SetActive(MsgDlgWeaponPanel, false);
		
		
		GameObject popup = null;
		// The table row's UIType picks the popup; any type other than one or two buttons returns,
		// after the dialogs above were already hidden.
		switch(data.UIType)
		{
		case (int)Type_MessageUI.ONE_BTN:
			popup = MsgDlgOneBtnPanel;
			NGUITools.SetActive(MsgDlgOneBtnPanel, true);
			break;
		case (int)Type_MessageUI.TWO_BTN:
			popup = MsgDlgTwoBtnPanel;
			NGUITools.SetActive(MsgDlgTwoBtnPanel, true);
			break;		
		default:
			return;	
		}
		
		if(null == popup)
		{
			return;
		}
		
		// Remembered so that the click handlers hide this same popup.
		Open_Msg_Box = popup;
		UILabel[] labels = popup.GetComponentsInChildren<UILabel>();
		foreach(UILabel label in labels)
		{
			switch(label.name)
			{
			case "TitleLabel":
				label.text = data.Description_Eng;
				break;
			case "NoLabel":
				label.text = data.Select01_Eng;
				break;
			case "YesLabel":
				label.text = data.Select02_Eng;
				break;
			case "MsgLabel":
				if(table == (int)Type_FixedMessageUI.STAGE_START_CANCEL || table == (int)Type_FixedMessageUI.STAGE_START_CONTINUE)
				{					
					// The stage-start messages show a count of 4, or 2 on a RelayDay whose network
					// step is not done, followed by the player's crystal count.
					int enter_count = 4;
					if(Global.DailyEventType == Type_DailyEvent.RelayDay && !Global.NetWorkIsDoneDailyEvent)
					{
						enter_count = 2;
					}
					
					// {0} receives the count above and {1} receives the player's crystals.
					label.text = string.Format(data.Context_Eng, enter_count,Global.CurrentPlayerInfo.user.Crystal);
				}
				else
				{
					label.text = data.Context_Eng;
				}
				break;
			case "EventLabel":
				label.text = string.Empty;
				// The event line is cleared first and filled only for the stage-start messages on
				// an unfinished RelayDay.
				if(table == (int)Type_FixedMessageUI.STAGE_START_CANCEL || table == (int)Type_FixedMessageUI.STAGE_START_CONTINUE)
				{
					if(Global.DailyEventType == Type_DailyEvent.RelayDay && !Global.NetWorkIsDoneDailyEvent)
					{
						int nevent = (int)Global.DailyEventType;
										
						var event_data = DBC_Message_Event.First(d => d.EventType == nevent);
						if(event_data != null)
						{
							label.text = event_data.GameStartScript_Eng;
						}
					}
				}
				break;	
			}
		}
		
		// Callbacks are stored last, so an early return above leaves the earlier callbacks in
		// place.
		Fucn_OK = o;
		Func_Cancel = c;
		Func_Extra = e;
	}

	public void OnKakaoMessageBox(string msg, Button_OK o, Button_Cancel c)
	{
		// Always uses the two-button popup with fixed UI texts and the given message; the event
		// line is left empty.
		NGUITools.SetActive(MsgDlgOneBtnPanel, false);
		NGUITools.SetActive(MsgDlgTwoBtnPanel, false);
		NGUITools.SetActive(MsgDlgWeaponPanel, false);
		
		
		GameObject popup = null;
		
		popup = MsgDlgTwoBtnPanel;
		NGUITools.SetActive(MsgDlgTwoBtnPanel, true);
		

		
		if(null == popup)
		{
			return;
		}
		
		Open_Msg_Box = popup;
		UILabel[] labels = popup.GetComponentsInChildren<UILabel>();
		foreach(UILabel label in labels)
		{
			switch(label.name)
			{
			case "TitleLabel":
				label.text = Global.GetUIText(Type_UIText.CHAR_TITLE_02);
				break;
			case "NoLabel":
				label.text =  Global.GetUIText(Type_UIText.UI_TEXT_15);
				break;
			case "YesLabel":
				label.text = Global.GetUIText(Type_UIText.UI_TEXT_142);
				break;
			case "MsgLabel":			
				label.text = msg;
				break;
			case "EventLabel":
				label.text = string.Empty;
				break;	
			}
		}
		
		// Func_Extra is not set here and keeps whatever an earlier OnMessageBox stored.
		Fucn_OK = o;
		Func_Cancel = c;
	}
	
	/// <summary>
	/// 무기 구입시..
	///  라임 구매...
	/// </summary>
	/// <param name="table">Table.</param>
	/// <param name="o">O.</param>
	/// <param name="c">C.</param>
	public void OnPurchaseDlg(int table, Button_OK o, Button_Cancel c)
	{		
		// Opens the image-button popup for a purchase, with the yes label showing a crystal price
		// from the store table.
		DBC_Message_UI data = DBC_Message_UI.GetById(table);
		if(null == data)
		{
			return;
		}
		
		NGUITools.SetActive(MsgDlgOneBtnPanel, false);
		NGUITools.SetActive(MsgDlgTwoBtnPanel, false);
		NGUITools.SetActive(MsgDlgWeaponPanel, false);
		// The image popup is shown and remembered as the open box, so the click handlers hide it.
		NGUITools.SetActive(MsgImgBtnPanel, true);
		Open_Msg_Box = MsgImgBtnPanel;
		
		UILabel[] labels = MsgImgBtnPanel.GetComponentsInChildren<UILabel>();
		foreach(UILabel label in labels)
		{
			switch(label.name)
			{
			case "TitleLabel":
				label.text = data.Description_Eng;
				break;
			case "OtherBtn":
				label.text = data.Select01_Eng;
				break;
			case "YesLabel":
				string store_key = string.Empty;
				string crystal_text = string.Empty;
				
				// The price comes from the store entry with this product id.
				store_key = "aos_crystal_buy_10";
				
				var store_data = DBC_Store_List.First(d => d.ProductID == store_key);
				if(null != store_data)
				{
					var item_data = DBC_Item.GetById(store_data.Price_Type);
					if(null != item_data)
					{
						crystal_text = item_data.Item_Name_Eng;
					}
					
					// The price text is the price item's name followed directly by the price
					// number, for example a name then "10"; it stays empty when the store entry is
					// missing.
					crystal_text += store_data.Price.ToString();
				}

				label.text = string.Format(data.Select02_Eng, crystal_text);
				break;
			case "MsgLabel":
				label.text = data.Context_Eng;
				break;				
			}
		}
		// Only OK and cancel are stored; Func_Extra keeps its earlier value.
		Fucn_OK = o;
		Func_Cancel = c;
	}
	
	public void OnClicOK()
	{
		// The popup is hidden before the callback runs, so a callback that opens a new message box
		// is not hidden by this step.
		NGUITools.SetActive(Open_Msg_Box, false);
		Fucn_OK();
	}
	
	public void OnClickCancel()
	{
		NGUITools.SetActive(Open_Msg_Box, false);
		Func_Cancel();
	}
	
	public void OnClickExtra()
	{
		NGUITools.SetActive(Open_Msg_Box, false);
		Func_Extra();
	}
	
	/// <summary>
	/// Activates the countdown UI and starts its count with t.
	/// </summary>
	public void InitCountUI(float t)
	{
		NGUITools.SetActive(CountUI, true);
		UCountUI countui = CountUI.GetComponent<UCountUI>();
		
		if(null != countui)
		{
			countui.Init(t);
		}
	}
	
	public void ResetCountUI()
	{
		NGUITools.SetActive(CountUI, true);
		UCountUI countui = CountUI.GetComponent<UCountUI>();
		
		if(null != countui)
		{
			// Clearing bInit marks the countdown as not initialised, while the object stays
			// active.
			countui.bInit = false;
		}
	}
	
	public void SetInfoLabel(string s)
	{
		// Takes an "InfoLabel" instance from the main pool and attaches it to the
		// "InfoLabelPosition" child of the main camera.
		GameObject InfoLabel = GamePoolManager.Instance.MainPool.Spawn("InfoLabel").gameObject;

		UILabel label = InfoLabel.GetComponentInChildren<UILabel>();
		
		//밑에서 부터 날라온다
		GameObject PositonObj = Global.GetChild(Camera.main.gameObject , "InfoLabelPosition");
		if(null == PositonObj)
			return;
		
		InfoLabel.transform.position = PositonObj.transform.position;
		InfoLabel.transform.parent = PositonObj.transform;
		
		// The label's local y is now 0, which the stacking check below relies on.
		label.transform.localPosition = Vector3.zero;
		
		float y_add = 0.0f;
		// y_min starts at 100, so with no earlier labels the check below fails and the new label
		// rises from 0 to 350.
		float y_min = 100.0f;
		
		// Finds the lowest local y among the earlier labels.
		foreach(GameObject info_label in Infomation_Labels)
		{
			UILabel com = info_label.GetComponentInChildren<UILabel>();
			if(com.transform.localPosition.y < y_min)
			{
				y_min =	com.transform.localPosition.y;
			}
		}			
		
		//min보다 100만큼 작으면 ...
		if(label.transform.localPosition.y + 100 > y_min)
		{
			// When a label is within 100 of the new one, the new label starts 100 below the
			// lowest; for example with a lowest y of 0 it moves from -100 to 250.
			y_add = y_min - 100.0f;
		}
		
		// Kept so that later labels stack below this one.
		Infomation_Labels.Add(InfoLabel);
		
		Global.SetLabelText(label, s);
		
		TweenAlpha alpha = InfoLabel.GetComponentInChildren<TweenAlpha>();
		if(null != alpha)
		{
			alpha.ResetToBeginning();
			alpha.Toggle();
		}
		
		TweenPosition position = InfoLabel.GetComponentInChildren<TweenPosition>();
		if(null != position)
		{
			position.ResetToBeginning();
			// The from and to values are set after the rewind and just before Toggle, so the tween
			// uses them.
			position.from.y = y_add;
			position.to.y = y_add + 350.0f;
			position.Toggle();
		}
	}
	
	public void OnFirendSelect()
	{
		//다시선택 해야되면 이걸로 뒤집기	
		GameStageManager.Instance.InitWave();
		// Once the wave runs, the flare button counts the flares the hero holds.
		GameObject.Find("UIGameRoot").GetComponentInChildren<UFlareButton>().Init();
		
		//조건체크
		var equip_list = Global.CurrentPlayerAttribute.m_EquipItemList;		
		// The friend invite dialog opens only when the equipped items include the friend-help
		// store item.
		var find_item = equip_list.Find(d => d.Attribute.ID == (int)Type_StoreItem.Friend_Help);

		// Without that item the wave starts with no invite step.
		if(find_item != null)
		{
			GameObject Root = GameObject.Find("UIGameRoot");
			if(null != Root)
			{
				UCallFriend callfriend = Root.GetComponentInChildren<UCallFriend>();
				if(null != callfriend)
				{
					callfriend.OnKakaoDlg(true);
				}
			}

		}
	}
	
	public void OnReselectBestChar()
	{
		GameObject Root = GameObject.Find("UIGameRoot");
		if(null != Root)
		{	
			//초대창 꺼줌.
			UCallFriend callkakao = Root.GetComponent<UCallFriend>();
			
			// Closes the invite dialog, then asks UFriendSelect to reselect; the wave is started
			// directly when that component is missing.
			if(null != callkakao)
			{
				callkakao.OnKakaoDlg(false);
			}
		}

		//캐릭터 선택 UI 보여줌.
		UFriendSelect bestChar = FriendSelectPanel.GetComponent<UFriendSelect>();
		if(null != bestChar)
		{
			bestChar.OnReselectClick();
		}
		else
		{
			//문제 잇슴.
			GameStageManager.Instance.InitWave();
		}
	}
	
	public void OnFriendSelectUI(string kakao, int char_id)
	{
		GameObject Root = GameObject.Find("UIGameRoot");
		if(null != Root)
		{
			UCallFriend callfriend = Root.GetComponent<UCallFriend>();
			if(null != callfriend)
			{
				callfriend.OnKakaoDlg(false);
			}
		}
	
		UFriendSelect bestChar = FriendSelectPanel.GetComponent<UFriendSelect>();
		if(null != bestChar)
		{
			// The wave is started directly when the chosen friend's character cannot be shown or
			// the selection component is missing.
			if(!bestChar.ShowTargetMember(true, char_id, kakao))
			{
				GameStageManager.Instance.InitWave();
			}
		}
		else
		{
			GameStageManager.Instance.InitWave();
		}
	}


	/// <summary>
	/// 자랑 결과창.
	/// 무조건 친구 스테이지가 연결되어 있어야 한다.
	/// </summary>
	public bool OnClearBoast()
	{
		//Global.CurrentPlayerInfo.FriendList 게임에서 초대할수 있는 친구 리스트
		//Global.CurrentPlayerInfo.GameFriendData 초대 가능 & 이미 게임에 있는 친구 리스트		
		
		
		Dictionary<string,ClientFriendData> all_dic = Global.CurrentPlayerInfo.clientfriendInfo.FriendList;
		// Picks one friend who is on the level just before the current stage to show in the
		// clear-boast dialog; it returns false when none qualifies.
		List<ClientFriendData> friend_list = new List<ClientFriendData>(all_dic.Values);
		
		if(friend_list.Count < 0)
		{
			return false;
		}
		
		// Map level 1 has no earlier level, so no friend can match.
		if(GameClearManager.Instance.CurrentStageData.Map_Level == 1)
		{
			return false;
		}		
		

		// A friend qualifies only on the level one below this stage in the same world; for stage
		// 5-2 that is 5-1.
		int check_level = GameClearManager.Instance.CurrentStageData.Map_Level - 1;
		// The loop runs backwards so RemoveAt does not shift the entries still to be checked.
		for(int i =friend_list.Count-1 ; i >= 0 ; i--)
		{
			int current_STageID = friend_list[i].nCurrentStageID;
			DBC_Attribute_Stage at_stage_1 = DBC_Attribute_Stage.GetById(current_STageID);
			//테이블을 찾을수 없으므로 날려야 하낟.
			if(null == at_stage_1)
			{
				//CurrentStageID에 문제가 있다.
				friend_list.RemoveAt(i);
				continue;
			}
			
			if(at_stage_1.WorldID != GameClearManager.Instance.CurrentStageData.WorldID)
			{
				friend_list.RemoveAt(i);
				continue;
			}
			
			//현재게임이 5-2 로 참가할수 있는 친구는 5-1인 친구만 해당된다.
			if(at_stage_1.Map_Level != check_level)
			{
				friend_list.RemoveAt(i);
				continue;
			}
			
			//멀티 참가 아이디랑 리스트에 겹치면 날려버린다.
			if(friend_list[i].bIntrudeMultyplay == true)
			{
				friend_list.RemoveAt(i);
				continue;
			}
			
			//카카오 사용 불가 친구는 제외
			if(!friend_list[i].isKakaoEnable)
			{
				friend_list.RemoveAt(i);
				continue;
			}
		}		
		
		if(friend_list.Count <= 0)
		{
			return false;
		}
		
		// The upper bound of the int Random.Range is exclusive, so the index is always a valid
		// list position.
		int FriendId = UnityEngine.Random.Range(0 , friend_list.Count);
		
		NGUITools.SetActive(BoastDlgPanel, true);

		GameObject title = Global.GetChild(BoastDlgPanel , "Title");
		if(null != title)
		{
			UILabel title_text = title.GetComponentInChildren<UILabel>();
			if(null != title_text)
			{
				title_text.text = Global.GetUIText(Type_UIText.INGAME_BOAST_TITLE_02);
			}
		}
		
		GameObject msg = Global.GetChild(BoastDlgPanel , "MsgLabel");
		if(null != msg)
		{
			UILabel msg_label = msg.GetComponentInChildren<UILabel>();
			if(null != msg_label)
			{
				msg_label.text = Global.GetUIText(Type_UIText.INGAME_BOAST_TEXT_01);
			}
		}

		GameObject Mine = Global.GetChild(BoastDlgPanel , "Mine");
		// The player's own card is built from the user data and nickname, with the current stage
		// id.
		UBoastKakaoSet MineScore = Mine.GetComponentInChildren<UBoastKakaoSet>();
		if(null != MineScore)
		{
			ClientFriendData friend = new ClientFriendData();
			friend.data 		 = Global.CurrentPlayerInfo.user;
			friend.NickName         = Global.CurrentPlayerInfo.GetKakaoNickName();
			
			friend.nCurrentStageID = GameClearManager.Instance.CurrentStageData.ID;
			//자신쪽을 친구화면으로 배치
			MineScore.InitKakaoBoast(friend , true);
		}

		GameObject Friend = Global.GetChild(BoastDlgPanel , "Friend");		
		UBoastKakaoSet FriendScore = Friend.GetComponentInChildren<UBoastKakaoSet>();
		if(null != FriendScore)
		{
			//버튼을 눌럿을경우 접속후 join 시킨다.
			UBoastBtnEvent boast = BoastDlgPanel.GetComponent<UBoastBtnEvent>();
			if(null != boast)
			{
				// UserID is the friend's KakaoHello, which the boast button uses.
				boast.UserID = friend_list[FriendId].KakaoHello;
			}
			
			FriendScore.InitKakaoBoast(friend_list[FriendId] , false);
		}
		
        //충돌 방지를위해....
        Global.IsShowGameBoast = true;
		
		return true;
	}
	

	/// <summary>
	/// 점수 자랑 슈샷
	/// 서버에 랭킹이 보내올것임 - 보일건 보여준다.
	/// </summary>
	/// <returns>The boast.</returns>
	public bool ScoreBoast()
	{				
		//아이디가 없으면 자랑거리를 찾을수 없기 때문에 리턴
		var data = Global.FindMissionClaerBelongRank(GameClearManager.Instance.ScoreID);

			
		// Shows a boast against the friend stored in ScoreID by OnMissionResult; it returns false
		// when no rank entry, positive score or usable friend is found.
		if(null == data)
		{
			return false;
		}
		
		if(data.nScore <= 0)
		{
			return false;
		}		
		
		ClientFriendData friendData = null;
		// The friend must also be in the friend list; friends in multiplay or with isKakaoEnable
		// false are skipped.
		if(Global.CurrentPlayerInfo.clientfriendInfo.FriendList.ContainsKey(GameClearManager.Instance.ScoreID) == true)
			friendData = Global.CurrentPlayerInfo.clientfriendInfo.FriendList[GameClearManager.Instance.ScoreID];
		if(null == friendData)
			return false;
    
		if(friendData.bIntrudeMultyplay == true)
		{
			return false;
		}
		
		//내 친구가 보내옴...
		if(!friendData.isKakaoEnable)
		{
			return false;
		}

		NGUITools.SetActive(BoastDlgPanel, true);

		//기타 설정해주기		
		GameObject title = Global.GetChild(BoastDlgPanel , "Title");
		if(null != title)
		{
			UILabel title_text = title.GetComponentInChildren<UILabel>();
			if(null != title_text)
			{
				title_text.text = Global.GetUIText(Type_UIText.INGAME_BOAST_TITLE_01);
			}
		}
		
		GameObject msg = Global.GetChild(BoastDlgPanel , "MsgLabel");
		if(null != msg)
		{
			UILabel msg_label = msg.GetComponentInChildren<UILabel>();
			if(null != msg_label)
			{
				msg_label.text = Global.GetUIText(Type_UIText.INGAME_BOAST_TEXT_01);
			}
		}
		
		GameObject Mine = Global.GetChild(BoastDlgPanel , "Mine");
		if(null != Mine)
		{
			UBoastKakaoSet MineScore = Mine.GetComponentInChildren<UBoastKakaoSet>();
			if(null != MineScore)
			{
				// The player's card is given null here, unlike OnClearBoast, which passes built
				// user data.
				MineScore.InitKakaoBoast(null , true);
			}			
		}

		GameObject Friend = Global.GetChild(BoastDlgPanel , "Friend");
		if(null != Friend)
		{
			UBoastBtnEvent boast = BoastDlgPanel.GetComponent<UBoastBtnEvent>();
			if(null != boast)
			{
				// The button's target is the rank entry's KakaoID.
				boast.UserID = data.KakaoID;
			}
			
			UBoastKakaoSet FriendScore = Friend.GetComponentInChildren<UBoastKakaoSet>();
			if(null != FriendScore)
			{
				FriendScore.InitKakaoBoast(data , false);
			}
		}
		
		// OnClearBoast sets this flag to true, and ScoreBoast sets it back to false.
		Global.IsShowGameBoast = false;
		
		return true;
	}

	/// <summary>
	/// 보스 이름 보여주기.
	/// </summary>
	/// <param name="boss_name">Boss_name.</param>
	public void OnBossName(string boss_name)
	{
		//출력
		NGUITools.SetActive(BossName, true);
		
		// The panel is activated first, so it stays shown with its old text when it has no
		// UILabel.
		UILabel Boss_name_label = BossName.GetComponent<UILabel>();
		if(null == Boss_name_label)
		{
			return;
		}
		
		Boss_name_label.text = boss_name;
		
		// The position tween is rewound before playing, so the name slides in each time.
		TweenPosition position = BossName.GetComponent<TweenPosition>();
		
		if(null != position)
		{
			position.ResetToBeginning();
			position.Toggle();
		}
	}

	/// <summary>
	/// 보스 이름 보여주기 종료.
	/// </summary>
	public void OffBossName()
	{
		NGUITools.SetActive(BossName, false);
	}
	
	/// <summary>
	/// 특별 이벤트 수신 
	/// </summary>
	/// <param name="items">Items.</param>
	public void OnSummonItem(List<Protocol.GameStageSummonItem> items)
	{
		// Shows the summon card panel and passes the received items to its UGamebleMng; the panel
		// stays shown even without that component.
		NGUITools.SetActive(SummonCardPanel, true);
		UGamebleMng mng = SummonCardPanel.GetComponent<UGamebleMng>();
		if(null == mng)
		{
			return;
		}
		
		mng.Init(items);
	}

	/// <summary>
	/// 특별 이벤트 종료
	/// </summary>
	public void OffSummon()
	{
		NGUITools.SetActive(SummonCardPanel, false);
	}
	
	/// <summary>
	/// Sets the time scale to zero, which stops scaled time, and nothing in this class sets it
	/// back. It then shows the relay panel and fills it through UCharacterSelect.
	/// </summary>
	public void ShowSpecialRelay()
	{
		//시간을 멈추어 줌....
		Time.timeScale = 0.0f;
		
		NGUITools.SetActive(Special_RelayPanel, true);
		UCharacterSelect special_relay = Special_RelayPanel.GetComponent<UCharacterSelect>();
		if(null != special_relay)
		{
			special_relay.SetInfo();
		}
	}

	/// <summary>
	/// Forwards the actor and side to the UActorVisibleUI on VisibleUI; VisibleActor and
	/// InitVisible use the same component.
	/// </summary>
	public void InvisibleActor(GameObject obj, bool left)
	{
		UActorVisibleUI actor_visib  = VisibleUI.GetComponent<UActorVisibleUI>();
		if(null != actor_visib)
		{
			actor_visib.InvisibleActor(obj, left);
		}
	}
	
	public void VisibleActor(GameObject obj)
	{
		UActorVisibleUI actor_visib  = VisibleUI.GetComponent<UActorVisibleUI>();
		if(null != actor_visib)
		{
			actor_visib.VisibleActor(obj);
		}
	}

	/// <summary>
	/// 아군 선술후 리스트 싹 초기화.
	/// </summary>
	public void InitVisible()
	{
		UActorVisibleUI actor_visib  = VisibleUI.GetComponent<UActorVisibleUI>();
		if(null != actor_visib)
		{
			actor_visib.Init();
		}
	}
	
	public void ResetAutoAttack()
	{
		GameObject Root = GameObject.Find("UIGameRoot");
		if(null == Root)
		{
			return;
		}
		
		// Passing true includes inactive buttons, and only the first one found is re-initialised.
		var effect_list = Root.GetComponentsInChildren<UAutoAttackBtn>(true);
		if(effect_list.Length > 0)
		{
			UAutoAttackBtn target = effect_list[0];
			
			if(null != target)
			{
				target.Init();
			}
		}
	}	

	/// <summary>The hero gave up: the stage is lost as if the hero died.</summary>
	public void OnPlayerDie()
	{
		GameClearManager.Instance.OnPlayerDead();
	}
}
