/*
 * Shows one friend slot of the help-request page: a nickname label, a profile texture and a
 * send-help button, with the widgets found by child name in Awake. ChangeInfo binds a
 * ClientFriendData and shows or hides the button based on Global.CurrentPlayerInfo.SendHelpList.
 * If the friend's image is not ready at bind time, Update polls each frame and swaps it in once.
 * Pressing send opens an OK/NO box, and its callback issues the stage-unlock request for the
 * friend bound at that moment.
 */
using UnityEngine;

public class UHelpFriendItem : MonoBehaviour {

	// ------------------------------------------------------
	// Public Field
	// ------------------------------------------------------
	public GameObject SendHelpButtonObject = null;

	// ------------------------------------------------------
	// Private field
	// ------------------------------------------------------
	private ClientFriendData m_friendData = null;

	/// <summary>
	/// Found in Init by the child name "UserName"; stays null if no such child exists, which
	/// ChangeInfo tolerates.
	/// </summary>
	private UILabel m_labelUserName = null;
	/// <summary>
	/// Found by the child name "KakaoImage"; ChangeInfo and Update write to it without a null
	/// check, so the prefab needs that child.
	/// </summary>
	private UITexture m_textureKakaoImage = null;
	/// <summary>
	/// The texture the image widget held at Awake, reused as a placeholder while a friend's picture
	/// is not available.
	/// </summary>
	private Texture m_tempTexture = null;
	/// <summary>
	/// True once the friend's real image is assigned; while false and a friend is bound, Update
	/// keeps polling. OnDisable resets it so the image is assigned again after re-enabling.
	/// </summary>
	private bool m_kakaoSet = false;
	
	// ------------------------------------------------------
	// Function : Awake
	// Desc     : 
	// ------------------------------------------------------
	void Awake()
	{
		Init ();
	}
	
	// ------------------------------------------------------
	// Function : OnDisable
	// Desc     : 
	// ------------------------------------------------------
	void OnDisable()
	{
		m_kakaoSet = false;
	}
	
	// ------------------------------------------------------
	// Function : Start
	// Desc     : 
	// ------------------------------------------------------
	void Start () {
	
	}
	
	// ------------------------------------------------------
	// Function : Update
	// Desc     : 
	// ------------------------------------------------------
	void Update()
	{
		// KakaoImage 계속 확인해서 셋팅...
		if( m_friendData != null && m_kakaoSet == false && m_friendData.checkImageDataType() ) {
			// Runs at most once per binding: ChangeInfo leaves the flag false only when the image
			// was not ready, and setting it here stops the polling.
			m_textureKakaoImage.mainTexture = m_friendData.ImageData;
			m_kakaoSet = true;
		}
	}
	
		
	
	// ------------------------------------------------------
	// Function : ChangeInfo
	// Desc     : 
	// ------------------------------------------------------
	public void ChangeInfo(ClientFriendData data)
	{
		// A null argument keeps the previous friend and display unchanged.
		if( data == null ) {
			return;
		}

		m_friendData = data;

		if( m_labelUserName != null ) {
			m_labelUserName.text = m_friendData.NickName;
		}

		// A ready image goes on at once; otherwise the placeholder is shown and Update finishes
		// the swap later.
		if( m_friendData.checkImageDataType() ){
			m_kakaoSet = true;
			m_textureKakaoImage.mainTexture = m_friendData.ImageData;
		}
		else{
			m_kakaoSet = false;
			m_textureKakaoImage.mainTexture = m_tempTexture;
		}

		// The button is shown only if the friend's KakaoHello is not in the sent list; for
		// example, list [a, b] and friend c gives index -1, so the button appears. With a null
		// list the button keeps its last state.
		if( Global.CurrentPlayerInfo.SendHelpList != null ) {
			int nFindIndex = Global.CurrentPlayerInfo.SendHelpList.FindIndex (e => e == m_friendData.KakaoHello);
			if( nFindIndex == -1 ) {
				NGUITools.SetActive(SendHelpButtonObject, true);
			}
			else
			{
				NGUITools.SetActive(SendHelpButtonObject, false);
			}
		}
	}
	
	// ------------------------------------------------------
	// Function : Init
	// Desc     : 
	// ------------------------------------------------------
	void Init()
	{
		// Label Setting
		UILabel[] labelList = GetComponentsInChildren<UILabel> (true) as UILabel[];
		for( int i = 0; i < labelList.Length; i++ ) {
			// Children are matched by GameObject name, inactive ones included, so renaming a
			// prefab child breaks the binding.
			switch( labelList[i].name ) {
			case "SendButtonLabel":
				labelList[i].text = Global.GetUIText(Type_UIText.UI_TEXT_20);
				break;
			case "UserName":
				m_labelUserName = labelList[i];
				break;
			}
		}
		
		// Texture Setting
		UITexture[] textureList = GetComponentsInChildren<UITexture> (true) as UITexture[];
		for( int i = 0; i < textureList.Length; i++ ) {
			switch( textureList[i].name ) {
			case "KakaoImage":
				m_textureKakaoImage = textureList[i];
				break;
			}
		}	
		
		// 임시용 Texture
		if( m_textureKakaoImage != null ) {
			// Captured before any ChangeInfo, so it holds the prefab's own texture.
			m_tempTexture = m_textureKakaoImage.mainTexture;
		}
	}
	
	// ------------------------------------------------------
	// Function : OnUserInfoButton
	// Desc     : 
	// ------------------------------------------------------
	public void OnUserInfoButton()
	{
		if (m_friendData != null) {
			// Does nothing until ChangeInfo has bound a friend.
			GameNetSendWrapperManager.Instance.SendUserDetail(m_friendData.KakaoHello);
		}
	}

	// ------------------------------------------------------
	// Function : OnHelpSend
	// Desc     : 
	// ------------------------------------------------------
	public void OnHelpSend()
	{
		if( m_friendData != null ) {
			// The localized text is used as a format string and filled with the friend's nickname.
			string szMessage = string.Format(Global.GetUIText(Type_UIText.UI_TEXT_21), m_friendData.NickName);
			UCommonMessageBoxTypeA.Instance.SendMsg(szMessage, UCommonMessageBoxTypeA.eMessageType.Message_OK_NO, OnResultHelpSend);
		}
	}

	private void OnResultHelpSend(bool result)
	{
		// Only an OK answer sends. The friend is read when the answer arrives, so it is whichever
		// friend is bound at that time.
		if ( result && m_friendData != null) {
			// Sends the player's current lockStageID together with the friend's KakaoHello.
			GameNetSendWrapperManager.Instance.SendStageUnLock( 3, Global.CurrentPlayerInfo.lockStageID, m_friendData.KakaoHello);
		}
	}
}
