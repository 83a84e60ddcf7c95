/*
 * Event store popup offering one randomly picked entry from PlayerInfo.StoreListSurprise. Awake
 * sets the fixed labels, caches three goods label and sprite pairs and the price label, then fills
 * them through SetInfo. Closing asks for confirmation: a yes hides the popup and saves
 * BuyEventStore as true, and either answer tells PopupManager to close. Buying hides the popup and
 * starts a purchase for the picked entry. ShowEventStore saves today's date, which
 * IsShowEventStore compares against.
 */
using UnityEngine;
using System;



public class UEventStore : MonoBehaviour 
{
	private UILabel _labelPrice;
	private UILabel _labelGoods1;
	private UILabel _labelGoods2;
	private UILabel _labelGoods3;
	
	private UISprite _SpriteGoods1;
	private UISprite _SpriteGoods2;
	private UISprite _SpriteGoods3;
	
	private DBC_Store_List _storeData;
	
	void Awake()
	{
		this.AwakeInit();	
	}
		
	void Start () 
	{
	}
	
	private void Init()	
	{ 
		this.InitText();
	}
	
	
	private void AwakeInit()
	{ 
		this.Init();
	}
	
	private void InitText()
	{
		UILabel[] labelList = this.GetComponentsInChildren<UILabel>(true);

		for(int i = 0; i < labelList.Length; ++i)
		{
			string szName = labelList[i].name;
			switch(szName)
			{
			case "BuyButtonLabel":
				labelList[i].text = Global.GetUIText(Type_UIText.EVENT_STORE_BUTTON_01);
				break;
			case "EventStoreTitleLabel":
				labelList[i].text = Global.GetUIText(Type_UIText.EVENT_STORE_TEXT_04);
				break;
			case "WarningLabel":
				labelList[i].text = Global.GetUIText(Type_UIText.UI_TEXT_287);
				break;
			case "PriceLabel":
				_labelPrice = labelList[i];
				break;
			case "GoodsLabel1":
				_labelGoods1 = labelList[i];
				break;
			case "GoodsLabel2":
				_labelGoods2 = labelList[i];
				break;
			case "GoodsLabel3":
				_labelGoods3 = labelList[i];
				break;
			}
		}
		
		UISprite[] spriteList = this.GetComponentsInChildren<UISprite>(true);

		for(int i = 0; i < spriteList.Length; ++i)
		{
			string szName = spriteList[i].name;
			switch(szName)
			{
			case "GoodsSprite1":
				_SpriteGoods1 = spriteList[i];
				break;
			case "GoodsSprite2":
				_SpriteGoods2 = spriteList[i];
				break;
			case "GoodsSprite3":
				_SpriteGoods3 = spriteList[i];
				break;
			}
		}
		
		SetInfo();
	}
	
	public void SetInfo()
	{
		if(PlayerInfo.Instance.StoreListSurprise.Count > 0)
		{			
			// The int overload of Random.Range excludes its maximum, so index runs from 0 to
			// Count-1.
			int index = UnityEngine.Random.Range(0, PlayerInfo.Instance.StoreListSurprise.Count);
			
			_storeData = PlayerInfo.Instance.StoreListSurprise[index];
			
			if(null == _storeData)
			{
				return;
			}
			
			// Each goods slot is filled only when its item row is found; otherwise its label and
			// sprite keep their prefab content.
			DBC_Item findData1 = DBC_Item.GetById(_storeData.ItemID01);
			if(null != findData1)
			{
				Global.SetLabelText(_labelGoods1, string.Format(Global.GetUIText(Type_UIText.EVENT_STORE_TEXT_01), 
																findData1.Item_Name_Eng, 
																_storeData.Count01));
				
				Global.SetSpriteName(_SpriteGoods1, findData1.Icon);
			}
			
			DBC_Item findData2 = DBC_Item.GetById(_storeData.ItemID02);
			if(null != findData2)
			{
				Global.SetLabelText(_labelGoods2, string.Format(Global.GetUIText(Type_UIText.EVENT_STORE_TEXT_01), 
																findData2.Item_Name_Eng, 
																_storeData.Count02));
				
				Global.SetSpriteName(_SpriteGoods2, findData2.Icon);
			}
			
			DBC_Item findData3 = DBC_Item.GetById(_storeData.ItemID03);
			if(null != findData3)
			{
				Global.SetLabelText(_labelGoods3, string.Format(Global.GetUIText(Type_UIText.EVENT_STORE_TEXT_01), 
																findData3.Item_Name_Eng, 
																_storeData.Count03));
				
				Global.SetSpriteName(_SpriteGoods3, findData3.Icon);
			}
			
			// The price is looked up by ProductID, while OnBuy purchases by the entry's ID.
			Global.SetLabelText(_labelPrice, string.Format(Global.GetUIText(Type_UIText.UI_TEXT_329), 
															GameBillingManager.Instance.GetPrice(_storeData.ProductID)));
		}
	}	
	
	public void OnClose()
	{
		UCommonMessageBoxTypeA.Instance.SendMsg(Global.GetUIText(Type_UIText.EVENT_STORE_TEXT_03), 
												UCommonMessageBoxTypeA.eMessageType.Message_OK_NO, 
												OnCloseResult);
	}
	
	void OnCloseResult(bool result)
	{
		if(true == result)
		{
			NGUITools.SetActive(this.gameObject, false);
			
			GameDataSerializeManager.SetBool("BuyEventStore", true);
		}
		
		PopupManager.Instance.OnClose();
	}
	
	public void OnBuy()
	{
		// The popup is hidden even when no entry was picked, but PopupManager is told to close
		// only when one was.
		NGUITools.SetActive(this.gameObject, false);
				
		if(null != _storeData)			
		{
			GameBillingManager.Instance.PurchaseProduct(_storeData.ID);
			
			PopupManager.Instance.OnClose();
		}
	}
	
	public void ShowEventStore()
	{
		// "{0:d}" is the current culture's short date, with no time part. DateTime.Parse in
		// IsShowEventStore reads it back under the same culture.
		string strTime = string.Format("{0:d}", DateTime.Now);
		
		GameDataSerializeManager.SetString("ShowEventStoreTime", strTime);
	}
	
	public bool IsShowEventStore()
	{
		if(PlayerInfo.Instance.StoreListSurprise.Count > 0)
		{						
			// Without the saved flag, the store is always shown while entries exist. With the
			// flag, the saved date must be at least one whole day old.
			if(GameDataSerializeManager.GetBool("BuyEventStore"))
			{		
				DateTime dateTimeNow = DateTime.Now;
				
				string strLastPlayDate = GameDataSerializeManager.GetString("ShowEventStoreTime", string.Empty);
				
				// If ShowEventStoreTime was never saved, this parses an empty string, and
				// DateTime.Parse throws FormatException.
				DateTime dateTimeLastPlay = DateTime.Parse(strLastPlayDate);

				TimeSpan Duration = new TimeSpan();
				Duration = dateTimeNow - dateTimeLastPlay;
				
				// The saved date parses to midnight. For example, if the store was shown on one
				// day, then at 00:01 the next day Duration.Days is 1, so the store shows again.
				if(0 < Duration.Days)
				{
					return true;
				}
			}
			else
			{
				return true;
			}
		}
		
		return false;
	}
}
