/*
 * Drives the heart shop window. Awake binds the named child labels and passes UpdateItem to the
 * store list box, which calls it to fill each visible row from Global.CurrentPlayerInfo's heart
 * store data. Update ticks the list box every frame. OnEnable shows or hides the coupon button
 * from Global.NetWorkCouponEnable and writes the event label each time the window is shown.
 */
using UnityEngine;

public class UHeartStore : MonoBehaviour
{
    public UHeartStoreListBox			HeartStoreListBoxBoxInfo;
    public GameObject					CouponButtonObject;
    public GameObject					EventLabelObject;

    void Awake()
    {
        Init();
		HeartStoreListBoxBoxInfo.Init(UpdateItem);
    }

	/// <summary>
	/// Returns false when there is no store entry at index or the row object lacks UHeartStoreItem,
	/// telling the list box the row could not be filled.
	/// </summary>
	bool UpdateItem(int index, GameObject itemObject, bool forceUpdate)
	{
		ClientStoreItemData StoreInfo =	Global.CurrentPlayerInfo.GetHeartStoreData(index);

		if (StoreInfo == null)
		{
			return false;
		}

		UHeartStoreItem StoreItem = itemObject.GetComponent<UHeartStoreItem>();

		if (StoreItem == null)
		{
			return false;
		}

		StoreItem.ChangeInfo(StoreInfo, forceUpdate);
		return true;
	}

    void OnEnable()
    {
		bool hasNoDiscountItem = false;
		// Stops at the first entry whose RateDiscount is null or empty; an empty store list leaves
		// the flag false.
		for (int i = 0; i < Global.CurrentPlayerInfo.clientHeartStoreList.Count; ++i)
		{
			if (string.IsNullOrEmpty(Global.CurrentPlayerInfo.clientHeartStoreList[i].StoreData.RateDiscount))
			{
				hasNoDiscountItem = true;
				break;
			}
		}

		if (Global.NetWorkCouponEnable)
		{
			NGUITools.SetActive(CouponButtonObject, true);
		}
		else
		{
			NGUITools.SetActive(CouponButtonObject, false);
		}

		if (hasNoDiscountItem)
		{
			Global.SetLabelText(EventLabel, Global.GetUIText(Type_UIText.UI_TEXT_66));
		}
		else
		{
			Global.SetLabelText(EventLabel, Global.GetUIText(Type_UIText.UI_TEXT_66));
		}
    }

    void Start()
    {

    }
    
    void Update()
    {
        HeartStoreListBoxBoxInfo.Update();
    }

    ///////////////////
    /// init control
    ///

    UILabel		EventLabel;								// 이벤트 라벨
    
    /// <summary>
    /// Searches inactive children too. EventLabel stays null unless a child label is named exactly
    /// EventLabel.
    /// </summary>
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
				case "CouponButtonLabel":
					{
						labels[i].text = Global.GetUIText(Type_UIText.HEART_BUTTON_02);
					}
					break;
                case "EventLabel":
                    {
                        EventLabel = labels[i];
                    }
                    break;
            }
        }
    }
}
