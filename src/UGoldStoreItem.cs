/*
 * Displays one gold store entry and handles its purchase. Awake binds named child labels and
 * sprites, ChangeInfo fills them from a ClientStoreItemData, and OnBuy opens an OK/NO confirmation
 * whose answer goes to HandleBuyConfirm, which sends the buy request. storeItemData links display
 * and purchase, so ChangeInfo must have been given data before OnBuy runs.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UGoldStoreItem : MonoBehaviour
{
	public UnityEngine.GameObject EventSpriteObject;

	private ClientStoreItemData storeItemData;

	private UILabel nameLabel;

	private UILabel priceLabel;

	private UISprite itemSprite;

	private UISprite priceItemSprite;

	private static Dictionary<string, int> labelNameIndex;

	private static Dictionary<string, int> spriteNameIndex;

	private void InitOnAwake()
	{
		this.BindWidgets();
	}

	private void Start()
	{
	}

	private void Update()
	{
	}

	/// <summary>
	/// Null data is stored, but every widget keeps showing what it showed before.
	/// </summary>
	public void UpdateItemInfo(ClientStoreItemData data, bool forceUpdate)
	{
		this.storeItemData = data;
		if (this.storeItemData != null)
		{
			Global.SetLabelText(this.nameLabel, this.storeItemData.StoreData.Name_ENG);
			Global.SetSpriteName(this.itemSprite, this.storeItemData.StoreData.Icon);
			// The price icon comes from the item table entry whose ID equals Price_Type. If no
			// entry matches, the price sprite keeps its previous name.
			DBC_Item byId = DBC_Item.GetById(this.storeItemData.StoreData.Price_Type);
			if (byId != null)
			{
				Global.SetSpriteName(this.priceItemSprite, byId.Icon);
			}
			Global.SetLabelText(this.priceLabel, this.storeItemData.StoreData.Price.ToString());
			// The event marker is shown only for entries with a non-empty RateDiscount.
			if (string.IsNullOrEmpty(this.storeItemData.StoreData.RateDiscount))
			{
				NGUITools.SetActive(this.EventSpriteObject, false);
			}
			else
			{
				NGUITools.SetActive(this.EventSpriteObject, true);
			}
		}
	}

	private void BindWidgets()
	{
		UILabel[] componentsInChildren = base.GetComponentsInChildren<UILabel>(true);
		for (int i = 0; i < componentsInChildren.Length; i++)
		{
			string name = componentsInChildren[i].name;
			if (name != null)
			{
				// Both name tables are static, built lazily and shared by all instances, and
				// children whose names are not in them are ignored. The event description label
				// only has its text set here; it is not kept as a field.
				if (UGoldStoreItem.labelNameIndex == null)
				{
					UGoldStoreItem.labelNameIndex = new Dictionary<string, int>(3)
					{

						{
							"EventDescLabel",
							0
						},

						{
							"NameLabel",
							1
						},

						{
							"PriceLabel",
							2
						}
					};
				}
				int index;
				if (UGoldStoreItem.labelNameIndex.TryGetValue(name, out index))
				{
					switch (index)
					{
					case 0:
						componentsInChildren[i].text = Global.GetUIText(Type_UIText.STORE_PAYMENT_EVENT_TEXT);
						break;
					case 1:
						this.nameLabel = componentsInChildren[i];
						break;
					case 2:
						this.priceLabel = componentsInChildren[i];
						break;
					default:
						break;
					}
				}
			}
		}
		UISprite[] componentsInChildren2 = base.GetComponentsInChildren<UISprite>(true);
		for (int j = 0; j < componentsInChildren2.Length; j++)
		{
			string name2 = componentsInChildren2[j].name;
			if (name2 != null)
			{
				if (UGoldStoreItem.spriteNameIndex == null)
				{
					UGoldStoreItem.spriteNameIndex = new Dictionary<string, int>(2)
					{

						{
							"ItemSprite",
							0
						},

						{
							"PriceItemSprite",
							1
						}
					};
				}
				int index;
				if (UGoldStoreItem.spriteNameIndex.TryGetValue(name2, out index))
				{
					switch (index)
					{
					case 0:
						this.itemSprite = componentsInChildren2[j];
						break;
					case 1:
						this.priceItemSprite = componentsInChildren2[j];
						break;
					default:
						break;
					}
				}
			}
		}
	}

	public void ShowBuyConfirm()
	{
		string message = string.Empty;
		// The confirmation text is the GOLD_TEXT_04 UI string with the entry's English name
		// substituted into its format placeholder.
		message = string.Format(Global.GetUIText(Type_UIText.GOLD_TEXT_04), this.storeItemData.StoreData.Name_ENG);
		UCommonMessageBoxTypeA.Instance.SendMsg(message, UCommonMessageBoxTypeA.eMessageType.Message_OK_NO, new System.Action<bool>(this.HandleBuyConfirm));
	}

	private void HandleBuyConfirm(bool result)
	{
		// Only an OK answer sends the request, carrying the store entry's ID; a NO answer does
		// nothing.
		if (result)
		{
            GameNetSendWrapperManager.Instance.SendBuyGold(this.storeItemData.StoreData.ID);
		}
	}

	private void Awake()
	{
		this.InitOnAwake();
	}

	public void ChangeInfo(ClientStoreItemData data, bool forceUpdate)
	{
		this.UpdateItemInfo(data, forceUpdate);
	}

	private void Init()
	{
		this.BindWidgets();
	}

	public void OnBuy()
	{
		this.ShowBuyConfirm();
	}

	private void OnBuyResult(bool result)
	{
		this.HandleBuyConfirm(result);
	}
}
