/*
 * Turns server and network failures into popups and recovery steps. A lazily created shared
 * instance supplies handlers with the Action<HelloGhostError> shape that NetPlayManager's failure
 * callback takes. Most public methods forward unchanged to an *Info method, and most of those hide
 * the wait indicator and then call m_fnErrorMsg. That method picks text from the error table or
 * from the raw code and message, then branches on the code into a login retry, version update,
 * maintenance, quitting or a plain popup. Some handlers also close result dialogs, refresh lobby
 * inventory or offer in-game retries through message box callbacks.
 */
using UnityEngine;

public class NetRevcFailManager {

	private static NetRevcFailManager _instance = null;
	/// <summary>
	/// Set after the first GD_LOGIN_FAIL_ID resend and never cleared in this class, so only the
	/// first such failure per instance resends the join; later ones show the message instead.
	/// </summary>
	private bool m_isErrRetry = false;
	
	/// <summary>
	/// Created on first access; afterwards the static field keeps returning that instance and its
	/// retry flag. The public constructor still lets other code make separate instances, each with
	/// its own flag.
	/// </summary>
	static public NetRevcFailManager Instance {
		get {
			if(_instance == null) {
				_instance = new NetRevcFailManager();
			}
			
			return _instance;
		}
	}
	
	public NetRevcFailManager() {
	}

	/// <summary>
	/// Default failure handler for NetPlayManager requests. It hides the wait indicator before any
	/// popup appears.
	/// </summary>
	public void ResultFailInfo(Protocol.HelloGhostError error)
	{
		WaitNetworkManager.Instance.Hide();

		m_fnErrorMsg(error);
	}

	/// <summary>
	/// Unlike m_fnErrorMsg, this method always uses "code message" text with no error-table lookup,
	/// and it treats only wrong-version and GD_KO_GET_OVER specially. A null error shows
	/// UI_TEXT_321.
	/// </summary>
	public void m_fnErrorMsgInfo(Protocol.HelloGhostError error)
	{
		WaitNetworkManager.Instance.Hide();
		
		if (error == null) {
			string Msg = Global.GetUIText(Type_UIText.UI_TEXT_321);
			UCommonMessageBoxTypeA.Instance.SendMsg(Msg, UCommonMessageBoxTypeA.eMessageType.Message_OK, null);

			return;
		}

        // Example: ErrorCode 500 with ErrorMsg "busy" gives "500 busy".
        string messageStr = string.Format("{0} {1}", error.ErrorCode, error.ErrorMsg);

		switch(error.ErrorCode)
		{
		case (int)eResultCode.GD_LOGIN_FAIL_WRONG_VERSION:
		{
			SceneLogin login = Global.FindLoginScene ();
			if(login != null) {
				login.NewVersion();
			}
		}break;
		// GD_KO_GET_OVER shows no popup here; the maintenance request takes over.
		case ConstantNetwork.GD_KO_GET_OVER:
		{
			GameNetSendWrapperManager.Instance.SendMaintenance();
		}break;
		default:
		{
			UCommonMessageBoxTypeA.Instance.SendMsg(messageStr, UCommonMessageBoxTypeA.eMessageType.Message_OK, null);
		}break;
		}
	}

	/// <summary>
	/// The result flag is ignored; closing the expired-key popup only shows a video ad.
	/// </summary>
	public void m_fnTokenExpiredResultInfo(bool result)
	{
        Debug.Log("TokenExpiredResult  TokenExpiredResult");

        GameAdsManager.Instance.ShowVideoAd();
	}

	/// <summary>
	/// OK on the leave prompt sends SendAuth(). Declining clears the stored terms consent and the player
	/// info, then restarts login.
	/// </summary>
	public void m_fnLeaveResultInfo(bool result)
	{
		if (result) {
			GameNetSendWrapperManager.Instance.SendAuth();
		} else {
			GameDataSerializeManager.ClearData("TermsOK");
			Global.CurrentPlayerInfo.DataClear();
			
			SceneLogin login = Global.FindLoginScene ();
			if(login != null) {
				login.StartLogin();
			}
		}
	}
	
	//lobby로그인 실패
	public void m_fnAuthFailErrorMsgInfo(Protocol.HelloGhostError error)
	{
		WaitNetworkManager.Instance.Hide();

		m_fnErrorMsg(error);
	}
	
	//lobby 닉네임 뽑기 실패
	public void m_fnAuthFailNickErrorMsgInfo(Protocol.HelloGhostError error)
	{
		WaitNetworkManager.Instance.Hide();
		
		m_fnErrorMsg(error);
	}
	
	//아티펙트 강화 실패시
	public void ResultArtifactInchantFailInfo(Protocol.HelloGhostError error)
	{
		WaitNetworkManager.Instance.Hide();

		m_fnErrorMsg(error);

		GameObject uiLobbyRootObj = GameObject.Find("UILobbyRoot");

		if( uiLobbyRootObj != null ) {
			uiLobbyRootObj = Global.FindChildObject(uiLobbyRootObj, "SymbolMolderResultDlg");
			NGUITools.SetActive(uiLobbyRootObj, false);
		}

		Global.CurrentPlayerInfo.PopUpPurchaseGem();

		GameObject sceneLobbyObj = GameObject.Find("SceneLobby");
		if(sceneLobbyObj != null)
		{
			SceneLobby sceneLobby = sceneLobbyObj.GetComponent<SceneLobby>();
			if(sceneLobby != null)
			{
				sceneLobby.ServerArtifactInvenUpdate();
			}
		}
	}
	
	//무기 강화 실패시
	public void ResultWeaponInchantFailInfo(Protocol.HelloGhostError error)
	{
		WaitNetworkManager.Instance.Hide();
		
		m_fnErrorMsg (error);
		
		GameObject uiLobbyRootObj = GameObject.Find ("UILobbyRoot");
		
		if( uiLobbyRootObj != null ) {
			uiLobbyRootObj = Global.FindChildObject(uiLobbyRootObj, "WeaponEnchantResultDlg");
			NGUITools.SetActive(uiLobbyRootObj, false);
		}

		Global.CurrentPlayerInfo.PopUpPurchaseGem();

		GameObject sceneLobbyObj = GameObject.Find ("SceneLobby");
		if(sceneLobbyObj != null)
		{
			SceneLobby sceneLobby = sceneLobbyObj.GetComponent<SceneLobby>();
			if(sceneLobby != null)
			{
				sceneLobby.ServerWeaponInvenUpdate();
			}
		}
	}


	//게임 시작 실패시 //젬 없어서 구매창 떳을때//
	public void ResultStartFailInfo(Protocol.HelloGhostError error)
	{
		WaitNetworkManager.Instance.Hide();
		
		m_fnErrorMsg(error);
	}

	/// <summary>
	/// Does nothing outside the game frame; the result flag is ignored.
	/// </summary>
	private void OnResultGameStartMsgBoxInfo(bool result)
	{
		if (GameFrameManager.Instance.GetFrameIndex() == eFrame.FRAME_GAME) {
			Debug.Log("OnResultGameStartMsgBox  OnResultGameStartMsgBox");

			GameAdsManager.Instance.ShowVideoAd();
		}
	}
	
	//아이템 구매 실패시
	public void m_fnResultBuyStoreItemByIndexInfo(Protocol.HelloGhostError error)
	{
		WaitNetworkManager.Instance.Hide();
		
		m_fnErrorMsg(error);
	}

	/// <summary>
	/// Handles the error without m_fnErrorMsg and shows no popup. Only code 610 hides the wait
	/// indicator. Whatever the error, the tutorial starts if the stored TutorialStateStep is below
	/// 2. A missing key counts as 0.
	/// </summary>
	public void ResultCheckInInfo(Protocol.HelloGhostError error)
	{
		switch(error.ErrorCode) {
		case 610:
			WaitNetworkManager.Instance.Hide();
			break;
		case ConstantNetwork.GD_KO_GET_OVER:
			GameNetSendWrapperManager.Instance.SendMaintenance();
			break;
		}

		if (GameDataSerializeManager.GetInt("TutorialStateStep", 0) < 2) {
			GameStartTutorial.Instance.StartTutorial();
		}
	}
	
	//부활석 구매 실패시
	public void ResultBuyArtifactInfo(Protocol.HelloGhostError error)
	{
		WaitNetworkManager.Instance.Hide();
		
		m_fnErrorMsg(error);
		
		GameObject uiLobbyRootObj = GameObject.Find ("UILobbyRoot");
		
		if( uiLobbyRootObj != null ) {
			uiLobbyRootObj = Global.FindChildObject(uiLobbyRootObj, "SymboRecallResultDlg");
			NGUITools.SetActive(uiLobbyRootObj, false);
		}
	}
	
	//부활석 구매 실패시
	public void ResultBuyWeaponInfo(Protocol.HelloGhostError error)
	{
		WaitNetworkManager.Instance.Hide();
		
		m_fnErrorMsg(error);
		
		GameObject uiLobbyRootObj = GameObject.Find ("UILobbyRoot");
		
		if( uiLobbyRootObj != null ) {
			uiLobbyRootObj = Global.FindChildObject(uiLobbyRootObj, "WeaponRecallResultDlg");
			NGUITools.SetActive(uiLobbyRootObj, false);
		}
	}
	
	//룬 뽑기 실패시
	public void ResultFailLotteryRuneInfo(Protocol.HelloGhostError error)
	{
		WaitNetworkManager.Instance.Hide();
		
		m_fnErrorMsg(error);
		
		GameObject uiLobbyRootObj = GameObject.Find ("UILobbyRoot");
		
		if( uiLobbyRootObj != null ) {
			uiLobbyRootObj = Global.FindChildObject(uiLobbyRootObj, "RuneSummonResultDlg");
			NGUITools.SetActive(uiLobbyRootObj, false);
		}
	}
	
	//젬 보내기 실패시
	public void ResultFailGiveCrystalInfo(Protocol.HelloGhostError error)
	{
		// Only hides the wait indicator; this failure shows no message.
		WaitNetworkManager.Instance.Hide();
	}
	
	//게임 시작 전 실패시
	public void ResultFailRelayInfo(Protocol.HelloGhostError error)
	{
		WaitNetworkManager.Instance.Hide();
		
		m_fnErrorMsg(error);
	}
	
	public void ResultFailProundInfo(Protocol.HelloGhostError error)
	{
		WaitNetworkManager.Instance.Hide();
		
		m_fnErrorMsg(error);
	}

	/// <summary>
	/// Hides the wait indicator only, like ResultFailGiveCrystalInfo.
	/// </summary>
	public void ResultFailShockRewardInfo(Protocol.HelloGhostError error)
	{
		WaitNetworkManager.Instance.Hide();
	}

	//보상 요청 패킷 보낼때 실패 시에 오류 메시지 띄워주기(결과창에서 재 요청 해야해서)
	public void ResultFailFinishInfo(Protocol.HelloGhostError error)
	{
		WaitNetworkManager.Instance.Hide();

		if (GameFrameManager.Instance.GetFrameIndex() == eFrame.FRAME_GAME) {

			switch(error.ErrorCode) {
				case ConstantNetwork.TIMEOUT:
				case ConstantNetwork.CONNREFUSED:
				case ConstantNetwork.UNKNOWNERR:

					SceneGame sceneGame = Global.FindGameScene ();

					if( null != sceneGame) {
						sceneGame.OnMessageBox (13, FinishReSendOKInfo, null, null);
					}
					break;
				case ConstantNetwork.GD_KO_GET_OVER:
					GameNetSendWrapperManager.Instance.SendMaintenance();
                    break;
                default:
					string strMessage = string.Empty;
					DBC_Message_Error db = DBC_Message_Error.GetById(error.ErrorCode);
					if(db != null)
					{
						strMessage = db.Context_ENG;
					}
					else
					{
						strMessage = string.Format("{0} {1}", error.ErrorCode, error.ErrorMsg);
					}

					UCommonMessageBoxTypeA.Instance.SendMsg(strMessage, UCommonMessageBoxTypeA.eMessageType.Message_OK, ProundFailOKInfo);
					break;
			}
		}
	}

    //추천 보상 요청 보낼 때 실패 시에 추천 보상 실패 패킷 받기
    public void ResultFailRecommendInfo(Protocol.HelloGhostError error)
    {
        WaitNetworkManager.Instance.Hide();

		string strMessage = string.Empty;
		DBC_Message_Error db = DBC_Message_Error.GetById(error.ErrorCode);
		if(db != null)
		{
			strMessage = db.Context_ENG;
		}
		else
		{
			strMessage = string.Format("{0} {1}", error.ErrorCode, error.ErrorMsg);
		}

		switch(error.ErrorCode)
		{
		case 601:
			UCommonMessageBoxTypeA.Instance.SendMsg(Global.GetUIText(Type_UIText.UI_TEXT_196), UCommonMessageBoxTypeA.eMessageType.Message_OK, null);
			break;
		case ConstantNetwork.GD_KO_GET_OVER:
			GameNetSendWrapperManager.Instance.SendMaintenance();
			break;
		default:
			UCommonMessageBoxTypeA.Instance.SendMsg(strMessage, UCommonMessageBoxTypeA.eMessageType.Message_OK, null);
			break;            
		}
    }

	//친구 호출 보낼 떄 실패 시에 재 요청을 위한 친구 호출 실패 패킷 받기
	public void ResultFailCallFriendInfo(Protocol.HelloGhostError error)
	{
		WaitNetworkManager.Instance.Hide();

		string strMessage;
		DBC_Message_Error db = DBC_Message_Error.GetById(error.ErrorCode);
		if(db != null)
		{
			strMessage = db.Context_ENG;
		}
		else
		{
			strMessage = string.Format("{0} {1}", error.ErrorCode, error.ErrorMsg);
		}

		Debug.Log("Call Friend Fail: [ErrorMsg]" + strMessage);

		SceneGame sceneGame = Global.FindGameScene ();
		if( null != sceneGame) {
			sceneGame.OnMessageBox(15, CallFirendFailOKInfo, CallFriendFailCancelInfo, null);
		}
	}

	private void CallFirendFailOKInfo()
	{
		SceneGame sceneGame = Global.FindGameScene ();
		if( null != sceneGame) {
			sceneGame.OnReselectBestChar();
		}
	}

	private void CallFriendFailCancelInfo()
	{
		GameStageManager.Instance.InitWave();
	}

	private void FinishReSendOKInfo()
	{
		Global.CurrentGameResult.LoadResult();
	}

	/// <summary>
	/// The result flag is ignored; the time scale goes back to 1 before the ad starts.
	/// </summary>
	private void ProundFailOKInfo(bool result)
	{
		Time.timeScale = 1f;
        Debug.Log("ProundFailOK  ProundFailOK");

        GameAdsManager.Instance.ShowVideoAd();
	}

	/// <summary>
	/// Pressing OK on an unknown-error popup quits the game.
	/// </summary>
	private void OnUnknownErrorInfo( bool result )
	{
		GameQuit.Instance.GameQuitProcess ();
	}

    //에러 메시지
    private void m_fnErrorMsg(Protocol.HelloGhostError error)
	{
		if (error == null) {
			string Msg = Global.GetUIText(Type_UIText.UI_TEXT_321);
			UCommonMessageBoxTypeA.Instance.SendMsg(Msg, UCommonMessageBoxTypeA.eMessageType.Message_OK, null);

			return;
		}
		
		string messageStr;
		DBC_Message_Error db = DBC_Message_Error.GetById(error.ErrorCode);
		if(db != null)
		{
			messageStr = db.Context_ENG;
		}
		else
		{
			messageStr = string.Format("{0} {1}", error.ErrorCode, error.ErrorMsg);
		}
		
		switch(error.ErrorCode) {
		case (int)eResultCode.GD_LOGIN_FAIL_ID:
			{
				// The first ID failure resends the join for the current player instead of showing
				// a popup.
				if( false == m_isErrRetry )
				{
					//Resend Request
					GameNetSendWrapperManager.Instance.SendJoin( Global.CurrentPlayerInfo.kakaoID );	

					m_isErrRetry = true;
				}
                else
				{
	                UCommonMessageBoxTypeA.Instance.SendMsg(messageStr, UCommonMessageBoxTypeA.eMessageType.Message_OK, null);
				}
			}
			break;
		case (int)eResultCode.GD_LOGIN_FAIL_WRONG_VERSION:
			{
				SceneLogin login = Global.FindLoginScene ();
				if(login != null) {
					login.NewVersion();
				}
			}break;
		case (int)eResultCode.GD_LOGIN_FAIL_NOT_YET_NICK:
			{
				SceneLogin login = Global.FindLoginScene ();
				if(login != null) {
					login.SetNickName();
				}
			}break;
		case (int)eResultCode.GD_LOGIN_FAIL_KEY:
			{
	            // Pressing OK on this popup leads to TokenExpiredResult.
	            UCommonMessageBoxTypeA.Instance.SendMsg(messageStr, UCommonMessageBoxTypeA.eMessageType.Message_OK, TokenExpiredResult);
			}break;
		case (int)eResultCode.GD_LOGIN_FAIL_LEAVE:
			{
	            // Shows an OK/NO prompt whose choice goes to LeaveResult: OK re-authenticates,
	            // while NO clears stored data and restarts login.
	            UCommonMessageBoxTypeA.Instance.SendMsg(Global.GetUIText(Type_UIText.UI_TEXT_111), UCommonMessageBoxTypeA.eMessageType.Message_OK_NO, LeaveResult);
			}break;
		// Timeouts and refused connections show fixed UI texts rather than the table or server
		// text.
		case (int)ConstantNetwork.TIMEOUT:
			{
				string Msg = Global.GetUIText(Type_UIText.UI_TEXT_312);
				UCommonMessageBoxTypeA.Instance.SendMsg(Msg, UCommonMessageBoxTypeA.eMessageType.Message_OK, null);
			}break;
			
		case (int)ConstantNetwork.CONNREFUSED:
			{
				string Msg = Global.GetUIText(Type_UIText.UI_TEXT_313);
				UCommonMessageBoxTypeA.Instance.SendMsg(Msg, UCommonMessageBoxTypeA.eMessageType.Message_OK, null);
			}break;
		case (int)eResultCode.GD_LOGIN_FAIL_BANNED:
			{
				UCommonMessageBoxTypeA.Instance.SendMsg(messageStr, UCommonMessageBoxTypeA.eMessageType.Message_OK, null);
				// GameQuitProcess is called right after the popup is sent, not from its OK
				// callback.
				GameQuit.Instance.GameQuitProcess ();
			}break;
		case ConstantNetwork.UNKNOWNERR:
			{
				// Here the quit waits for OK, unlike the banned case.
				UCommonMessageBoxTypeA.Instance.SendMsg(messageStr, UCommonMessageBoxTypeA.eMessageType.Message_OK, OnUnknownError);
			}break;
		case ConstantNetwork.GD_KO_GET_OVER:
			{
				GameNetSendWrapperManager.Instance.SendMaintenance();
			}break;

		default:
			{
                UCommonMessageBoxTypeA.Instance.SendMsg(messageStr, UCommonMessageBoxTypeA.eMessageType.Message_OK, null);
			}break;
		}
	}

	/// <summary>
	/// From here on, each public method forwards its argument unchanged to the matching handler
	/// above, and the private ones serve as popup callbacks.
	/// </summary>
	public void ResultFail(Protocol.HelloGhostError error)
	{
		ResultFailInfo(error);
	}

	public void ResultVerFail(Protocol.HelloGhostError error)
	{
		m_fnErrorMsgInfo(error);
	}

	public void TokenExpiredResult(bool result)
	{
		m_fnTokenExpiredResultInfo(result);
	}

	public void LeaveResult(bool result)
	{
		m_fnLeaveResultInfo(result);
	}

	public void ResultAuthFail(Protocol.HelloGhostError error)
	{
		m_fnAuthFailErrorMsgInfo(error);
	}

	public void ResultFailNick(Protocol.HelloGhostError error)
	{
		m_fnAuthFailNickErrorMsgInfo(error);
	}

	public void ResultArtifactInchantFail(Protocol.HelloGhostError error)
	{
		ResultArtifactInchantFailInfo(error);
	}

	public void ResultWeaponInchantFail(Protocol.HelloGhostError error)
	{
		ResultWeaponInchantFailInfo(error);
	}

	public void ResultStartFail(Protocol.HelloGhostError error)
	{
		ResultStartFailInfo(error);
	}

	private void OnResultGameStartMsgBox(bool result)
	{
		OnResultGameStartMsgBoxInfo(result);
	}

	public void ResultBuyStore(Protocol.HelloGhostError error)
	{
		m_fnResultBuyStoreItemByIndexInfo(error);
	}

	public void ResultCheckIn(Protocol.HelloGhostError error)
	{
		ResultCheckInInfo(error);
	}

	public void ResultBuyArtifact(Protocol.HelloGhostError error)
	{
		ResultBuyArtifactInfo(error);
	}

	public void ResultBuyWeapon(Protocol.HelloGhostError error)
	{
		ResultBuyWeaponInfo(error);
	}

	public void ResultFailLotteryRune(Protocol.HelloGhostError error)
	{
		ResultFailLotteryRuneInfo(error);
	}

	public void ResultFailGiveCrystal(Protocol.HelloGhostError error)
	{
		ResultFailGiveCrystalInfo(error);
	}

	public void ResultFailRelay(Protocol.HelloGhostError error)
	{
		ResultFailRelayInfo(error);
	}

	public void ResultFailPround(Protocol.HelloGhostError error)
	{
		ResultFailProundInfo(error);
	}

	public void ResultFailShockReward(Protocol.HelloGhostError error)
	{
		ResultFailShockRewardInfo(error);
	}

	public void ResultFailFinish(Protocol.HelloGhostError error)
	{
		ResultFailFinishInfo(error);
	}

	public void ResultFailRecommend(Protocol.HelloGhostError error)
	{
		ResultFailRecommendInfo(error);
	}

	public void ResultFailCallFriend(Protocol.HelloGhostError error)
	{
		ResultFailCallFriendInfo(error);
	}

	private void CallFirendFailOK()
	{
		CallFirendFailOKInfo();
	}

	private void CallFriendFailCancel()
	{
		CallFriendFailCancelInfo();
	}

	private void FinishReSendOK()
	{
		FinishReSendOKInfo();
	}

	private void ProundFailOK(bool result)
	{
		ProundFailOKInfo(result);
	}

	private void OnUnknownError(bool result)
	{
		OnUnknownErrorInfo(result);
	}

	private void ErrorMsg(Protocol.HelloGhostError error)
	{
		m_fnErrorMsg(error);
	}
}
