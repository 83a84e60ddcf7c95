/*
 * Shows one friend in the invite list: name, profile picture and a send button whose visibility
 * follows the friend's sent flag, online state and a resend delay. ChangeInfo binds a
 * ClientFriendData and refreshes everything, Update applies the picture once it loads, and
 * confirming the send dialog sends an invite addressed to the friend's KakaoHello.
 */
using UnityEngine;

public class UFriendInviteItem : MonoBehaviour
{
    public GameObject SendHeartButtonObject;

    ClientFriendData mInvitFriendInfo;

    UILabel NameLabel;
    UITexture KakaoImage;
    /// <summary>
    /// Scene texture kept from Init, shown while the friend's picture is not loaded.
    /// </summary>
    Texture KakaoImageDefault;
    /// <summary>
    /// Cleared on disable so a re-enabled row applies a loaded picture again in Update.
    /// </summary>
    bool m_Refresh = false;

    void Awake()
    {
        Init();
    }

    // Use this for initialization
    void Start()
    {
    }

    void OnDisable()
    {
        m_Refresh = false;
    }

    EndTimeUtil InviteChecker = new EndTimeUtil();
    void Update()
    {
        if (mInvitFriendInfo != null && !m_Refresh && mInvitFriendInfo.checkImageDataType())
        {
            KakaoImage.mainTexture = mInvitFriendInfo.ImageData;
            m_Refresh = true;
        }
    }

    //========================================================
    # region ChangeInfo

    public void ChangeInfo(ClientFriendData data)
    {
        // A null record is ignored and the row keeps showing the previous friend.
        if (data == null)
        {
            return;
        }

        mInvitFriendInfo = data;

        if (NameLabel != null)
        {
            NameLabel.text = mInvitFriendInfo.NickName;
        }

        if (mInvitFriendInfo.checkImageDataType())
        {
            m_Refresh = true;
            KakaoImage.mainTexture = mInvitFriendInfo.ImageData;
        }
        else
        {
            m_Refresh = false;
            KakaoImage.mainTexture = KakaoImageDefault;
        }

        RefreshButton();
    }

    #endregion //ChangeInfo

    //========================================================
    #region Init

    void Init()
    {
        UILabel[] tmpArrayLabel = GetComponentsInChildren<UILabel>(true);
        for (int i = 0; i < tmpArrayLabel.Length; ++i)
        {
            string tmpName = tmpArrayLabel[i].name;
            switch (tmpName)
            {
                #region UIFriendInfo
                case "SendButtonLabel":
                    tmpArrayLabel[i].text = Global.GetUIText(Type_UIText.INVITE_BUTTON_02);
                    break;
                case "UserName":
                    NameLabel = tmpArrayLabel[i];
                    break;
                    #endregion
            }
        }

        UITexture[] tmpArrayTexture = GetComponentsInChildren<UITexture>(true);
        for (int i = 0; i < tmpArrayTexture.Length; ++i)
        {
            string tmpName = tmpArrayTexture[i].name;
            switch (tmpName)
            {
                #region UIFriendInfo
                case "KakaoImage":
                    KakaoImage = tmpArrayTexture[i];
                    break;
                #endregion
            }
        }

        if (KakaoImage != null)
        {
            KakaoImageDefault = KakaoImage.mainTexture;
        }
		// The send button starts hidden; only RefreshButton turns it on.
		NGUITools.SetActive(SendHeartButtonObject,false);
    }

    #endregion //Init

    //=========================================================
    #region Button

    public void OnUserInfoButton()
    {

    }

    public void OnHeartSend()
    {
        if (mInvitFriendInfo != null)
        {
            ///보내기
            UCommonMessageBoxTypeA.Instance.SendMsg(string.Format(Global.GetUIText(Type_UIText.INVITE_TEXT_06), mInvitFriendInfo.NickName), UCommonMessageBoxTypeA.eMessageType.Message_OK_NO, OnResultHeartSend);
        }
	}

    void OnResultHeartSend(bool result)
    {
        if (result)
        {
            // Only the invite request is sent; the button is not hidden or refreshed here, so it
            // stays as it is until RefreshButton runs again.
            GameNetSendWrapperManager.Instance.SendInvite(mInvitFriendInfo.KakaoHello);
        }
    }

    /// <summary>
    /// 버튼을 갱신한다.
    /// 버튼은 2가지가 존재한다.
    /// 보낼수있음, 보낼수없음
    /// </summary>
    public void RefreshButton()
    {
        if (mInvitFriendInfo != null)
        {
            // Shown only if nothing was sent yet, the friend is online and NetWorkHeartSendDelay
            // has passed since SentHeartDate; with no bound friend the button keeps its state.
            if (!(mInvitFriendInfo.mResSendHeart) && (mInvitFriendInfo.isConnected))
            {
                InviteChecker.SetEndTime(mInvitFriendInfo.SentHeartDate, Global.NetWorkHeartSendDelay);
                if (InviteChecker.IsEnd()) //짧은시간내에 다시 누르는 경우를 방지(서버에서 초대를 보낼수 있는 조건을 체크한다.)
                {
                    NGUITools.SetActive(SendHeartButtonObject, true);
                }
                else
                {
                    NGUITools.SetActive(SendHeartButtonObject, false);
                }
            }
            else
            {
                NGUITools.SetActive(SendHeartButtonObject, false);
            }
        }
    }
    #endregion //Button
}
