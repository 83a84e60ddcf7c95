/*
 * Fills a friend-detail popup from a server user-detail response and the player's cached friend
 * record, then offers gift, tease, help and heart actions for that friend. Awake caches child
 * labels and the profile texture by name. SetInfo looks the friend up by ID and chooses which
 * action buttons show, based on the friend's online state and whether the lobby's help-friend list
 * is open. Update swaps in the profile image once it finishes loading. Each action asks for
 * confirmation through the shared message box, and the confirm callback sends the request through
 * GameNetSendWrapperManager and hides the popup.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using System;
using Protocol;

public class UFriendInfo : MonoBehaviour
{
    public GameObject GiftButtonObject;
    public GameObject TeaseButtonObject;
    public GameObject HelpButtonObject;
    public GameObject HeartButtonObject;

    UILabel NameLabel;
    UILabel HighScoreLabel;
    UILabel RetentionCharLabel;

    /// <summary>
    /// Cached friend record, set by SetInfo; the action handlers check it for null, so they do
    /// nothing until SetInfo has found the friend.
    /// </summary>
    ClientFriendData mFriendInfo;
    UITexture KakaoImage;
	/// <summary>
	/// Texture assigned to KakaoImage in the scene, captured in Init so SetInfo can fall back to it
	/// while the friend's image is not yet available.
	/// </summary>
	Texture KakaoImageDefault;
    /// <summary>
    /// True once the friend's image is on KakaoImage; Update keeps polling while it is false, and
    /// OnDisable clears it so the image is applied again after the popup is re-enabled.
    /// </summary>
    bool m_Refresh = false;

    bool mIsGiftCrystal = true;

    /// <summary>
    /// Init runs here so the label and texture references exist before any SetInfo call made after
    /// the object is first activated.
    /// </summary>
    void Awake()
    {
        Init();
    }

    void Start()
    {
    }

    void OnDisable()
    {
        m_Refresh = false;
    }

    /// <summary>
    /// Throttle used only by OnTeaseResult, allowing one tease per minute per friend measured from
    /// RemindDate.
    /// </summary>
    EndTimeUtil InviteChecker = new EndTimeUtil();
    void Update()
    {
        // Polls each frame until checkImageDataType reports the image data is usable, then applies
        // it once.
        if (mFriendInfo != null && !m_Refresh && mFriendInfo.checkImageDataType())
        {
            KakaoImage.mainTexture = mFriendInfo.ImageData;
            m_Refresh = true;
        }
    }

    //===============================================================
    #region Init

    public void SetInfo(Protocol.RES_UserDetail detailData)
    {
        // When the ID is not in the player's friend list the method returns early, and labels,
        // image and buttons keep their previous state.
        mFriendInfo = Global.CurrentPlayerInfo.GetClientFriendData(detailData.HelloGhostID);
        if (mFriendInfo == null)
        {
            return;
        }

        mIsGiftCrystal = detailData.GiftCrystal;

        Global.SetLabelText(NameLabel, string.Format(Global.GetUIText(Type_UIText.FRIENDINFO_TEXT_06), mFriendInfo.NickName));
        Global.SetLabelText(HighScoreLabel, string.Format(Global.GetUIText(Type_UIText.FRIENDINFO_TEXT_01), detailData.HighScore));
        Global.SetLabelText(RetentionCharLabel, string.Format(Global.GetUIText(Type_UIText.FRIENDINFO_TEXT_02), detailData.CharacterCount));
        // If the image is already loaded it is shown now and polling stops; otherwise the default
        // texture stays until Update sees the data arrive.
        if (mFriendInfo.checkImageDataType())
        {
            m_Refresh = true;
            KakaoImage.mainTexture = mFriendInfo.ImageData;
        }
        else
        {
            m_Refresh = false;
            KakaoImage.mainTexture = KakaoImageDefault;
        }
        
		// An offline friend gets no buttons; an online friend gets only help while the lobby's
		// help-friend list is open, and the gift, tease and heart set otherwise.
		if (mFriendInfo.isConnected)
		{
			SceneLobby lobby = Global.FindLobbyScene();
			// If no lobby scene is found, every button keeps whatever state it had.
			if (lobby != null)
			{
				if (NGUITools.GetActive(lobby.ObjUIHelpFriendList))
				{
					NGUITools.SetActive(HeartButtonObject, false);
					NGUITools.SetActive(GiftButtonObject, false);
					NGUITools.SetActive(TeaseButtonObject, false);
					// With no SendHelpList the help button's state is left untouched.
					if (Global.CurrentPlayerInfo.SendHelpList != null)
					{
						// ParsingInstaceID matches entries against this friend's KakaoHello, so
						// help shows only when this friend is not already in the sent-help list.
						int isSearchIndex = Global.CurrentPlayerInfo.SendHelpList.FindIndex(ParsingInstaceID);
						if (isSearchIndex == -1)
						{
							NGUITools.SetActive(HelpButtonObject, true);
						}
						else
						{
							NGUITools.SetActive(HelpButtonObject, false);
						}
					}
				}
				else
				{
					NGUITools.SetActive(HelpButtonObject, false);

					// Gift and tease are offered only when Global.NetWorkGiftEnable is set; the heart
					// button depends only on the heart event flag.
					if (Global.NetWorkGiftEnable)
					{
						NGUITools.SetActive(GiftButtonObject, true);
						NGUITools.SetActive(TeaseButtonObject, true);
					}
					else
					{
						NGUITools.SetActive(GiftButtonObject, false);
						NGUITools.SetActive(TeaseButtonObject, false);
					}
					
					if (Global.NetWorkHeartEnable == true)
					{
						NGUITools.SetActive(HeartButtonObject, true);
					}
					else
					{
						NGUITools.SetActive(HeartButtonObject, false);
					}
				}
			}
		}
		else
		{
			NGUITools.SetActive(HeartButtonObject, false);
			NGUITools.SetActive(GiftButtonObject, false);
			NGUITools.SetActive(TeaseButtonObject, false);
			NGUITools.SetActive(HelpButtonObject, false);
		}


    }

    void Init()
    {
        // Passing true includes inactive children, so labels under hidden buttons are found and
        // localized too; children are matched by exact name, and an unmatched field stays null.
        UILabel[] tmpArrayLabel = GetComponentsInChildren<UILabel>(true);
        for (int i = 0; i < tmpArrayLabel.Length; ++i)
        {
            string tmpName = tmpArrayLabel[i].name;
            switch (tmpName)
            {
                #region UIFriendInfo
				case "GiftLabel":
                    tmpArrayLabel[i].text = Global.GetUIText(Type_UIText.FRIENDINFO_BUTTON_TEXT_01);
                    break;
                case "TeaseLabel":
                    tmpArrayLabel[i].text = Global.GetUIText(Type_UIText.FRIENDINFO_BUTTON_TEXT_02);
                    break;
                case "FriendInfoLabel":
                    tmpArrayLabel[i].text = Global.GetUIText(Type_UIText.FRIENDINFO_TEXT_05);
                    break;
                case "HelpLabel":
                    tmpArrayLabel[i].text = Global.GetUIText(Type_UIText.UI_TEXT_36);
                    break;
                case "HeartLabel":
                    tmpArrayLabel[i].text = Global.GetUIText(Type_UIText.UI_TEXT_230);
                    break;
                case "NameLabel":
                    NameLabel = tmpArrayLabel[i];
                    break;
                case "HighScoreLabel":
                    HighScoreLabel = tmpArrayLabel[i];
                    break;
                case "RetentionCharLabel":
                    RetentionCharLabel = tmpArrayLabel[i];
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
    }

    #endregion //Init

    //===============================================================

    #region Gift

    public void OnGift()
    {
        if (mFriendInfo != null)
        {
            if (mFriendInfo.isConnected == true)	//cometo:온라인
            {
                //선물 보내는 코드..
                GameObject objSceneLobby = GameObject.Find("SceneLobby");
                // A Unity object converts to false here when GameObject.Find returned nothing, and
                // then the gift shop is not opened.
                if (objSceneLobby == true)
                {
                    SceneLobby lobby = objSceneLobby.GetComponent<SceneLobby>();
                    if (lobby != null)
                    {
						// Opens the lobby's gift shop for this friend and closes the popup; no
						// request is sent from here.
						lobby.OnRubyGiftShopOpen(mFriendInfo);
						NGUITools.SetActive(this.gameObject, false);
                    }
                }
            }
            else
            {
                UCommonMessageBoxTypeA.Instance.SendMsg(Global.GetUIText(Type_UIText.UI_TEXT_114), UCommonMessageBoxTypeA.eMessageType.Message_OK);
            }
        }
    }

    #endregion //Gift

    #region Help

    public void OnHelp()
    {
        if (mFriendInfo != null)
        {
            // Help is refused with the shared UI_TEXT_113 message when mResSendHeart is already
            // set, the same flag OnHeart and OnTease check.
            if (mFriendInfo.mResSendHeart == false)
            {
                string errString = string.Format(Global.GetUIText(Type_UIText.UI_TEXT_21), mFriendInfo.NickName);
                UCommonMessageBoxTypeA.Instance.SendMsg(errString, UCommonMessageBoxTypeA.eMessageType.Message_OK_NO, OnResultHelpSend);
            }
            else
            {
                UCommonMessageBoxTypeA.Instance.SendMsg(Global.GetUIText(Type_UIText.UI_TEXT_113), UCommonMessageBoxTypeA.eMessageType.Message_OK);
            }
        }
    }

    #endregion //Help

    #region Heart

    public void OnHeart()
    {
        if (mFriendInfo != null)
        {
            // The heart list's rule: a heart goes again only once the delay since the last one has passed.
            EndTimeUtil heartChecker = new EndTimeUtil();
            // SentHeartDate plus nextHeartFlag gives the end time; both the unsent flag and an
            // elapsed delay are needed before the confirmation appears.
            heartChecker.SetEndTime(mFriendInfo.SentHeartDate, mFriendInfo.nextHeartFlag);
            if (mFriendInfo.mResSendHeart == false && heartChecker.IsEnd())
            {
                string errString = string.Format(Global.GetUIText(Type_UIText.HEARTSEND_TEXT_02), mFriendInfo.NickName);
                UCommonMessageBoxTypeA.Instance.SendMsg(errString, UCommonMessageBoxTypeA.eMessageType.Message_OK_NO, OnResultHeartSend);
            }
            else
            {
                UCommonMessageBoxTypeA.Instance.SendMsg(Global.GetUIText(Type_UIText.UI_TEXT_113), UCommonMessageBoxTypeA.eMessageType.Message_OK);
            }
        }
    }

    void OnResultHeartSend(bool result)
    {
        if (result && mFriendInfo != null)
        {
            // Runs only on confirm; the heart request goes out by the friend's KakaoHello and the
            // popup closes without waiting for a reply.
            GameNetSendWrapperManager.Instance.SendHeart(mFriendInfo.KakaoHello);
            NGUITools.SetActive(this.gameObject, false);
        }
    }

    #endregion //Heart

    #region Help

    void OnResultHelpSend(bool result)
    {
        if (result && mFriendInfo != null)
        {
            // Sends the stage-unlock help request for the player's current lockStageID, addressed
            // to this friend's KakaoHello, then closes the popup.
            GameNetSendWrapperManager.Instance.SendStageUnLock(3, Global.CurrentPlayerInfo.lockStageID, mFriendInfo.KakaoHello);
            NGUITools.SetActive(this.gameObject, false);
        }
    }

    #endregion //Help

    #region Tease
    public void OnTease()
    {
        if (mFriendInfo != null)
        {
            if (mFriendInfo.mResSendHeart == false)
            {
                if (mFriendInfo != null)
                {
                    string messageBoxMsg = string.Format(Global.GetUIText(Type_UIText.FRIENDINFO_TEXT_03), mFriendInfo.NickName);
                    UCommonMessageBoxTypeA.Instance.SendMsg(messageBoxMsg, UCommonMessageBoxTypeA.eMessageType.Message_OK_NO, OnTeaseResult);
                }
                else
                {
                    UCommonMessageBoxTypeA.Instance.SendMsg(Global.GetUIText(Type_UIText.FRIENDINFO_TEXT_04), UCommonMessageBoxTypeA.eMessageType.Message_OK_NO, OnTeaseResult);
                }
            }
            else
            {
                UCommonMessageBoxTypeA.Instance.SendMsg(Global.GetUIText(Type_UIText.UI_TEXT_113), UCommonMessageBoxTypeA.eMessageType.Message_OK);
            }
        }
    }

    void OnTeaseResult(bool result)
    {
        if (result && mFriendInfo != null)
        {
            // Checked after the user confirms, not before the dialog: a tease less than a minute
            // after RemindDate shows UI_TEXT_112 instead.
            InviteChecker.SetEndTime(mFriendInfo.RemindDate, Global.ONEMINUTE);
            if (InviteChecker.IsEnd())
            {
                // RemindDate is stamped with local time before sending and not rolled back here,
                // so a second confirm inside the minute is refused.
                mFriendInfo.RemindDate = System.DateTime.Now;
                GameNetSendWrapperManager.Instance.SendTease(mFriendInfo.KakaoHello);
                NGUITools.SetActive(this.gameObject, false);
            }
            else
            {
                UCommonMessageBoxTypeA.Instance.SendMsg(Global.GetUIText(Type_UIText.UI_TEXT_112), UCommonMessageBoxTypeA.eMessageType.Message_OK);
            }
        }
    }

    #endregion //Tease


	public void OnClose()
	{
		NGUITools.SetActive(this.gameObject, false);
	}

    /// <summary>
    /// Predicate for SendHelpList.FindIndex; it reads mFriendInfo, so it may only run after SetInfo
    /// has found the friend.
    /// </summary>
    bool ParsingInstaceID(string d)
    {
        return d == mFriendInfo.KakaoHello;
    }
}
