/*
 * Runs a touch-driven rune and character upgrade tutorial. StartTutorial sets the first state, and
 * each OnTouch call then reads the current state and calls the method for the next step. That
 * method stores the new state and shows or hides the speech balloon. For talking steps it also
 * fills the balloon label with tutorial message 15 at the matching order number. Most step methods
 * then call ButtonActive so the lobby windows and the top bar re-check their buttons, while Reset
 * and EndTutorial both return the state to NONE.
 */
using UnityEngine;
using System.Linq;

public class GameCharacterTutorial : MonoBehaviour
{
	static GameCharacterTutorial	m_instance			= null;
	public GameObject				BalloonPanel		= null;
	/// <summary>
	/// Found lazily by InitBalloon and stays null until the panel has a child label named exactly
	/// "BalloonLabel".
	/// </summary>
	private UILabel					BalloonLabel		= null;

	private	eCharTutorialState		m_eState			= eCharTutorialState.NONE;

	/// <summary>
	/// Looks up the scene object named "GameCharacterTutorial" only while nothing is cached, and
	/// returns null if that object is missing; once found, later calls skip the search.
	/// </summary>
	public static GameCharacterTutorial	Instance
	{
		get
		{
			if (null == m_instance)
			{
				GameObject go = GameObject.Find("GameCharacterTutorial");
				if (null != go)
				{
					m_instance = go.GetComponent<GameCharacterTutorial>();
				}
			}
			return m_instance;
		}
	}

	public eCharTutorialState	eState { get { return m_eState; } set { m_eState = value; } }
	
	
	
	#region [custom method] ------------------------------ 
	
	/***
	 * RUNE, CHARACTER 튜토리얼 진행중인지...*/
	public bool IsRuneCharTutorialStarted()
	{
		// Every state other than NONE counts as running, including the last ones such as CLOSE_WND
		// and CHAR_UPGRADE_RESULT.
		if(eState == eCharTutorialState.NONE)
			return	false;	//	진행중이지 않습니다
		return	true;	//	진행중입니다
	}
			
	#endregion
	
	private void Awake()
	{

	}

	
	/// <summary>
	/// Searches for the label only while it is still null. The panel is switched on first because
	/// GetComponentsInChildren without includeInactive skips inactive children, so a step that has
	/// just hidden the panel gets it switched on again if the label was never found.
	/// </summary>
	private void InitBalloon()
	{
		if(null == BalloonLabel)
		{
			NGUITools.SetActive(BalloonPanel, true);
			
			UILabel[]	labels	= BalloonPanel.GetComponentsInChildren<UILabel>();
			
			for(int i = 0 ; i < labels.Length ; i++)
			{
				switch(labels[i].name)
				{
					// If several children carry this name, the last one in the array wins.
					case "BalloonLabel" : BalloonLabel = labels[i]; break;
				}
			}
		}
	}	
	
	/***
	 * 튜토리얼 리셋(한번만 하기위해)*/
	public	void Reset()
	{
		// Returning to NONE makes OnTouch ignore touches until StartTutorial runs again.
		eState	= eCharTutorialState.NONE;
		NGUITools.SetActive(BalloonPanel, false);
		
		//	BasicWindow의 ButtonActive()...
		ButtonActive();
	}
	

	/***
	 * 튜토리얼 시작...*/
	public void StartTutorial()
	{
		eState = eCharTutorialState.BALLOON_START;
		
		NGUITools.SetActive(BalloonPanel, true);

		InitBalloon();
		
		if (BalloonLabel != null)
		{
			int nTutorialType = 15;
			// Order 1 of message type 15 is the opening line, and later steps use orders 2 to 5.
			// If no row comes back, the null check leaves the label text as it was.
			DBC_Message_Tutorial kDBC = DBC_Message_Tutorial.First(p => p.TutorialType == nTutorialType && p.MentOder == 1);
			if (kDBC != null)
			{
				Global.SetLabelText(BalloonLabel, kDBC.Ment_ENG);
			}
		}
	}


	
	/***
	 * 1. 빌런이 말하는 스테이지 */
	private void BalloonRune()
	{
		eState = eCharTutorialState.BALLOON_RUNE;
		
		NGUITools.SetActive(BalloonPanel, true);

		InitBalloon();
		
		if (BalloonLabel != null)
		{
			int nTutorialType = 15;
			DBC_Message_Tutorial kDBC = DBC_Message_Tutorial.First(p => p.TutorialType == nTutorialType && p.MentOder == 2);
			if (kDBC != null)
			{
				Global.SetLabelText(BalloonLabel, kDBC.Ment_ENG);
			}
		}
	}

	
	/***
	 * 2. 룬버튼 강조 */
	private void RuneButtonActive()
	{
		eState = eCharTutorialState.RUNEBUTTON;

		NGUITools.SetActive(BalloonPanel, false);
		
		InitBalloon();
		
		
		//	BasicWindow의
		ButtonActive();
	}
	
	
	/***
	 * 3. 룬 다이얼로그가 나온 상태 */
	private void RuneDlgOpen()
	{
		eState = eCharTutorialState.RUNE_DLG_OPEN;

		NGUITools.SetActive(BalloonPanel, false);
		
		InitBalloon();
		

		//	BasicWindow의
		ButtonActive();
	}
	
	
	/***
	 * 4. 룬성공 대화창 클로즈된 상태 */
	private void RuneResultDlgClose()
	{
		eState = eCharTutorialState.RUNE_RESULT_DLG_CLOSE;

		NGUITools.SetActive(BalloonPanel, false);
		
		InitBalloon();
		

		//	BasicWindow의
		ButtonActive();
	}


	/***
	 * 5. 빌런이 말하는 캐릭터 */
	private void BalloonChar_01()
	{
		eState = eCharTutorialState.BALLOON_CHAR_01;
		
		NGUITools.SetActive(BalloonPanel, true);

		InitBalloon();
		
		if (BalloonLabel != null)
		{
			int nTutorialType = 15;
			DBC_Message_Tutorial kDBC = DBC_Message_Tutorial.First(p => p.TutorialType == nTutorialType && p.MentOder == 3);
			
			if (kDBC != null)
			{
				Global.SetLabelText(BalloonLabel, kDBC.Ment_ENG);
			}
		}
	}

		
	/***
	 * 6. 캐릭터버튼 강조 */
	private void CharButtonActive()
	{
		eState = eCharTutorialState.CHAR_UPGRADE_BUTTON;

		NGUITools.SetActive(BalloonPanel, false);
		
		
		//	BasicWindow의
		ButtonActive();
	}
	
	
	/***
	 * 7. 빌런이 말하는 캐릭터 */
	private void BalloonChar_02()
	{
		eState = eCharTutorialState.BALLOON_CHAR_02;
		
		NGUITools.SetActive(BalloonPanel, true);

		InitBalloon();
		
		if (BalloonLabel != null)
		{
			int nTutorialType = 15;
			DBC_Message_Tutorial kDBC = DBC_Message_Tutorial.First(p => p.TutorialType == nTutorialType && p.MentOder == 4);
			
			if (kDBC != null)
			{
				Global.SetLabelText(BalloonLabel, kDBC.Ment_ENG);
			}
		}
	}

		
	/***
	 * 8. 캐릭터 상승 */
	private void CharUpgrade()
	{
		eState = eCharTutorialState.CHAR_UPGRADE;

		NGUITools.SetActive(BalloonPanel, false);
		
		
		//	BasicWindow의
		ButtonActive();
	}
		
		
	/***
	 * 8.5. 캐릭터 상승 연출 빌런 안뜰때...*/
	public void CharUpgradeResult()
	{
		// Changes no panel state, so the balloon stays as the previous step left it. OnTouch has
		// no case for this state, so touches do nothing here.
		eState = eCharTutorialState.CHAR_UPGRADE_RESULT;
		
		
		//	BasicWindow의
		ButtonActive();
	}
		
		
	
	
	/***
	 * 9. 종료 메시지 */
	public void EndUpgradeTutorial()
	{
		// Both shows the balloon with message order 5 and calls ButtonActive, unlike the other
		// talking steps, which leave the buttons alone.
		eState = eCharTutorialState.END_UPGRADE_TUTORIAL;
		
		NGUITools.SetActive(BalloonPanel, true);

		InitBalloon();
		
		if (BalloonLabel != null)
		{
			int nTutorialType = 15;
			DBC_Message_Tutorial kDBC = DBC_Message_Tutorial.First(p => p.TutorialType == nTutorialType && p.MentOder == 5);
			
			if (kDBC != null)
			{
				Global.SetLabelText(BalloonLabel, kDBC.Ment_ENG);
			}
		}
		
		//	BasicWindow의
		ButtonActive();
	}


	/***
	 * 10. 윈도우 닫기 활성화 */
	public void CloseWnd()
	{
		eState = eCharTutorialState.CLOSE_WND;

		NGUITools.SetActive(BalloonPanel, false);
		

		//	BasicWindow의
		ButtonActive();
	}

	
	/***
	 * 11. 튜토리얼 종료 */
	public void EndTutorial()
	{
		// The state is set to NONE before ButtonActive runs below, so the windows re-check their
		// buttons with the tutorial already over.
		eState = eCharTutorialState.NONE;

		NGUITools.SetActive(BalloonPanel, false);
		
		SceneLobby cScene = Global.GetLobbyScene();
		
		// The character list grid is refreshed only when both the lobby scene and its select panel
		// exist; otherwise this step is skipped and the rest still runs.
		if (cScene != null)			
			if(cScene.UICharacterList.characterListSelect != null) 
				cScene.UICharacterList.characterListSelect.CharacterListSelectListBoxInfo.GetGridHelper().RefreshAll();	//	선택창으로 넘어감
		
		
		
		//	BasicWindow의
		ButtonActive();
		
		GameNetSendWrapperManager.Instance.SendTick();
		
		PopupManager.Instance.OnClose();
	}


	
	
	
	/// <summary>
	/// Advances exactly one step per call. For example, in BALLOON_START a touch calls BalloonRune,
	/// which shows message order 2 and sets BALLOON_RUNE.
	/// </summary>
	public void OnTouch()
	{
		// While the weapon tutorial runs, this one is forced to NONE without hiding the balloon or
		// calling ButtonActive.
		if( GameWeaponTutorial.Instance.IsTutorial() ){ 
			eState = eCharTutorialState.NONE;
			return;
		}
		
		if (eState == eCharTutorialState.NONE)
		{
			return;
		}
		
		// States without a case, such as CHAR_UPGRADE_RESULT, leave the state unchanged, so the
		// next step must come from another caller.
		switch (eState)
		{
		case eCharTutorialState.BALLOON_START :
			BalloonRune();
			break;
		
		case eCharTutorialState.BALLOON_RUNE :
			RuneButtonActive();
			break;
		
		case eCharTutorialState.RUNEBUTTON :
			RuneDlgOpen();
			break;
		
		case eCharTutorialState.RUNE_DLG_OPEN :
			RuneResultDlgClose();
			break;
		
		case eCharTutorialState.RUNE_RESULT_DLG_CLOSE :
			BalloonChar_01();
			break;
		
		case eCharTutorialState.BALLOON_CHAR_01 :
			CharButtonActive();
			break;
		
		case eCharTutorialState.CHAR_UPGRADE_BUTTON :
			BalloonChar_02();
			break;
		
		case eCharTutorialState.BALLOON_CHAR_02 :
			CharUpgrade();
			break;
		
		case eCharTutorialState.CHAR_UPGRADE :
			EndUpgradeTutorial();
			break;
		
		case eCharTutorialState.END_UPGRADE_TUTORIAL :
			CloseWnd();
			break;
		
		case eCharTutorialState.CLOSE_WND :
			EndTutorial();
			break;
		}
	}

	/// <summary>
	/// Every state falls to default, so each of the six lobby windows re-checks its tutorial
	/// buttons. This happens only when a lobby scene exists, while the top bar is checked on its
	/// own through the common scene.
	/// </summary>
	public void ButtonActive()
	{
		SceneLobby cScene = Global.GetLobbyScene();
		
		if(cScene != null)
		{
			switch(eState)
			{
			default				: //	튜토리얼 중일때는 모두 무시
				cScene.UICharInformation.SetTutorialButtonCheck();		
				cScene.UIRuneHold.SetTutorialButtonCheck();
				cScene.UIRuneSummon.SetTutorialButtonCheck();
				cScene.UICharacterList.SetTutorialButtonCheck();
				cScene.UICharacterUpgradeDlg.SetTutorialButtonCheck();
				cScene.UIRuneSummonResultDlg.SetTutorialButtonCheck();
				
					break;
			}	
		}

		SceneLobbyCommon cScene2 = Global.GetLobbyCommonScene();
		
		if(cScene2 != null && cScene2.mTopInfo != null)
		{
			cScene2.mTopInfo.ButtonActiveTutorial();
		}
	}

	// The lobby windows' names for "a rune/character tutorial is running" and its step.
	public bool IsTutorial() { return IsRuneCharTutorialStarted(); }
	public bool isActivedTutorial() { return IsRuneCharTutorialStarted(); }
	public eCharTutorialState TutoProgress { get { return m_eState; } }
	public eCharTutorialState TutorialState { get { return m_eState; } }
	public eCharTutorialState eCharTutorial { get { return m_eState; } }

	/// <summary>The cash level-up shows the steps so far and stops the tutorial there.</summary>
	public void CancleTutorial() { Reset(); }

	/// <summary>Opening the upgrade window moves the tutorial on one step.</summary>
	public void SetStartStep() { OnTouch(); }
}
