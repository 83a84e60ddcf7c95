using UnityEngine;


//
// 팝업메시지 관리 클래스
//

public class PopupManager : MonoBehaviour {
	
	#region 멤버 변수
	private bool m_bPopupWaitState = false;							//!< 팝업 메시지 대기 상태여부
	#endregion

	#region 멤버 함수
	#region Singleton
	private static PopupManager m_Instance = null;
	/// <summary>
	/// If no PopupManager is in the scene, one is created on demand, so this never returns null.
	/// </summary>
	public static PopupManager Instance
	{
		get
		{
			if(m_Instance == null)
			{
				m_Instance = FindObjectOfType(typeof(PopupManager)) as PopupManager;
				
				if(m_Instance == null)
				{
					GameObject manager = new GameObject("PopupManager");
					m_Instance = manager.AddComponent(typeof(PopupManager)) as PopupManager;
				}
			}
			return m_Instance;
		}
	}
	#endregion
	
	public void PopupEventEnd()
	{
		m_bPopupWaitState = false;
	}
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	//
	//!< 다음 팝업 메시지 띄우기
	//
	public void ShowPopup()
	{
		if(m_bPopupWaitState == true)
			return;
		
		//! 구매 가능 노티스
		if(Global.RewardItems != null && Global.RewardItems.Count > 0)
		{
			if(ShowBuyNotice () == true)
				m_bPopupWaitState = true;
			
			return;
		}
		
		//! 비동기 이벤트 출력
		if(Global.RewardDataList != null && Global.RewardDataList.Count > 0)
		{
			if(ShowAsyncEvent () == true)
				m_bPopupWaitState = true;
			
			return;
		}
		
		if(ShowPetConditionMessage () == true)
		{
			m_bPopupWaitState = true;
			return;
		}
		
		if(ShowAttendance() == true)
		{
			m_bPopupWaitState = true;
			return;
		}
		
		if(ShowReview() == true)
		{
			m_bPopupWaitState = true;
			return;
		}
		
		if(CheckConditionUpgrade () == true)
		{
			m_bPopupWaitState = true;
			return;
		}
		
		if(CheckLobbyEvent () == true)
		{
			m_bPopupWaitState = true;
			return;
		}
		
		if(CheckLobbyNotice () == true)
		{
			m_bPopupWaitState = true;
			return;
		}
	}
	
	//
	//! 팝업메시지 출력 대기상태를 종료시키고 다음 메시지를 출력한다.
	//
	public void OnClose()
	{
		m_bPopupWaitState = false;
		ShowPopup();
	}

	//
	//! 구매 가능 공지
	//
	private bool ShowBuyNotice()
	{
		// The head notice is removed whether or not it was shown. Skipped notices roll straight on
		// to the next one.
		if( Global.CurrentRewardInfo.ShowRewardInfoUI( Global.RewardItems[0] ))
		{
			Global.RewardItems.RemoveAt( 0 );
			return true;
		}

		Global.RewardItems.RemoveAt( 0 );
		ShowPopup();
		return false;
	}
	
	//
	//! 비동기 이벤트 출력
	//
	private bool ShowAsyncEvent()
	{
		SceneLobby lobbyScene = Global.FindLobbyScene();
		if(null == lobbyScene)
			return false;

		if (lobbyScene.IsOpenDailyReward(Global.RewardDataList[0]))
		{
			Global.RewardDataList.RemoveAt(0);
			return true;
		}
		Global.RewardDataList.RemoveAt(0);
		ShowPopup();
		return false;
	}

	private bool CheckLobbyNotice()
	{
		SceneLobby lobbyScene = Global.FindLobbyScene();
		if(null != lobbyScene && lobbyScene.IsOpenBeginerSetStore())
			return true;

		return false;
	}

	private bool CheckLobbyEvent()
	{
		SceneLobby lobbyScene = Global.FindLobbyScene();
		if(null != lobbyScene && lobbyScene.IsOpenEventStore())
			return true;

		return false;
	}
	
	private bool ShowPetConditionMessage()
	{
		ClientPetData temPat = GamePetConditionBuyManager.Instance.RandomCheckBuy();
		
		if(temPat != null)
		{
			string messageText = string.Empty;
			string checBuyKey = string.Empty;
			
			messageText = System.String.Format(Global.GetUIText(Type_UIText.UI_TEXT_117),temPat.Data.English_Name);
			checBuyKey = string.Format("CheckBuy={0}",temPat.Data.English_Name);
			
			GameDataSerializeManager.SetBoolUserID(checBuyKey,true);
			
			UCommonMessageBoxTypeA.Instance.SendMsg(messageText, UCommonMessageBoxTypeA.eMessageType.Message_OK, new System.Action<bool>(ResultPetConditionMessage));
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// The dialog is shown again while RandomCheckBuy() still returns a pet. The queue resumes only once no
	/// pet is left.
	/// </summary>
	public void ResultPetConditionMessage( bool result )
	{
		ClientPetData temPat = GamePetConditionBuyManager.Instance.RandomCheckBuy();
		
		if(temPat != null)
		{
			string messageText = string.Empty;
			string checBuyKey = string.Empty;
			
			messageText = System.String.Format(Global.GetUIText(Type_UIText.UI_TEXT_117),temPat.Data.English_Name);
			checBuyKey = string.Format("CheckBuy={0}",temPat.Data.English_Name);
			
			GameDataSerializeManager.SetBoolUserID(checBuyKey,true);
			
			UCommonMessageBoxTypeA.Instance.SendMsg(messageText, UCommonMessageBoxTypeA.eMessageType.Message_OK, new System.Action<bool>(ResultPetConditionMessage));
		
			return;
		}
		
		OnClose ();
	}
	
	private bool ShowAttendance()
	{
		int attendanceIndex = Global.CurrentPlayerInfo.AttendanceIndex;
		SceneLobby lobbyScene = Global.FindLobbyScene();
		
		if(null != lobbyScene)
		{
			return lobbyScene.ShowAttendance( attendanceIndex );
		}
		
		return false;
	}
	
	private bool ShowReview()
	{
		string attendanceKey = "ReviewCancel";
		// Asks for a review only when it is not yet rewarded, playerSTageList holds at least 3 entries and the
		// player has not declined before.
		if(Global.CurrentPlayerInfo.user.IsRewardReview == false 
		   && Global.CurrentPlayerInfo.playerSTageList.Count >= 3
		   && GameDataSerializeManager.GetBoolUserID(attendanceKey,false) == false)
		{
			UCommonMessageBoxTypeA.Instance.SendMsg(Global.GetUIText(Type_UIText.UI_TEXT_168), UCommonMessageBoxTypeA.eMessageType.Message_OK_NO, new System.Action<bool>(OnResultReview ));
			
			return true;
		}
		
		return false;
	}
	
	//! 결과처리부
	private void OnResultReview( bool result )
	{
		//Yes
		if(result == true)
		{
			//리뷰 창을 띄우고 웹에서 리뷰하도록 유도함
			string Review = Global.GetUIText(Type_UIText.UI_TEXT_319);
			Application.OpenURL(Review);
			//패킷을 보낼때까지 웹창을 종료시키지 않게 처리
			Invoke("ReviewSend", 2f);
		}
		//No
		else
		{
			// Declining is stored persistently, so the review request never shows again; the queue
			// goes on to the next popup.
			GameDataSerializeManager.SetBoolUserID("ReviewCancel",true);
			OnClose();
		}
	}
	
	public void ReviewSend()
	{
		GameNetSendWrapperManager.Instance.SendReview();
	}
	
	private bool CheckConditionUpgrade()
	{
		return GameConditionUpgradeManager.Get.CheckConditionUpgrade();
	}
	#endregion
}
