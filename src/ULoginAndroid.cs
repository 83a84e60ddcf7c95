/*
 * Drives the Android login screen. Awake fills the button labels, hides the guest button and shows
 * a connection warning based on Application.internetReachability. The Facebook and Google Play
 * handlers show the network wait indicator before starting their login. Guest login asks for
 * confirmation first; on OK it fills Global.CurrentPlayerInfo with a temporary identity and sends
 * either an auth or a join request.
 */
using UnityEngine;

public class ULoginAndroid : MonoBehaviour {

	// ------------------------------------------------------
	// Public Field
	// ------------------------------------------------------
	public GameObject			   GuestLoginButtonObject;
	/// <summary>
	/// Shown only when the connection is over carrier data or absent; its label is cached from the
	/// NetworkStateLabel child.
	/// </summary>
	public GameObject			   NetworkStateObject;

	// ------------------------------------------------------
	// Private field
	// ------------------------------------------------------
	private UILabel				   m_labelNetworkState;
	
	// ------------------------------------------------------
	// Function : Awake
	// Desc     : 
	// ------------------------------------------------------
	void Awake()
	{
		Init ();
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
	void Update () {
	
	}

	// ------------------------------------------------------
	// Function : Init
	// Desc     : 
	// ------------------------------------------------------
	void Init()
	{
		UILabel[] labelList = GetComponentsInChildren<UILabel> (true) as UILabel[];
		for( int i = 0; i < labelList.Length; i++ ) {
			switch( labelList[i].name ) {
			case "GuestLoginLabel":
				labelList[i].text = Global.GetUIText(Type_UIText.UI_TEXT_164);
				break;
			case "LoginGoogleLabel":
				labelList[i].text = Global.GetUIText(Type_UIText.UI_TEXT_326);
				break;
			case "LoginFacebookLabel":
				labelList[i].text = Global.GetUIText(Type_UIText.UI_TEXT_325);
				break;
			case "NetworkStateLabel":
				m_labelNetworkState = labelList[i];
				break;										
			}
		}
		// The guest button starts hidden here, and ResultGuestLogin hides it again after
		// confirmation.
		NGUITools.SetActive (GuestLoginButtonObject, false);
		// Reachability is read once here, so the warning does not change if the connection changes
		// later.
		CheckNetwork ();
	}
	
	// ------------------------------------------------------
	// Function : OnFacebookLogin
	// Desc     : 
	// ------------------------------------------------------
	public void OnFacebookLogin()
	{
		// The wait indicator is raised before the login call starts.
		WaitNetworkManager.Instance.Show();
		GameFacebookManager.Machine.Login ();
	}
	
	// ------------------------------------------------------
	// Function : OnGooglePlayLogin
	// Desc     : 
	// ------------------------------------------------------
	public void OnGooglePlayLogin()
	{
		WaitNetworkManager.Instance.Show();
		GameGooglePlayManager.Machine.Login ();
	}

	// ------------------------------------------------------
	// Function : OnGuestLogin
	// Desc     : 
	// ------------------------------------------------------
	public void OnGuestLogin()
	{
		// Nothing is sent here; ResultGuestLogin does the work once the player answers.
		UCommonMessageBoxTypeA.Instance.SendMsg(Global.GetUIText(Type_UIText.UI_TEXT_178), UCommonMessageBoxTypeA.eMessageType.Message_OK_NO, ResultGuestLogin);
	}
	
	void ResultGuestLogin(bool result)
	{
		if ( result ) {
			NGUITools.SetActive (GuestLoginButtonObject, false);
			// Version, ID and the temporary-user flag are all set before either request is sent.
			Global.CurrentPlayerInfo.Version = "0000";
			// The ID is the fixed prefix "AOS" followed by the value GameManager.GetMacAddress
			// returns.
			Global.CurrentPlayerInfo.kakaoID = "AOS"+GameManager.Instance.GetMacAddress();
			Global.bTemporaryUser = true;
			
			// The stored bool "SendAuth" decides between the requests, defaulting to false when
			// absent, so with no stored value the join request is sent with the new ID.
			if(GameDataSerializeManager.GetBool ("SendAuth", false)){
				GameNetSendWrapperManager.Instance.SendAuth ();
			}else{
				GameNetSendWrapperManager.Instance.SendJoin (Global.CurrentPlayerInfo.kakaoID);	
			}
		}
	}

	// ------------------------------------------------------
	// Function : CheckNetwork
	// Desc     : 
	// ------------------------------------------------------
	void CheckNetwork()
	{
		// LAN hides the warning, carrier data shows UI_TEXT_247, no connection shows UI_TEXT_248,
		// and any other value hides it.
		switch (Application.internetReachability) {
		case NetworkReachability.ReachableViaLocalAreaNetwork :
			NGUITools.SetActive(NetworkStateObject, false);
			break;
		case NetworkReachability.ReachableViaCarrierDataNetwork :
			NGUITools.SetActive(NetworkStateObject, true);
			Global.SetLabelText(m_labelNetworkState, Global.GetUIText(Type_UIText.UI_TEXT_247));
			break;
		case NetworkReachability.NotReachable :
			NGUITools.SetActive(NetworkStateObject, true);
			Global.SetLabelText(m_labelNetworkState, Global.GetUIText(Type_UIText.UI_TEXT_248));
			break;
		default:
			NGUITools.SetActive(NetworkStateObject, false);
			break;
		}
	
	}
}
