/*
 * Shows one heart shop row and handles buying it. ChangeInfo stores the entry and writes its name,
 * icon, currency icon, price and sale marker into the label and sprite references that Init finds
 * by child name in Awake. OnBuy asks for confirmation through the shared message box, and
 * OnBuyResult sends the purchase request with the stored entry's ID only when the player confirms.
 */
using UnityEngine;

public class UHeartStoreItem : MonoBehaviour
{
    void Awake()
    {
        Init();
    }

    void Start()
    {

    }

    void Update()
    {

    }

    // 이벤트 스프라이트 오브젝트 ( 세일 표시 할 때 사용 )
    public GameObject	EventSpriteObject;

    ClientStoreItemData				m_StoreItemData;
    /// <summary>
    /// Redraws on every call whatever forceUpdate is. A null entry is stored but leaves the shown
    /// labels and sprites as they were.
    /// </summary>
    public void ChangeInfo(ClientStoreItemData data, bool forceUpdate)
    {
        m_StoreItemData = data;

        if (m_StoreItemData != null)
        {
            Global.SetLabelText(NameLabel, m_StoreItemData.StoreData.Name_ENG);
            Global.SetSpriteName(ItemSprite, m_StoreItemData.StoreData.Icon);

            // Price_Type is looked up as an item ID to get the currency icon; an ID with no item
            // leaves the previous currency sprite.
            DBC_Item itemData = DBC_Item.GetById(m_StoreItemData.StoreData.Price_Type);
            if (itemData != null)
            {
                Global.SetSpriteName(PriceItemSprite, itemData.Icon);
            }
            Global.SetLabelText(PriceLabel, m_StoreItemData.StoreData.Price.ToString());

            // The sale sprite shows only for entries with a non-empty RateDiscount.
            if (string.IsNullOrEmpty(m_StoreItemData.StoreData.RateDiscount))
            {
                NGUITools.SetActive(EventSpriteObject, false);
            }
            else
            {
                NGUITools.SetActive(EventSpriteObject, true);
            }
        }
    }

	///////////////////
	/// 초기화
	
	UILabel			NameLabel;			// 아이템명
	UILabel			PriceLabel;			// 가격
	UISprite		ItemSprite;			// 아이템 리소스
	UISprite		PriceItemSprite;	// 화폐 리소스

	void Init()
	{
		UILabel[] labels = this.GetComponentsInChildren<UILabel>(true);

		for (int i = 0; i < labels.Length; ++i)
		{
			switch (labels[i].name)
			{
                case "EventDescLabel":
					{
						labels[i].text = Global.GetUIText(Type_UIText.STORE_PAYMENT_EVENT_TEXT);
					}
					break;
				case "NameLabel":
					NameLabel = labels[i];
					break;
				case "PriceLabel":
					PriceLabel = labels[i];
					break;
			}
		}

		UISprite[] sprites = this.GetComponentsInChildren<UISprite>(true);

		for (int i = 0; i < sprites.Length; ++i)
		{
			switch (sprites[i].name)
			{
				case "ItemSprite":
					ItemSprite = sprites[i];
					break;
				case "PriceItemSprite":
					PriceItemSprite = sprites[i];
					break;
			}
		}
	}

    /// <summary>
    /// Needs ChangeInfo to have stored an entry first. The entry name is inserted into the
    /// localized confirmation format.
    /// </summary>
    public void OnBuy()
    {
        // 구매 확인 메시지 표시
        string buyMsg = string.Empty;
        buyMsg = string.Format(Global.GetUIText(Type_UIText.HEART_TEXT_03), m_StoreItemData.StoreData.Name_ENG);
        UCommonMessageBoxTypeA.Instance.SendMsg(buyMsg, UCommonMessageBoxTypeA.eMessageType.Message_OK_NO, OnBuyResult);
    }

    void OnBuyResult(bool result)
    {
        if (result)
        {
            // Only the store entry ID is sent, and only on a confirmed answer.
            GameNetSendWrapperManager.Instance.SendBuyHeart(m_StoreItemData.StoreData.ID);
        }
    }
}
