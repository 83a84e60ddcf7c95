/*
 * Drives the gift store list for one chosen friend. Awake finds the event label and wires the list
 * box to IsUpdateListItem, which fills each drawn entry from GetRubyGiftStoreData(index) together
 * with the friend stored by SetFriendInfo. Update forwards to the list box each frame.
 */
using UnityEngine;
using System.Collections.Generic;

public class URubyGiftStoreList : MonoBehaviour
{
	public GameObject EventLabelObject;
	public URubyGiftStoreListBox RubyGiftStoreListBoxBoxInfo;
	private UILabel m_eventLabel;
	private ClientFriendData m_friendData;
	private static Dictionary<string, int> s_labelSwitchMap;

	private void Awake()
	{
		Init();
		RubyGiftStoreListBoxBoxInfo.Init(IsUpdateListItem);
	}

	/// <summary>
	/// Returns false when the index has no store entry or the object lacks a URubyGiftStoreItem.
	/// </summary>
	private bool IsUpdateListItem(int index, GameObject itemObject, bool forceUpdate)
	{
		ClientStoreItemData cashAttributeFromIndex = Global.CurrentPlayerInfo.GetRubyGiftStoreData(index);
		if (cashAttributeFromIndex == null)
		{
			return false;
		}
		URubyGiftStoreItem uRubyGiftStoreItem = itemObject.GetComponent<URubyGiftStoreItem>();
		if (null == uRubyGiftStoreItem)
		{
			return false;
		}
		// Entries filled before SetFriendInfo get a null friend, and OnGiftBuy then does nothing
		// for them.
		uRubyGiftStoreItem.ChangeInfo(cashAttributeFromIndex, m_friendData, forceUpdate);
		return true;
	}

	private void OnEnable()
	{
		RubyGiftStoreListBoxBoxInfo.GetGridHelper().RefreshAll();
	}

	private void Start()
	{
	}

	private void Update()
	{
		RubyGiftStoreListBoxBoxInfo.Update();
	}

	public void SetFriendInfo(ClientFriendData friendData)
	{
		m_friendData = friendData;
		bool flag = false;
		// flag is set when any entry has an empty RateDiscount.
		for (int i = 0; i < Global.CurrentPlayerInfo.clientRubyGiftStoreList.Count; i++)
		{
			if (string.IsNullOrEmpty(Global.CurrentPlayerInfo.clientRubyGiftStoreList[i].StoreData.RateDiscount))
			{
				flag = true;
				break;
			}
		}
		// The label takes the message row's text only when the PayBackDay event is not yet done
		// and its row is found; every other path writes UI_TEXT_70.
		if (!Global.NetWorkIsDoneDailyEvent && Global.DailyEventType == Type_DailyEvent.PayBackDay)
		{
			DBC_Message_Event byId = DBC_Message_Event.GetById((int)Global.DailyEventType);
			if (byId != null)
			{
				Global.SetLabelText(m_eventLabel, byId.CrystalShopScript_Eng);
			}
			else if (flag)
			{
				Global.SetLabelText(m_eventLabel, Global.GetUIText(Type_UIText.UI_TEXT_70));
			}
			else
			{
				Global.SetLabelText(m_eventLabel, Global.GetUIText(Type_UIText.UI_TEXT_70));
			}
		}
		else if (flag)
		{
			Global.SetLabelText(m_eventLabel, Global.GetUIText(Type_UIText.UI_TEXT_70));
		}
		else
		{
			Global.SetLabelText(m_eventLabel, Global.GetUIText(Type_UIText.UI_TEXT_70));
		}
	}

	private void Init()
	{
		UILabel[] componentsInChildren = GetComponentsInChildren<UILabel>(true);
		for (int i = 0; i < componentsInChildren.Length; i++)
		{
			string name = componentsInChildren[i].name;
			if (name == null)
			{
				continue;
			}
			Dictionary<string, int> dictionary = s_labelSwitchMap;
			if (dictionary == null)
			{
				dictionary = new Dictionary<string, int>(2)
				{
					{ "EventDescLabel", 0 },
					{ "EventLabel", 1 }
				};
				s_labelSwitchMap = dictionary;
			}
			int value;
			if (dictionary.TryGetValue(name, out value))
			{
				switch (value)
				{
				case 0:
					componentsInChildren[i].text = Global.GetUIText(Type_UIText.STORE_PAYMENT_EVENT_TEXT);
					break;
				case 1:
					m_eventLabel = componentsInChildren[i];
					break;
				}
			}
		}
	}
}
