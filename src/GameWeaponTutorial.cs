using UnityEngine;

using System.Linq;

//
//튜토리얼 진행도에 따른 이벤트 처리
//


public class GameWeaponTutorial : MonoBehaviour {
	
	#region 멤버 변수

    public GameObject BalloonPanel = null;                      // 말풍선
	UILabel BalloonLabel = null;								//말풍선 글
	
	/// <summary>
	/// NONE means no tutorial is running; IsTutorial and every step check read this value.
	/// </summary>
	private eWeaponTutorialState TutorialState;					//현재 튜토리얼 진행중인 상태

	#endregion

	#region 멤버 함수

	static GameWeaponTutorial m_Instance = null;

	/// <summary>
	/// Looks up an object named "GameWeaponTutorial" on first use; if none exists it returns null
	/// and searches again on the next call.
	/// </summary>
	public static GameWeaponTutorial Instance {
		get 
		{
			//싱글톤 보호
			if( null == m_Instance )
			{
				GameObject main = GameObject.Find( "GameWeaponTutorial" );
				
				if( null != main )
				{
					m_Instance = main.GetComponent<GameWeaponTutorial>();
				}
			}
			return m_Instance; 
		}
	}

	public eWeaponTutorialState CurrentState
	{
		get { return TutorialState; }
		set { TutorialState = value; }
	}

	void Awake()
	{
    }
	
	//말풍선 설정
	private void StartBalloon()
	{
		// Caches the label only once. If no child is named "BalloonLabel", it stays null, the
		// search repeats next time and the steps show no text.
		if(BalloonLabel == null)
		{
			//활성화
			NGUITools.SetActive(BalloonPanel, true);
			//말풍선과 글 찾기
			UILabel[] labels = BalloonPanel.GetComponentsInChildren<UILabel>();
			for(int i = 0; i < labels.Length; ++i)
			{
				if (labels[i].name == "BalloonLabel")
				{
					BalloonLabel = labels[i];
				}
			}
		}
	}
	/// <summary>
	/// Clears the state and hides the balloon without the network tick or the popup release that
	/// EndTutorial performs.
	/// </summary>
	public void Reset()
	{
		TutorialState = eWeaponTutorialState.NONE;
		NGUITools.SetActive(BalloonPanel, false);
		ButtonActive();
	}

	public bool IsTutorial()
	{
		if (TutorialState == eWeaponTutorialState.NONE)
			return false;
		return true;
	}
	
	public void StartTutorial()
	{
		// Entry point; the first touch after this moves on to BalloonWeaponButton.
		TutorialState = eWeaponTutorialState.BALLOON_START;
		NGUITools.SetActive(BalloonPanel, true);
		StartBalloon();
		if (BalloonLabel != null)
		{
			int tutoType = 16; //tuto_weapon_End
			DBC_Message_Tutorial item = DBC_Message_Tutorial.First(info => info.TutorialType == tutoType && info.MentOder == 1);
			
			if (item != null)
			{
				Global.SetLabelText(BalloonLabel, item.Ment_ENG);
			}
		}
		ButtonActive();
	}
	
	void BalloonWeaponButton()
	{
        TutorialState = eWeaponTutorialState.BALLOON_WEAPON_BUTTON;
        NGUITools.SetActive(BalloonPanel, true);
		StartBalloon();
		if (BalloonLabel != null)
		{
			int tutoType = 16; //tuto_weapon_End
			DBC_Message_Tutorial item = DBC_Message_Tutorial.First(info => info.TutorialType == tutoType && info.MentOder == 2);
			
			if (item != null)
			{
				Global.SetLabelText(BalloonLabel, item.Ment_ENG);
			}
		}
		ButtonActive();
	}
	
	void WeaponButton()
	{
		TutorialState = eWeaponTutorialState.WEAPON_BUTTON;
        // Action steps hide the balloon so the player can press the highlighted control.
        NGUITools.SetActive(BalloonPanel, false);
        ButtonActive();
    }
	
	void BalloonWeapon()
	{
		TutorialState = eWeaponTutorialState.BALLOON_WEAPON;
        NGUITools.SetActive(BalloonPanel, true);
		StartBalloon();
		if (BalloonLabel != null)
		{
			int tutoType = 16; //tuto_weapon_End
			DBC_Message_Tutorial item = DBC_Message_Tutorial.First(info => info.TutorialType == tutoType && info.MentOder == 3);
			
			if (item != null)
			{
				Global.SetLabelText(BalloonLabel, item.Ment_ENG);
			}
		}
		ButtonActive();
	}

	void WeaponItemSelect()
	{
        TutorialState = eWeaponTutorialState.WEAPON_ITEM_SELECT;
        NGUITools.SetActive(BalloonPanel, false);
        ButtonActive();
		
		// The inventory grid is redrawn after the state change; the null checks skip this outside
		// the weapon selection window.
		SceneLobby pScene = Global.FindLobbyScene();
		if(pScene != null && pScene.UICharacterList.weaponSelect != null && pScene.UICharacterList.weaponSelect.WeaponInven != null)
		{
			pScene.UICharacterList.weaponSelect.WeaponInven.WeaponInvenListBox.GetGridHelper().RefreshAll();
        }
    }
	
	public void WeaponEnchantButtonSelect()
	{
        TutorialState = eWeaponTutorialState.WEAPON_ENCHANT_BUTTON_SELECT;
        NGUITools.SetActive(BalloonPanel, false);
        ButtonActive();
		
		SceneLobby pScene = Global.FindLobbyScene();
		if(pScene != null && pScene.UICharacterList.weaponSelect != null && pScene.UICharacterList.weaponSelect.WeaponInven != null)
		{
			pScene.UICharacterList.weaponSelect.WeaponInven.WeaponInvenListBox.GetGridHelper().RefreshAll();
        }
    }
	
	void BalloonWeaponEnchantDlg()
	{
        TutorialState = eWeaponTutorialState.BALLOON_WEAPON_ENCHANT_DLG;
        NGUITools.SetActive(BalloonPanel, true);
		StartBalloon();
		if (BalloonLabel != null)
		{
			int tutoType = 16; //tuto_weapon_End
			DBC_Message_Tutorial item = DBC_Message_Tutorial.First(info => info.TutorialType == tutoType && info.MentOder == 4);
			
			if (item != null)
			{
				Global.SetLabelText(BalloonLabel, item.Ment_ENG);
			}
		}
		ButtonActive();
	}
	
	void StuffSlotSelect()
	{
        TutorialState = eWeaponTutorialState.WEAPON_STUFF_SLOT_SELECT;
        NGUITools.SetActive(BalloonPanel, false);
        ButtonActive();
    }
	
	void WeaponEnchantSelect()
	{
        TutorialState = eWeaponTutorialState.WEAPON_ENCHANT_SELECT;
        NGUITools.SetActive(BalloonPanel, false);
        ButtonActive();
    }

	void StuffSelect()
	{
        TutorialState = eWeaponTutorialState.WEAPON_STUFF_SELECT;
        NGUITools.SetActive(BalloonPanel, false);
        ButtonActive();
    }
	
	public void EndEnchantTutorial()
	{
		// The balloon is shown before the state is set; either order leaves the same state when
		// ButtonActive runs.
		NGUITools.SetActive(BalloonPanel, true);
		TutorialState = eWeaponTutorialState.END_TUTORIAL;
		StartBalloon();
		if (BalloonLabel != null)
		{
			int tutoType = 16; //tuto_weapon_End
			DBC_Message_Tutorial item = DBC_Message_Tutorial.First(info => info.TutorialType == tutoType && info.MentOder == 5);
			
			if (item != null)
			{
				Global.SetLabelText(BalloonLabel, item.Ment_ENG);
			}
		}
		ButtonActive();
	}
	
	public void EndTutorial()
	{
		TutorialState = eWeaponTutorialState.NONE;
		NGUITools.SetActive(BalloonPanel, false);
		ButtonActive();
		
		// Sends a tick and clears the popup manager's waiting flag so that queued lobby popups can
		// continue.
		GameNetSendWrapperManager.Instance.SendTick();
		PopupManager.Instance.PopupEventEnd();
	}
	
	/// <summary>
	/// Touch handler that advances the state one step. When IsRuneCharTutorialStarted() is true, the tutorial is cleared
	/// and the touch is ignored.
	/// </summary>
	public void OnTouch()
	{
		// A started rune-character tutorial takes precedence: this tutorial is dropped without
		// running any step.
		if( GameCharacterTutorial.Instance.IsRuneCharTutorialStarted() ) //캐릭터 튜토리얼이 끝나면
		{
			TutorialState = eWeaponTutorialState.NONE;
			return;
		}
		
		if (TutorialState == eWeaponTutorialState.NONE)
			return;
		
		switch (TutorialState)
		{
		case eWeaponTutorialState.BALLOON_START:
			BalloonWeaponButton();
			break;
		case eWeaponTutorialState.BALLOON_WEAPON_BUTTON:
			WeaponButton();
			break;
		case eWeaponTutorialState.WEAPON_BUTTON:
			BalloonWeapon();
			break;
		case eWeaponTutorialState.BALLOON_WEAPON:
			WeaponItemSelect();
			break;
		case eWeaponTutorialState.WEAPON_ITEM_SELECT:
			WeaponEnchantButtonSelect();
			break;
		case eWeaponTutorialState.WEAPON_ENCHANT_BUTTON_SELECT:
			BalloonWeaponEnchantDlg();
			break;
		case eWeaponTutorialState.BALLOON_WEAPON_ENCHANT_DLG:
			StuffSlotSelect();
			break;
		case eWeaponTutorialState.WEAPON_STUFF_SLOT_SELECT:
			StuffSelect();
			break;
		case eWeaponTutorialState.WEAPON_STUFF_SELECT:
			WeaponEnchantSelect();
			break;
		// This step does not advance on a touch; only the enchant result, through
		// ChangeWeaponTutorialState, moves past it.
		case eWeaponTutorialState.WEAPON_ENCHANT_SELECT:
			break;
		case eWeaponTutorialState.END_TUTORIAL:

			EndTutorial();
			break;
		}
	}
	
	public void ButtonActive()
	{
		// Each lobby window present is told to re-check its buttons against the new state; without
		// a lobby scene, only the common top bar is updated.
		SceneLobby pScene = Global.FindLobbyScene();
		if( null != pScene)
		{
			pScene.UICharInformation.SetTutorialButtonCheck();
			pScene.UIRuneHold.SetTutorialButtonCheck();
			pScene.UICharacterList.SetTutorialButtonCheck();
            pScene.UIWeaponEnchantDlg.SetTutorialButtonCheck();
            pScene.UIWeaponEnchantSelectList.SetTutorialButtonCheck();
		}
		
		SceneLobbyCommon pScene2 = Global.FindLobbyCommonScene();
		if( null != pScene2)
		{
			if(null != pScene2.mTopInfo)
			{
				pScene2.mTopInfo.ButtonActiveTutorial();
			}
		}
	}
	#endregion
	#region GamePlayUpdate
	private void InitBalloon()
	{ StartBalloon(); }

	#endregion

	// The weapon windows' names for "the weapon tutorial is running" and its step.
	public bool IsCheckTutorialState() { return IsTutorial(); }
	public bool IsPlayingWeaponTutorial() { return IsTutorial(); }
	public bool IsWeaponTutorialActive() { return IsTutorial(); }
	public bool isActivedTutorial() { return IsTutorial(); }
	public eWeaponTutorialState CurrentTutorialState { get { return TutorialState; } }
	public eWeaponTutorialState mWeaponTutorialState { get { return TutorialState; } }

	/// <summary>True from the enchant window balloon up to the enchant step.</summary>
	public bool IsWeaponEnchantStep()
	{
		// These four states cover the enchant window part of the chain.
		return TutorialState == eWeaponTutorialState.BALLOON_WEAPON_ENCHANT_DLG
			|| TutorialState == eWeaponTutorialState.WEAPON_STUFF_SLOT_SELECT
			|| TutorialState == eWeaponTutorialState.WEAPON_STUFF_SELECT
			|| TutorialState == eWeaponTutorialState.WEAPON_ENCHANT_SELECT;
	}

	/// <summary>A chosen material moves the tutorial on one step.</summary>
	public void UpdateWeaponEnchantTutorial() { OnTouch(); }

	/// <summary>The enchant result ends the enchant part of the tutorial.</summary>
	public void ChangeWeaponTutorialState() { EndEnchantTutorial(); }
}
