/*
 * Shows one gift pack in the store list and buys it for the selected friend. ChangeInfo binds the
 * pack and friend and fills the name, icon, price and discount badge. OnGiftBuy opens a
 * confirmation, and OnBuyGiftResult starts the purchase once the player accepts.
 */
using UnityEngine;
using System.Collections.Generic;

public class URubyGiftStoreItem : MonoBehaviour
{
	public GameObject RubyGiftListPanel;
	public GameObject EventSpriteObject;
	private ClientStoreItemData m_storeAttribute;
	private UILabel m_NameLabel;
	private UILabel m_priceLabel;
	private UISprite m_itemSprite;
	private ClientFriendData m_friendData;
	private EndTimeUtil m_endTime = new EndTimeUtil();
	private static Dictionary<string, int> s_labelSwitchMap;
	private static Dictionary<string, int> s_spriteSwitchMap;

	private void Awake()
	{
		Init();
	}

	private void Start()
	{
	}

	private void Update()
	{
	}

	public void ChangeInfo(ClientStoreItemData data, ClientFriendData friendData, bool forceUpdate)
	{
		// Both are stored before the null check, so a null pack clears the binding and makes
		// OnGiftBuy do nothing, while the labels keep their old text.
		m_friendData = friendData;
		m_storeAttribute = data;
		if (m_storeAttribute == null)
		{
			return;
		}
		Global.SetLabelText(m_NameLabel, m_storeAttribute.StoreData.Name_ENG);
		Global.SetSpriteName(m_itemSprite, m_storeAttribute.StoreData.Icon);
		DBC_Item byId = DBC_Item.GetById(m_storeAttribute.StoreData.Price_Type);
		// The price label is written only when the Price_Type row is found; its text is the
		// billing manager's price for ProductID.
		if (byId != null)
		{
			string localizeCost = GameBillingManager.Instance.GetPrice(m_storeAttribute.StoreData.ProductID);
			Global.SetLabelText(m_priceLabel, localizeCost);
		}
		// The event badge shows whenever RateDiscount has any text.
		if (string.IsNullOrEmpty(m_storeAttribute.StoreData.RateDiscount))
		{
			NGUITools.SetActive(EventSpriteObject, false);
		}
		else
		{
			NGUITools.SetActive(EventSpriteObject, true);
		}
	}

	private void Init()
	{
		// Children are found by name: the event label gets fixed localized text, the name and
		// price labels are kept, and the ItemSprite sprite becomes the icon.
		UILabel[] componentsInChildren = GetComponentsInChildren<UILabel>(true);
		for (int i = 0; i < componentsInChildren.Length; i++)
		{
			string name = componentsInChildren[i].name;
			if (name != null)
			{
				if (s_labelSwitchMap == null)
				{
					s_labelSwitchMap = new Dictionary<string, int>(3)
					{
						{ "EventDescLabel", 0 },
						{ "NameLabel", 1 },
						{ "PriceLabel", 2 }
					};
				}
				int value;
				if (s_labelSwitchMap.TryGetValue(name, out value))
				{
					switch (value)
					{
					case 0:
						componentsInChildren[i].text = Global.GetUIText(Type_UIText.STORE_PAYMENT_EVENT_TEXT);
						break;
					case 1:
						m_NameLabel = componentsInChildren[i];
						break;
					case 2:
						m_priceLabel = componentsInChildren[i];
						break;
					}
				}
			}
		}
		UISprite[] componentsInChildren2 = GetComponentsInChildren<UISprite>(true);
		for (int j = 0; j < componentsInChildren2.Length; j++)
		{
			string name2 = componentsInChildren2[j].name;
			if (name2 == null)
			{
				continue;
			}
			Dictionary<string, int> dictionary = s_spriteSwitchMap;
			if (dictionary == null)
			{
				dictionary = new Dictionary<string, int>(1)
				{
					{ "ItemSprite", 0 }
				};
				s_spriteSwitchMap = dictionary;
			}
			int value2;
			if (dictionary.TryGetValue(name2, out value2))
			{
				if (value2 == 0)
				{
					m_itemSprite = componentsInChildren2[j];
				}
			}
		}
	}

	public void OnGiftBuy()
	{
		// As the friend list's send button: the player confirms, then the pack is bought for the friend.
		if (m_friendData != null && m_storeAttribute != null)
		{
			string messageText = string.Format(Global.GetUIText(Type_UIText.UI_TEXT_34), m_friendData.NickName, m_storeAttribute.StoreData.Name_ENG);
			UCommonMessageBoxTypeA.Instance.SendMsg(messageText, UCommonMessageBoxTypeA.eMessageType.Message_OK_NO, OnBuyGiftResult);
		}
	}

	public void OnBuyGiftResult(bool result)
	{
		if (result)
		{
			// Runs only when the player accepts; the pack ID and the friend are those bound by the
			// last ChangeInfo.
			GameBillingManager.Instance.PurchaseProduct(m_storeAttribute.StoreData.ID, m_friendData.KakaoHello);
		}
	}
}
