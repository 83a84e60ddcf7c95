/*
 * Renders one mailbox row for a single message and handles its buttons. ChangeInfo picks a friend
 * layout or an operator layout by whether the message has a sender ID, then fills the name, text,
 * icon and button caption. It keeps the sender's friend data so Update can swap in the profile
 * picture once it has loaded. The button handlers either open a confirmation or result box through
 * the shared message box and send accept requests, or delete notice-type messages locally by
 * saving a flag and removing the message from the lobby scene. Init runs in Awake so child widgets
 * are bound before ChangeInfo.
 */
using UnityEngine;
using Protocol;

public class UMailListItem : MonoBehaviour
{
    /// <summary>
    /// Root of the friend-message layout; ChangeInfo shows one of this and OperatorMassegeObject
    /// and hides the other, and Init hides both.
    /// </summary>
    public GameObject FriendMassgeObject = null;
    public GameObject OperatorMassegeObject = null;
    /// <summary>
    /// These serialized references are replaced by Init whenever a child with the matching name
    /// exists; if a child is renamed, the inspector value stays in use instead.
    /// </summary>
    [SerializeField] UILabel ImageButtonLabel_friendMSG = null;
    [SerializeField] UILabel ImageButtonLabel_Operator = null;
    [SerializeField] UILabel MSGLabel = null;
    [SerializeField] UILabel NickName = null;
    [SerializeField] UISprite Item_friendMSG = null;
    [SerializeField] UISprite Item_Operator = null;
    [SerializeField] UITexture kakaoImage = null;
    /// <summary>
    /// Fallback picture. Init replaces it with the texture the profile widget starts with, and it
    /// is shown again when the sender has no loaded image or is not found.
    /// </summary>
    [SerializeField] UnityEngine.Texture kakaoDefaultImage = null;

    /// <summary>
    /// True once the profile texture is settled, so Update stops polling; cleared on disable so a
    /// re-enabled row applies the loaded image again.
    /// </summary>
    bool m_KaKaoProfileCheck = false;
    /// <summary>
    /// The sender's friend data, or null for operator messages and unknown senders; Update reads it
    /// every frame.
    /// </summary>
    ClientFriendData fdata;

    /// <summary>
    /// 메시지 데이터
    /// </summary>
    MessageData messageInfo = null;

    void Awake()
    {
        Init();
    }

    void Start()
    {
    }

    void OnDisable()
    {
        m_KaKaoProfileCheck = false;
    }

    void Update()
    {
        // Polls until the sender's image data is available, then assigns it once. Example: a row
        // shown before the picture arrives keeps the default texture until the first frame where
        // checkImageDataType returns true, which switches to ImageData and sets the flag.
        if (fdata != null)
        {
            if (!m_KaKaoProfileCheck && fdata.checkImageDataType())
            {
                kakaoImage.mainTexture = fdata.ImageData;
                m_KaKaoProfileCheck = true;
            }
        }
    }

    public void ChangeInfo(MessageData data)
    {
        // The reference check means passing the same MessageData object again does nothing, so
        // edits made to that object in place are not redrawn; a null message leaves the row
        // unchanged.
        if (data == null || messageInfo == data)
            return;

        NGUITools.SetActive(FriendMassgeObject, false);
        NGUITools.SetActive(OperatorMassegeObject, false);

        messageInfo = data;
        // A non-empty sender ID selects the friend layout; an empty or null ID selects the
        // operator layout.
        if (!string.IsNullOrEmpty(messageInfo.FromUserID))
        {
            NGUITools.SetActive(FriendMassgeObject, true);
            NGUITools.SetActive(OperatorMassegeObject, false);
            // Stored in fdata so Update can finish applying the profile image after this call
            // returns.
            fdata = Global.CurrentPlayerInfo.GetClientFriendData(messageInfo.FromUserID);
            if (fdata != null)
            {
                Global.SetLabelText(NickName, fdata.NickName);
                if (fdata.checkImageDataType())
                {
                    m_KaKaoProfileCheck = true;
                    kakaoImage.mainTexture = fdata.ImageData;
                }
                else
                {
                    // Leaving the flag false lets Update apply the image when it arrives.
                    m_KaKaoProfileCheck = false;
                    kakaoImage.mainTexture = kakaoDefaultImage;
                }
            }
            else
            {
                // Unknown sender: the flag is set because there is no friend data to poll, and a
                // generic name text is shown.
                m_KaKaoProfileCheck = true;
                kakaoImage.mainTexture = kakaoDefaultImage;
                Global.SetLabelText(NickName, Global.GetUIText(Type_UIText.UI_TEXT_65));
            }

            // Friend rows show no message body in the list; the text is shown only by
            // OnRecvMessage.
            Global.SetLabelText(MSGLabel, string.Empty);
        }
        else
        {
            fdata = null;
            NGUITools.SetActive(FriendMassgeObject, false);
            NGUITools.SetActive(OperatorMassegeObject, true);
            // Operator rows show the English name from the message-type table for MsgType, or a
            // fallback text if that type has no row.
            DBC_Type_Message Message = DBC_Type_Message.GetById(messageInfo.MsgType);
            if (Message != null)
            {
                Global.SetLabelText(MSGLabel, Message.Name_Eng);
            }
            else
            {
                Global.SetLabelText(MSGLabel, Global.GetUIText(Type_UIText.POST_MESSAGE_UNKNOWN));
            }
        }

        // The icon and caption are chosen in order: an attached item needs both ItemID and
        // ItemCount above zero (ItemID 5 with ItemCount 0 falls through), then the many-items
        // type, then a plain mail icon. Both layouts are written so they agree whichever one is
        // visible.
        if (messageInfo.ItemID > 0 && messageInfo.ItemCount > 0)
        {
            DBC_Item Item = DBC_Item.GetById(messageInfo.ItemID);
            if (Item != null)
            {
                // Icon2 is preferred; Icon is used when Icon2 is empty.
                if (!string.IsNullOrEmpty(Item.Icon2))
                {
                    Global.SetSpriteName(Item_friendMSG, Item.Icon2);
                    Global.SetSpriteName(Item_Operator, Item.Icon2);
                }
                else
                {
                    Global.SetSpriteName(Item_friendMSG, Item.Icon);
                    Global.SetSpriteName(Item_Operator, Item.Icon);
                }
            }

            Global.SetLabelText(ImageButtonLabel_friendMSG, Global.GetUIText(Type_UIText.POST_BUTTON_03));
            Global.SetLabelText(ImageButtonLabel_Operator, Global.GetUIText(Type_UIText.POST_BUTTON_03));
        }
        else if (messageInfo.MsgType == (int)eMessageType.MESSGE_ITEM_MANYTYPE)
        {
            // An empty sprite name clears the icon for the many-items type.
            Global.SetSpriteName(Item_friendMSG, string.Empty);
            Global.SetSpriteName(Item_Operator, string.Empty);
            Global.SetLabelText(ImageButtonLabel_friendMSG, Global.GetUIText(Type_UIText.POST_BUTTON_01));
            Global.SetLabelText(ImageButtonLabel_Operator, Global.GetUIText(Type_UIText.POST_BUTTON_01));
        }
        else
        {
            Global.SetSpriteName(Item_friendMSG, "Icon_sendbox_mail");
            Global.SetSpriteName(Item_Operator, "Icon_sendbox_mail");
            Global.SetLabelText(ImageButtonLabel_friendMSG, Global.GetUIText(Type_UIText.POST_BUTTON_04));
            Global.SetLabelText(ImageButtonLabel_Operator, Global.GetUIText(Type_UIText.POST_BUTTON_04));
        }
    }

    void Init()
    {
        // Passing true includes inactive children, so widgets under the hidden layout roots are
        // found too. If two children share a name, the later one in the returned order wins.
        Component[] Labels = GetComponentsInChildren(typeof(UILabel), true);
        Component[] Textures = GetComponentsInChildren(typeof(UITexture), true);
        Component[] Sprites = GetComponentsInChildren(typeof(UISprite), true);

        for (int i = 0; i < Labels.Length; i++)
        {
            switch (Labels[i].name)
            {
                case "FriendMassegeButtonLabel": ImageButtonLabel_friendMSG = (UILabel)Labels[i]; break;
                case "OperatorMassegeButtonLabel": ImageButtonLabel_Operator = (UILabel)Labels[i]; break;
                case "MessageLabel": MSGLabel = (UILabel)Labels[i]; break;
                case "UserName": NickName = (UILabel)Labels[i]; break;
            }
        }

        for (int i = 0; i < Textures.Length; i++)
        {
            switch (Textures[i].name)
            {
                case "KakaoImage": kakaoImage = (UITexture)Textures[i]; break;
            }
        }

        for (int i = 0; i < Sprites.Length; i++)
        {
            switch (Sprites[i].name)
            {
                case "FriendMassegeItemSprite": Item_friendMSG = (UISprite)Sprites[i]; break;
                case "OperatorMassegeItemSprite": Item_Operator = (UISprite)Sprites[i]; break;
            }
        }

        // Captures the texture set in the scene as the default before any message changes it.
        if (kakaoImage != null)
            kakaoDefaultImage = kakaoImage.mainTexture;

        NGUITools.SetActive(FriendMassgeObject, false);
        NGUITools.SetActive(OperatorMassegeObject, false);
    }

    /// <summary>
    /// 메시지 삭제
    /// </summary>
    public void OnDeleteMessage()
    {
        // Asks for confirmation; the answer arrives in OnMsgBoxResultDelete.
        UCommonMessageBoxTypeA.Instance.SendMsg(Global.GetUIText(Type_UIText.POST_TEXT_03),
            UCommonMessageBoxTypeA.eMessageType.Message_OK_NO, OnMsgBoxResultDelete);
    }

    /// <summary>
    /// 메시지 확인
    /// </summary>
    public void OnRecvMessage()
    {
        // Sends the accept request with false (the delete path passes true), then builds the
        // result text from local data.
        GameNetSendWrapperManager.Instance.SendMessageAccept(messageInfo.Id, false);

        string text = string.Empty;
        if (!string.IsNullOrEmpty(messageInfo.FromUserID))
        {
            string nickname = Global.GetUIText(Type_UIText.UI_TEXT_65);
            // Uses GetClientFriendAllData, unlike ChangeInfo, which uses GetClientFriendData. The
            // placeholder nickname stays if the sender is not found.
            ClientFriendData cfd = Global.CurrentPlayerInfo.GetClientFriendAllData(messageInfo.FromUserID);
            if (cfd != null)
                nickname = cfd.NickName;

            if (messageInfo.ItemID > 0 && messageInfo.ItemCount > 0)
            {
                // If the item ID has no table row, text stays empty and the box opens without
                // text.
                DBC_Item Item = DBC_Item.GetById(messageInfo.ItemID);
                if (Item != null)
                {
                    // Heart items get a text with only the nickname; other items fill in the
                    // nickname, the English item name and the count, e.g. a count of 3 fills the
                    // third placeholder with 3.
                    if (Item.Item_Type == (int)Type_Item.Heart)
                    {
                        text = string.Format(Global.GetUIText(Type_UIText.POST_MESSAGE_HEART_RECV_02), nickname);
                    }
                    else
                    {
                        text = string.Format(Global.GetUIText(Type_UIText.POST_TEXT_02), nickname, Item.Item_Name_Eng, messageInfo.ItemCount);
                    }
                }
            }
            else
            {
                if (messageInfo.MsgType == (int)eMessageType.MESSGE_ITEM_MANYTYPE)
                {
                    text = string.Format(Global.GetUIText(Type_UIText.POST_MESSAGE_RECV_05), nickname);
                }
                else
                {
                    // A custom message body wins over the stock text.
                    if (!string.IsNullOrEmpty(messageInfo.Message))
                    {
                        text = messageInfo.Message;
                    }
                    else
                    {
                        text = Global.GetUIText(Type_UIText.POST_MESSAGE_HEART_RECV_04);
                    }
                }
            }
        }
        else
        {
            // 조작자 메시지
            if (messageInfo.MsgType != (int)eMessageType.MESSGE_CHAT_NOTICE_TYPE)
            {
                // Reached only for non-notice types; a notice-type operator message leaves text
                // empty.
                if (messageInfo.ItemID > 0 && messageInfo.ItemCount > 0)
                {
                    DBC_Item Item = DBC_Item.GetById(messageInfo.ItemID);
                    if (Item != null)
                    {
                        // Operator items reuse the friend item text, with a fixed operator name in
                        // the nickname slot.
                        string nickname = Global.GetUIText(Type_UIText.POST_OPERATOR_TEXT);

                        text = string.Format(Global.GetUIText(Type_UIText.POST_TEXT_02), nickname, Item.Item_Name_Eng, messageInfo.ItemCount);
                    }
                }
                else
                {
                    if (!string.IsNullOrEmpty(messageInfo.Message))
                    {
                        text = messageInfo.Message;
                    }
                    else
                    {
                        text = Global.GetUIText(Type_UIText.POST_MESSAGE_HEART_RECV_04);
                    }
                }
            }
        }
        // OK-only box with no callback, so closing it triggers nothing further here.
        UCommonMessageBoxTypeA.Instance.SendMsg(text,
            UCommonMessageBoxTypeA.eMessageType.Message_OK, null);
    }

    /// <summary>
    /// 친구 정보 보기
    /// </summary>
    public void OnUserInfoButton()
    {
        // Only friend messages have a user to look up; operator rows ignore the press.
        if (!string.IsNullOrEmpty(messageInfo.FromUserID))
        {
            GameNetSendWrapperManager.Instance.SendUserDetail(messageInfo.FromUserID);
        }
    }

    public void OnMsgBoxResultDelete(bool result)
    {
        // False means the player declined in the confirmation box, so nothing happens.
        if (result)
        {
            if (messageInfo.MsgType == (int)eMessageType.MESSGE_CHAT_NOTICE_TYPE)
            {
                //쪽지인경우만 로컬로 처리 한다.

                string tag = string.Format("noticemessage{0}", messageInfo.Id);
                // Notice messages are deleted only on this device. A saved flag keyed by the
                // message ID marks them (ID 42 gives "noticemessage42"), and the lobby scene
                // removes the message from its list if a lobby scene is found.
                GameDataSerializeManager.SetBool(tag, true);

                SceneLobby scene = Global.FindLobbyScene();
                if (scene != null)
                    scene.DeleteMessage(messageInfo.Id);

            }
            else
            {
                // Other message types go to the server as an accept request with true.
                GameNetSendWrapperManager.Instance.SendMessageAccept(messageInfo.Id, true);
            }
        }
    }
}
