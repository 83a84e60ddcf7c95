/*
 * Asks for confirmation before sending a boast request about the friend in UserID. OK sends the
 * request to the server; cancelling, or either of the other close handlers, shows a video ad.
 */
using UnityEngine;

public class UBoastBtnEvent : MonoBehaviour {

	public string  UserID {
		set { userID  = value; }
		get { return userID; }
	}
	string userID = null;     //요청 UID.

    public void BoastKakaoMsg()
    {
        // Nothing is shown if UserID has no friend data or there is no game scene.
        ClientFriendData hellohelper =  Global.CurrentPlayerInfo.GetClientFriendData(UserID);
        if(hellohelper != null)
	    {
            SceneGame scene = Global.GetSceneGame();
            if (scene != null)
            {
                // The friend's nickname fills the UI_TEXT_174 template.
                string strmsg = string.Format(Global.GetUIText(Type_UIText.UI_TEXT_174), hellohelper.NickName);
                scene.OnKakaoMessageBox(strmsg, new SceneGame.Button_OK(KakaoMsgSendOK), new SceneGame.Button_Cancel(KakaoMsgSendCancel));
			}
		}
    }

	void KakaoMsgSendOK()
	{
        Protocol.REQ_Proud req = new Protocol.REQ_Proud();
        // The request carries the same UserID, as HelloGhostID.
        req.HelloGhostID = UserID;
        NetSendManager.Instance.RequestProud(req);
	}

	void KakaoMsgSendCancel()
	{
        Debug.Log("KakaoMsgSendCancel  KakaoMsgSendCancel");
        GameAdsManager.Instance.ShowVideoAd();
	}

	void ResutBoastMessageBox(bool resutl) {

        Debug.Log("ResutBoastMessageBox  ResutBoastMessageBox");
        GameAdsManager.Instance.ShowVideoAd();

	}

	public void BoastCancleBtn() {
        Debug.Log("BoastCancleBtn  BoastCancleBtn");
        GameAdsManager.Instance.ShowVideoAd();
        
    }

}
