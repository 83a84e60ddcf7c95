/*
 * Drives the gold store window. Awake binds named labels and hooks UpdateStoreItem into the list
 * box as its per-item callback, Update forwards to the list box every frame, and OnEnable
 * refreshes the coupon button and event label. Unity runs Awake before OnEnable, so eventLabel is
 * already bound when RefreshEventInfo first uses it.
 */
using System.Collections.Generic;
using UnityEngine;

public class UGoldStore : MonoBehaviour
{
	public UnityEngine.GameObject CouponButtonObject;

	public UnityEngine.GameObject EventLabelObject;

	public UGoldStoreListBox GoldStoreListBoxBoxInfo;

	private UILabel eventLabel;

	private static Dictionary<string, int> labelNameIndex;

	private void InitStore()
	{
		this.BindLabels();
		this.GoldStoreListBoxBoxInfo.Init(new UGoldStoreListGridHelper.UpdateItemFunc(this.UpdateStoreItem));
	}

	/// <summary>
	/// Returns false when the player has no store entry at index or the object lacks a
	/// UGoldStoreItem. The grid helper then frees that object, which is how cells past the end of
	/// the store list stay empty.
	/// </summary>
	private bool UpdateStoreItem(int index, GameObject itemObject, bool forceUpdate)
	{
		ClientStoreItemData clientStoreItemData = Global.CurrentPlayerInfo.GetGoldStoreData(index);
		if (clientStoreItemData == null)
		{
			return false;
		}
		UGoldStoreItem component = itemObject.GetComponent<UGoldStoreItem>();
		if (component == null)
		{
			return false;
		}
		component.ChangeInfo(clientStoreItemData, forceUpdate);
		return true;
	}

	private void RefreshEventInfo()
	{
		// Becomes true at the first store entry whose RateDiscount is null or empty; the scan
		// stops there.
		bool hasRegularItem = false;
		for (int i = 0; i < Global.CurrentPlayerInfo.clientGoldStoreList.Count; i++)
		{
			if (string.IsNullOrEmpty(Global.CurrentPlayerInfo.clientGoldStoreList[i].StoreData.RateDiscount))
			{
				hasRegularItem = true;
				break;
			}
		}
		// The coupon button simply mirrors Global.NetWorkCouponEnable each time the window is
		// enabled.
		if (Global.NetWorkCouponEnable)
		{
			NGUITools.SetActive(this.CouponButtonObject, true);
		}
		else
		{
			NGUITools.SetActive(this.CouponButtonObject, false);
		}
		if (hasRegularItem)
		{
			Global.SetLabelText(this.eventLabel, Global.GetUIText(Type_UIText.UI_TEXT_69));
		}
		else
		{
			Global.SetLabelText(this.eventLabel, Global.GetUIText(Type_UIText.UI_TEXT_69));
		}
	}

	private void Start()
	{
	}

	private void UpdateListBox()
	{
		this.GoldStoreListBoxBoxInfo.Update();
	}

	private void BindLabels()
	{
		UILabel[] componentsInChildren = base.GetComponentsInChildren<UILabel>(true);
		for (int i = 0; i < componentsInChildren.Length; i++)
		{
			string name = componentsInChildren[i].name;
			if (name != null)
			{
				// The name table is static, built once on first use and shared by every
				// UGoldStore. Passing true to GetComponentsInChildren also reaches inactive
				// children, so hidden labels are bound too.
				if (UGoldStore.labelNameIndex == null)
				{
					UGoldStore.labelNameIndex = new Dictionary<string, int>(3)
					{

						{
							"EventDescLabel",
							0
						},

						{
							"CouponButtonLabel",
							1
						},

						{
							"EventLabel",
							2
						}
					};
				}
				int index;
				if (UGoldStore.labelNameIndex.TryGetValue(name, out index))
				{
					switch (index)
					{
					case 0:
						componentsInChildren[i].text = Global.GetUIText(Type_UIText.STORE_PAYMENT_EVENT_TEXT);
						break;
					case 1:
						componentsInChildren[i].text = Global.GetUIText(Type_UIText.GOLD_BUTTON_01);
						break;
					case 2:
						this.eventLabel = componentsInChildren[i];
						break;
					default:
						break;
					}
				}
			}
		}
	}

	private void Awake()
	{
		this.InitStore();
	}

	private void OnEnable()
	{
		this.RefreshEventInfo();
	}

	private void Update()
	{
		this.UpdateListBox();
	}

	private void Init()
	{
		this.BindLabels();
	}
}
