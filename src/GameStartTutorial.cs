/*
 * Runs the lobby's first-time tutorial as a chain of speech balloons. StartTutorial reads the
 * saved step, moves it on by one and shows the matching tutorial message. Each OnTouch hides the
 * balloon and then shows the next one, switches the tutorial on in the rune hold or stage list
 * panel, or finishes. It runs only while the saved "StartTutorial" flag is false and the player
 * has no stages, and FinishTutorial sets that flag.
 */
using System;
using UnityEngine;

public class GameStartTutorial : MonoBehaviour
{
	private static GameStartTutorial instance;
	
	public GameObject BalloonPanel;
	
	private UILabel BalloonLabel;
	
	private eStartTutorialState m_eStartTutorialState;
	public eStartTutorialState CurrentStartTutorialState
	{ 
		get
		{
			return m_eStartTutorialState;
		}
		private set
		{
			m_eStartTutorialState = value;
		}
	}
	
	public static GameStartTutorial Instance
	{ 
		get
		{
			// Only looks for an object named "GameStartTutorial" and creates none, so this returns
			// null when the scene has no such object.
			if (null == instance)
			{
				GameObject obj = GameObject.Find("GameStartTutorial");
				if (null != obj)
				{
					instance = obj.GetComponent<GameStartTutorial>();
				}
			}
			return instance;
		}
	}
	
	void Awake()
	{
	}
	
	void InitBalloon()
	{
		// The label is looked up once and cached; only a child UILabel named "BalloonLabel" is
		// taken.
		if (null == BalloonLabel)
		{
			NGUITools.SetActive(BalloonPanel, true);
			var Labels = BalloonPanel.GetComponentsInChildren<UILabel>();
			for (int i = 0; i < Labels.Length; ++i)
			{
				switch (Labels[i].name)
				{
				case "BalloonLabel":
					BalloonLabel = Labels[i];
					break;
				default:
					break;
				}
			}
		}
	}
	
	void Balloon(int index)
	{
		NGUITools.SetActive(BalloonPanel, true);
		InitBalloon();
		if (BalloonLabel != null)
		{
			// Picks the start-tutorial message whose order equals index; with no such row the
			// label keeps its old text.
			DBC_Message_Tutorial MentVocabulary	= DBC_Message_Tutorial.First(d => ( (d.TutorialType == (int)Type_Tutorial.TutoStart) && (d.MentOder	== index) ) );
			if( MentVocabulary != null )
			{
				Global.SetLabelText ( BalloonLabel, MentVocabulary.Ment_ENG );
			}
		}
	}
	
	public bool IsTutorial()
	{
		// True only while the flag has never been saved as set and the player's stage list is
		// empty.
		if (false == GameDataSerializeManager.GetBool("StartTutorial", false))
			if (0 == Global.CurrentPlayerInfo.playerSTageList.Count)
				return true;
		return false;
	}
	
	public void StartTutorial()
	{
		if (IsTutorial())
		{
			// With nothing saved the step reads 0, so the first balloon shown is state 1.
			m_eStartTutorialState = (eStartTutorialState)GameDataSerializeManager.GetInt("TutorialStateStep", 0);
			m_eStartTutorialState = m_eStartTutorialState + 1;
			Balloon((int)m_eStartTutorialState);
		}
		else
		{
			NGUITools.SetActive(BalloonPanel, false);
		}
	}
	
	public void OnTouch()
	{
		SceneLobby _lobbyInstance = Global.FindLobbyScene();

		// Both panels' tutorial marks are cleared before the state decides which one, if any, is
		// switched back on.
		if( _lobbyInstance.UIRuneHold != null )
		{
			_lobbyInstance.UIRuneHold.SetStartTutorial( false );
		}
		
		if (_lobbyInstance.UIStoryActStageList != null)
		{
			_lobbyInstance.UIStoryActStageList.SetStartTutorial(false);
		}
		
		NGUITools.SetActive(BalloonPanel, false);
		
		switch (m_eStartTutorialState)
		{
			case eStartTutorialState.BALLOON_01:
			{
				m_eStartTutorialState = m_eStartTutorialState + 1;
				Balloon((int)m_eStartTutorialState);
				break;
			}
			// The second and third balloons leave the state unchanged and switch the tutorial on
			// in a lobby panel.
			case eStartTutorialState.BALLOON_02:
			{
				if (_lobbyInstance.UIRuneHold != null)
				{
					_lobbyInstance.UIRuneHold.SetStartTutorial (true);
				}
				break;
			}
			case eStartTutorialState.BALLOON_03:
			{
				if (_lobbyInstance.UIStoryActStageList != null)
				{
					_lobbyInstance.UIStoryActStageList.SetStartTutorial(true);
				}
				break;
			}
			default:
				FinishTutorial();
				break;
		}
	}
	
	public void FinishTutorial()
	{
		if (IsTutorial())
		{
			SceneLobby _lobbyInstance = Global.FindLobbyScene();
			
			if( _lobbyInstance.UIRuneHold != null )
			{
				_lobbyInstance.UIRuneHold.SetStartTutorial( false );
			}

			if (_lobbyInstance.UIStoryActStageList != null)
			{
				_lobbyInstance.UIStoryActStageList.SetStartTutorial(false);
			}
		}
		
		// Saved even when no tutorial is running, so IsTutorial returns false from then on.
		GameDataSerializeManager.SetBool("StartTutorial", true);
	}

	/// <summary>The first rune mine is shown while the start tutorial runs.</summary>
	public bool IsFirstMine() { return IsTutorial(); }

	/// <summary>Clicking a stage on the map moves the tutorial on one step.</summary>
	public void MarkPointOnClickStageItem() { OnTouch(); }
}
