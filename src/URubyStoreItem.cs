/*
 * One cell of the ruby store list. Awake looks up its name label, price label and item sprite by
 * child name. ChangeInfo, called by the store's fill callback, stores the entry and its gift
 * counterpart and refreshes the text, icon, price and event badge. The buy and gift handlers open
 * a yes/no message box and act on the stored entry only when the player confirms.
 */
using UnityEngine;

#region 루비 상품 개체
/// <summary>
/// 루비 상품 개체
/// </summary>
public class URubyStoreItem : MonoBehaviour
{
    public GameObject EventSpriteObject;

    /// <summary>
    /// Both are set by ChangeInfo. OnBuy and OnSendRubyFriendGift read m_itemData directly, so
    /// ChangeInfo must have run with a non-null entry first.
    /// </summary>
    ClientStoreItemData m_itemData;
    ClientStoreItemData m_itemGiftData;

    UILabel NameLabelInfo;
    UILabel PriceLabelInfo;
    UISprite ProductSpriteInfo;

    #region 초기화
    private void Awake()
    {
        ProcessScaleform();
    }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void ChangeInfo(ClientStoreItemData data, ClientStoreItemData gift, bool forceUpdate)
    {
        m_itemData = data;
        m_itemGiftData = gift;

        // A null entry leaves the previous text, icon and badge in place.
        if (m_itemData != null)
        {
            Global.SetLabelText(NameLabelInfo, m_itemData.StoreData.Name_ENG);
            Global.SetSpriteName(ProductSpriteInfo, m_itemData.StoreData.Icon);		// // 먼저이미지 체크-> 아틀라스이미지

            // The price is written only when Price_Type resolves to a DBC_Item record. The price
            // text itself comes from the billing manager by ProductID, not from that record.
            DBC_Item itemInfo = DBC_Item.GetById(m_itemData.StoreData.Price_Type);

            if (itemInfo != null)
            {
                string szPriceString = string.Empty;

                szPriceString = GameBillingManager.Instance.GetPrice(m_itemData.StoreData.ProductID);

                Global.SetLabelText(PriceLabelInfo, szPriceString);
            }

            // The event badge is shown for any non-empty discount rate.
            if (string.IsNullOrEmpty(m_itemData.StoreData.RateDiscount))
            {
                NGUITools.SetActive(EventSpriteObject, false);
            }
            else
            {
                NGUITools.SetActive(EventSpriteObject, true);
            }
        }
    }

    //! 스칼라폼이 유동적인 관계로, 초기화 시킬때 아예 한번에 텍스트를 지정해주게.
    private void ProcessScaleform()
    {
        // Inactive children are included so the references are found even when parts of the cell
        // start hidden.
        UILabel[] labelArray = this.GetComponentsInChildren<UILabel>(true);

        for (int i = 0; i < labelArray.Length; ++i)
        {
            switch (labelArray[i].name)
            {
                case "EventDescLabel":
                    {
                        labelArray[i].text = Global.GetUIText(Type_UIText.STORE_PAYMENT_EVENT_TEXT);

                        break;
                    }
                case "NameLabel":
                    {
                        NameLabelInfo = labelArray[i];

                        break;
                    }
                case "PriceLabel":
                    {
                        PriceLabelInfo = labelArray[i];

                        break;
                    }
            }
        }

        // The icon sprite is found the same way, by the child name ItemSprite.
        UISprite[] spriteArray = this.GetComponentsInChildren<UISprite>(true);

        for (int i = 0; i < spriteArray.Length; ++i)
        {
            switch (spriteArray[i].name)
            {
                case "ItemSprite":
                    {
                        ProductSpriteInfo = spriteArray[i];

                        break;
                    }
            }
        }
    }

    void Init()
    {
        ProcessScaleform();
    }
    #endregion

    #region 구입 처리
    /// <summary>
    /// 구입 처리
    /// </summary>
    public void OnBuy()
    {
        string szMessage = string.Format(Global.GetUIText(Type_UIText.CRYSTAL_TEXT_02), m_itemData.StoreData.Name_ENG);

        // OnBuyResult receives the player's answer.
        UCommonMessageBoxTypeA.Instance.SendMsg(szMessage, UCommonMessageBoxTypeA.eMessageType.Message_OK_NO, OnBuyResult);
    }

    public void OnBuyResult(bool result)
    {
        if (result)
        {
            // The purchase is requested by the entry's ID, while the price shown was looked up by
            // ProductID.
            GameBillingManager.Instance.PurchaseProduct(m_itemData.StoreData.ID);
        }
    }
    #endregion

    #region 선물 하기
    public void OnSendRubyFriendGift()
    {
        string szMessage = string.Format(Global.GetUIText(Type_UIText.CRYSTAL_GIFT_TEXT_01), m_itemData.StoreData.Name_ENG);

        UCommonMessageBoxTypeA.Instance.SendMsg(szMessage, UCommonMessageBoxTypeA.eMessageType.Message_OK_NO, OnGiftResult);
    }

    private void OnGiftResult(bool result)
    {
        // Nothing happens if the player declines, no gift entry exists for this index, or no lobby
        // scene is found.
        if (result && m_itemGiftData != null)
        {
            SceneLobby pSceneLobby = Global.GetLobbyScene();

            if (pSceneLobby != null)
            {
                pSceneLobby.OpenRubyGiftFriendList(m_itemGiftData);
            }
        }
    }
    #endregion
}
#endregion
