/*
 * Runs a PC login screen. Awake fills fixed label texts, keeps references to three child labels
 * and shows a network warning that depends on reachability. OnLogin takes a numeric ID typed into
 * the input label and puts it, with a name looked up in a friend table, into the global player
 * info. It adds the other table entries as friends, then sends either an auth or a join request
 * depending on a saved "SendAuth" flag. Guest login asks for confirmation first, then builds an ID
 * from the device MAC address and makes the same auth-or-join choice. Each enable resets the
 * buttons and checks the network again.
 */
using UnityEngine;
using System;
using System.Text.RegularExpressions;

public class ULoginPC : MonoBehaviour {
    /// <summary>
    /// Set in Init by matching child names; each stays null if no child has that name, and OnLogin
    /// then does nothing.
    /// </summary>
    private UILabel InputIDLabel;
    private UILabel LoginStateLabel;
    private UILabel NetworkStateLabel;
    public GameObject GuestLoginButtonObject;
    public GameObject NetworkStateObject;
    public GameObject InputLoginButtonObject;

    void Awake() {
        Init();
    }

    void Start() {

    }

    /// <summary>
    /// On first activation Unity calls this after Awake, so the button state and network check from
    /// Init are applied a second time here.
    /// </summary>
    void OnEnable() {
        InitButton();
        CheckNetwork();
    }

    void InitButton() {
        NGUITools.SetActive(GuestLoginButtonObject, true);
        NGUITools.SetActive(InputLoginButtonObject, true);
        NGUITools.SetActive(NetworkStateObject, false);
    }

    void Init() {
        // Passing true also returns labels on inactive children, such as the one under the hidden
        // NetworkStateObject.
        UILabel[] Temp_Array = GetComponentsInChildren<UILabel>(true);
        for(int i = 0; i < Temp_Array.Length; i++) {
            switch(Temp_Array[i].name) {
                case "GuestLoginLabel":
                Temp_Array[i].text = Global.GetUIText(Type_UIText.UI_TEXT_164);
                break;
                case "StartLobbyButtonLabel":
                Temp_Array[i].text = Global.GetUIText(Type_UIText.UI_TEXT_324);
                break;
                case "NetworkStateLabel":
                NetworkStateLabel = Temp_Array[i];
                break;
                case "InputIDLabel":
                InputIDLabel = Temp_Array[i];
                break;
                case "LoginStateLabel":
                LoginStateLabel = Temp_Array[i];
                break;    
            }
        }
                
        NGUITools.SetActive(InputLoginButtonObject, true);
        NGUITools.SetActive(GuestLoginButtonObject, true);

        // Until the user types, the input label holds this prompt text, and OnLogin checks it like
        // any other input.
        Global.SetLabelText(InputIDLabel, Global.GetUIText(Type_UIText.UI_TEXT_301));
        NGUITools.SetActive(NetworkStateObject, false);

        // Reachability is checked here, in Awake, and again on each enable; a change in connection
        // while the screen stays open is not reflected.
        CheckNetwork();
    }

    #region Event Function

    public void OnLogin() {
        if(InputIDLabel != null) {
            // The pattern also matches an empty string, so the length check below is what rejects
            // it. "123" passes both checks, while "12a" and "" show the error box.
            bool bNumber = Regex.IsMatch(InputIDLabel.text, "^[0-9]*$");
            if(bNumber == true && InputIDLabel.text.Length > 0) {
                string accountID = InputIDLabel.text;
                // The code treats a null result as no match, and the player name then falls back
                // to "Test".
                DBC_Friend_List friend = DBC_Friend_List.First(d => d.AccountID == accountID);
                Global.CurrentPlayerInfo.kakaoID = InputIDLabel.text;
                if(friend != null) {
                    Global.CurrentPlayerInfo.kakaoLocalName = friend.Profile;
                }
                else {
                    Global.CurrentPlayerInfo.kakaoLocalName = "Test";
                }

                Global.CurrentPlayerInfo.Version = "0000";

                // The player's friends are the PC test accounts.
                foreach(DBC_Friend_List entry in DBC_Friend_List.Select()) {
                    Global.CurrentPlayerInfo.AddFriend(entry.AccountID, entry.AccountID);
                }

                // The loop above also added the player's own ID as a friend, and this removes it
                // again when it is present.
                ClientFriendData client = Global.CurrentPlayerInfo.GetClientFriendData(InputIDLabel.text);
                if(client != null) {
                    Global.CurrentPlayerInfo.clientfriendInfo.FriendList.Remove(InputIDLabel.text);
                }

                // With no stored value the flag reads false, so a join is sent with the typed ID.
                // ResultGuestLogin makes the same choice.
                if(GameDataSerializeManager.GetBool("SendAuth", false) == true) {
                    GameNetSendWrapperManager.Instance.SendAuth();
                }
                else {
                    GameNetSendWrapperManager.Instance.SendJoin(Global.CurrentPlayerInfo.kakaoID);
                }
            }
            else {
                UCommonMessageBoxTypeA.Instance.SendMsg(Global.GetUIText(Type_UIText.UI_TEXT_23), UCommonMessageBoxTypeA.eMessageType.Message_OK, null);
            }
        }
    }

    public void OnKakaoLogin() {
        ADBrixManager.GetInstance().SendUA("KaKaoTalkConnectTry", string.Empty);
    }

    public void OnGuestLogin() {
        // Nothing else happens here, because the login only proceeds inside ResultGuestLogin when
        // the box reports true.
        UCommonMessageBoxTypeA.Instance.SendMsg(Global.GetUIText(Type_UIText.UI_TEXT_178), UCommonMessageBoxTypeA.eMessageType.Message_OK_NO, ResultGuestLogin);
    }

    void ResultGuestLogin(bool result) {
        if(result == true) {
            // Hides the guest button after confirmation, and OnEnable turns it back on.
            NGUITools.SetActive(GuestLoginButtonObject, false);
            Global.CurrentPlayerInfo.Version = "0000";
            // The guest ID is the fixed "AOS" prefix joined to the MAC address that GameManager
            // reports.
            Global.CurrentPlayerInfo.kakaoID = "AOS" + GameManager.Instance.GetMacAddress();
            Global.bTemporaryUser = true;

            if(GameDataSerializeManager.GetBool("SendAuth", false) == true){
                GameNetSendWrapperManager.Instance.SendAuth();
            }
            else {
                GameNetSendWrapperManager.Instance.SendJoin(Global.CurrentPlayerInfo.kakaoID);
            }
        }
    }


    void CheckNetwork() {
        // A LAN connection or an unlisted state hides the warning. Carrier data shows text 247 and
        // no connection shows text 248, both in NetworkStateLabel.
        switch(Application.internetReachability) {
            case NetworkReachability.ReachableViaLocalAreaNetwork:
            NGUITools.SetActive(NetworkStateObject, false);
            break;
            case NetworkReachability.ReachableViaCarrierDataNetwork:
            NGUITools.SetActive(NetworkStateObject, true);
            Global.SetLabelText(NetworkStateLabel, Global.GetUIText(Type_UIText.UI_TEXT_247));
            break;
            case NetworkReachability.NotReachable:
            NGUITools.SetActive(NetworkStateObject, true);
            Global.SetLabelText(NetworkStateLabel, Global.GetUIText(Type_UIText.UI_TEXT_248));
            break;
            default:
            NGUITools.SetActive(NetworkStateObject, false);
            break;
        }
    }
    #endregion

}
