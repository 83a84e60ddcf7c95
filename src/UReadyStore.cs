using UnityEngine;
using System.Collections.Generic;


/// <summary>
/// @Brief : 상점에서  선택할 수 있도록 하는 것.
/// 시작 전 상점이다.
/// </summary>
public class UReadyStore : MonoBehaviour
{
	private	UILabel		gIGoldHoldCount;		//	골드 보유 수량
	private	UILabel		gISelectItemDesc;		//	아이템 설명
	private	UILabel		gIBuyPrice;				//	구매 비용
	private	UILabel		gIMissionDesc;			//	미션 설명
	private	UILabel		gIStage;				//	스테이지
	private	UILabel		gISyonp;				//	스토리
	private	UILabel		gIClearMissionDesc;		//	완료시 보상
	
	private	UISprite	gIBuyPriceIcon;			//	구매 비용 아이콘
	
	private	UILabel		gITitle;

	public GameObject		BuyButtonObject;

	// 꼭 해야되는 미션 설명
	public GameObject		ClearMissionDescObject;
	public GameObject		ClearSpriteObject;


	//AD
	public GameObject		ADLabelObject;

	private	List<GameObject>		oItemBtnList = new List<GameObject>();

	private	DBC_Attribute_StoreItem	oStoreItem = null;
	private DBC_Attribute_Stage		oStageInfo = null;
	
	private bool firstCheck = true;

	void Awake()
	{
		Init();
	}
	
	private void OnEnable()
	{
		GameObject selNode = Global.FindChildObject(gameObject, "ItemBuyCheckbox_2");
		if (null != selNode)
		{
			OnCheck(selNode);
		}

		// 레이아웃 적용
		SetInfo();
	}
	
	//하나가 체크 되면 나머지는 언체크 해준다.
	public void OnCheck(GameObject selectObj)
	{
		UIToggle uToggle = null;
		foreach (GameObject node in oItemBtnList) {
			uToggle = node.GetComponent<UIToggle>();
			
			if (null != uToggle)
			{
				if (node == selectObj)
				{
					// 선택하는 오브젝트로 Storeitem 을 건내준다.
					UBuySlotItem selItem = selectObj.GetComponent<UBuySlotItem>();
					if (selItem)
					{
						oStoreItem = selItem.Attribute;

						UpdateSelectItem();
					}

					uToggle.value = true;
				}
				else
				{
					uToggle.value = false;
				}
			}
		}
	}
	public void OnAllUnCheck()
	{
		oStoreItem = null;

		UIToggle uToggle = null;
		foreach (GameObject node in oItemBtnList) {
			uToggle = node.GetComponent<UIToggle>();
			
			if (null != uToggle)
			{
				uToggle.value = false;
			}
		}
	}

	//처음 컨테이너에 셋팅한다.
	private void Init()
	{
		UILabel[] labels = GetComponentsInChildren<UILabel>(true);
		for(int i = 0;i < labels.Length;i++)
		{
			switch(labels[i].name)
			{
			case "GameStartButtonLabel":
				labels[i].text = Global.GetUIText(Type_UIText.STAGE_BUTTON_11);
				break;
			case "HoldGoldDescLabel":
				labels[i].text = Global.GetUIText(Type_UIText.STAGE_TEXT_07);
				break;
			case "BuyButtonLabel":
				labels[i].text = Global.GetUIText(Type_UIText.STAGE_BUTTON_08);
				break;
			case "StageRankDescLabel":
				labels[i].text = Global.GetUIText(Type_UIText.STAGE_TEXT_09);
				break;
			// R1 신규 레이아웃에 맞게..
			case "ItemStoreTitleLabel":
				labels[i].text = Global.GetUIText(Type_UIText.UI_TEXT_285);
				break;
			case "ADLabel":
				labels[i].text = Global.GetUIText(Type_UIText.UI_TEXT_328);
				break;
			case "MyRankButtonLabel":
				gIMissionDesc = labels[i];
				break;
			case "MissionDescLabel":
				gITitle = labels[i];
				break;
			case "StageLabel":
				gIStage = labels[i];
				break;
			case "SyonpDescLabel":
				gISyonp = labels[i];
				break;
			case "HoldGoldCountLabel":
				gIGoldHoldCount = labels[i];
				break;
			case "SelectItemDescLabel":
				gISelectItemDesc = labels[i];
				break;
			case "BuyPriceLabel":
				gIBuyPrice = labels[i];
				break;
			case "ClearMissionDescLabel":
				gIClearMissionDesc = labels[i];
				break;
			}
		}
		
		UISprite[] sprites = GetComponentsInChildren<UISprite>(true);
		
		for (int i = 0; i < sprites.Length; i++)
		{
			switch (sprites[i].name)
			{
			case "BuyPriceItemSprite":
				gIBuyPriceIcon = sprites[i];
				break;
			default:				
				break;
			}
		}

		//아이템 목록을 가져온다..
		for(int i=1; i <= 6; i++)
		{		
			GameObject tObj = Global.FindChildObject(gameObject, string.Format("ItemBuyCheckbox_{0}", i));
			UBuySlotItem uItem = tObj.GetComponent<UBuySlotItem>();
			if (uItem)
			{
				uItem.SetOwner(this);
			}
			oItemBtnList.Add(tObj);
		}

		// 완료 미션이 없는 경우
		NGUITools.SetActive(ClearMissionDescObject, false);
		NGUITools.SetActive(ClearSpriteObject, false);

		#if !UNITY_IPHONE
			if(!Global.NetworkIsPaidUser)
				NGUITools.SetActive(ADLabelObject, true);
			else
				NGUITools.SetActive(ADLabelObject, false);				
		#else
			NGUITools.SetActive(ADLabelObject, false);				
		#endif

		SetInfo();
	}

	// 선택 아이템 갱신이 필요할때!
	public void UpdateSelectItem()
	{
		// 상점에 아이템 이미지를 넣는다.
		if (oStoreItem != null)
		{
			DBC_Item storeRewardItem = DBC_Item.GetById(oStoreItem.Price_Type);
			if (storeRewardItem != null)
			{
				// 선택한 아이템을 표시해 준다.
				Global.SetSpriteName(gIBuyPriceIcon, storeRewardItem.Icon);
			}
			
			Global.SetLabelText(gIBuyPrice, oStoreItem.Price.ToString());
			Global.SetLabelText(gIGoldHoldCount, Global.CurrentPlayerInfo.user.Gold.ToString());

			Global.SetLabelText(gISelectItemDesc, oStoreItem.IOS_Script_Eng);

			// 선택을 할 수 있게 볼 수 있게 해야 된다.
			NGUITools.SetActive(BuyButtonObject, true);
		}
		
		// 업데이트 된 슬롯을 보여준다.
		SetInfo();
	}
	
	//이 컨테이너들을 갱신시킬 때  값을 전송해 준다.
	public void SetInfo()
	{
		// 상점 정보를 갱신시킨다..
		DBC_Attribute_StoreItem storeItem1 = DBC_Attribute_StoreItem.GetById(1);
		DBC_Attribute_StoreItem storeItem2 = DBC_Attribute_StoreItem.GetById(2);
		DBC_Attribute_StoreItem storeItem3 = DBC_Attribute_StoreItem.GetById(3);
		DBC_Attribute_StoreItem storeItem4 = DBC_Attribute_StoreItem.GetById(4);
		DBC_Attribute_StoreItem storeItem5 = DBC_Attribute_StoreItem.GetById(5);
		DBC_Attribute_StoreItem storeItem6 = DBC_Attribute_StoreItem.GetById(6);

		SetItemSlot(storeItem1, Global.CurrentPlayerInfo.user.ItemCount_CallFriend);
		SetItemSlot(storeItem2, Global.CurrentPlayerInfo.user.ItemCount_HP);
		SetItemSlot(storeItem3, Global.CurrentPlayerInfo.user.ItemCount_FenceUp);
		SetItemSlot(storeItem4, Global.CurrentPlayerInfo.user.ItemCount_Special);
		SetItemSlot(storeItem5, Global.CurrentPlayerInfo.user.ItemCount_Magnetic);
		SetItemSlot(storeItem6, Global.CurrentPlayerInfo.user.ItemCount_Flare);

		// 스테이지 정보가 있는 경우
		oStageInfo = DBC_Attribute_Stage.GetById(Global.CurrentPlayerInfo.selectStageID);
		if (null != oStageInfo)
		{
			Global.SetLabelText(gITitle, oStageInfo.StageTitle_Eng);

			if (oStageInfo.StageTableName == 5)
			{
				Global.SetLabelText(gIStage, Global.GetUIText(Type_UIText.UI_TEXT_185));
			}
			else
			{
				Global.SetLabelText(gIStage, string.Format("STAGE:{0}", oStageInfo.Map_Level));
			}
			Global.SetLabelText(gISyonp, oStageInfo.SyonpScript_Eng);
			Global.SetLabelText(gIGoldHoldCount, Global.CurrentPlayerInfo.user.Gold.ToString());

			if (Global.CurrentPlayerInfo.GetisStageData(oStageInfo.ID))
			{
				NGUITools.SetActive(ClearSpriteObject, true);
			}
			else
			{
				NGUITools.SetActive(ClearSpriteObject, false);
			}

			// 완료 보상 정보가 있는 경우
			if (oStageInfo.OneTime_RewardItemID > 0)
			{
				NGUITools.SetActive(ClearMissionDescObject, true);

				DBC_Item itemInfo = DBC_Item.GetById(oStageInfo.OneTime_RewardItemID);
				if (null != itemInfo)
				{
					Global.SetLabelText(gIClearMissionDesc, string.Format(Global.GetUIText(Type_UIText.UI_TEXT234), itemInfo.Item_Name_Eng, 1));
				}
			}
			else if (oStageInfo.OneTime_RewardCrystal > 0)
			{
				NGUITools.SetActive(ClearMissionDescObject, true);

				Global.SetLabelText(gIClearMissionDesc, string.Format(Global.GetUIText(Type_UIText.UI_TEXT234), Global.GetUIText(Type_UIText.CRYSTAL_TITLE_01), oStageInfo.OneTime_RewardCrystal));
			}
			else if (oStageInfo.OneTime_RewardGold > 0)
			{
				NGUITools.SetActive(ClearMissionDescObject, true);

				Global.SetLabelText(gIClearMissionDesc, string.Format(Global.GetUIText(Type_UIText.UI_TEXT234), Global.GetUIText(Type_UIText.GOLD_TITLE_01), oStageInfo.OneTime_RewardGold));
			}
			else
			{
				NGUITools.SetActive(ClearMissionDescObject, false);
			}
		}
	}
	
	//슬롯 하나를 갱신시킨다.
	private void SetItemSlot(DBC_Attribute_StoreItem storItem, int count)
	{
		if (storItem == null)
			return;

		foreach (GameObject node in oItemBtnList) {
			UBuySlotItem uItem = node.GetComponent<UBuySlotItem>();
			if (null != uItem && uItem.SlotIndex == storItem.ID)
			{
				uItem.SetInfo(storItem, count);
				break;
			}
		}
	}
	//시작 버튼을 클릭했을 때 처리
	public void OnGameStart()
	{		
		// Start 버튼 누르고 Tutorial 팝업 보여준다.
		if (Global.CurrentPlayerInfo.user.Heart > 0)
		{
			// 정보가 잘 되었은 경우
			ClientWeaponData curWeapon = Global.CurrentPlayerInfo.GetCurrentClientWeaponData();
			if (curWeapon != null)
			{
				// 튜토리얼인지 확인을 하고 튜토리얼 맵이면 튜토리얼 맵을 보여준다.
				if (Global.CurrentPlayerInfo.IsTutorial())
				{
					// 튜토리얼 스테이지를 가져와서 설정한다.
					DBC_Attribute_Stage tutorialStageInfo = DBC_Attribute_Stage.First(d => d.StageTableName == 15);
					if (null != tutorialStageInfo)
					{
						Global.IsTutorial = true;

						Global.CurrentPlayerInfo.selectStageID = tutorialStageInfo.ID;

						UCommonMessageBoxTypeA.Instance.SendMsg( Global.GetUIText(Type_UIText.UI_TEXT243), UCommonMessageBoxTypeA.eMessageType.Message_OK, OnTutorialStart);
					}
					else
					{
						Global.IsTutorial = false;
						// 튜토리얼 정보가 없으면 그냥 시작한다.
						GameNetSendWrapperManager.Instance.SendStart();
					}
				}
				else
				{
					Global.IsTutorial = false;

					// 그냥 넘어 가면 된다.
					GameNetSendWrapperManager.Instance.SendStart();
				}
			}
			else
			{
				UCommonMessageBoxTypeA.Instance.SendMsg( Global.GetUIText(Type_UIText.UI_TEXT_251), UCommonMessageBoxTypeA.eMessageType.Message_OK, null);
			}
		}
		else
		{
			UCommonMessageBoxTypeA.Instance.SendMsg( Global.GetUIText(Type_UIText.UI_TEXT_228), UCommonMessageBoxTypeA.eMessageType.Message_OK, null);
		}
	}
	
	// 튜토리얼 선택 정보를 설정하고 게임으로 넘어간다.
	public void OnTutorialStart(bool result)
	{
		// 전달 값을 공유화시킨다.
		Global.CurrentPlayerAttribute.weapon = DBC_Attribute_Weapon.GetById(4171);	// 화염

		//초기 캐릭이라고 보면 된다.
		Global.CurrentPlayerAttribute.Char = DBC_Attribute_Char.GetById(1101);
		//초기 펫.. 이라고 보면 된다.
		Global.CurrentPlayerAttribute.Pet = DBC_Attribute_Pet.GetById(Global.CurrentPlayerInfo.pet.EquipPetID);

		GameFrameManager.Instance.ChangeFrame(eFrame.FRAME_GAME, eScene.SCENE_LOAD);
	}
	
	//상점에서 구매를 할 때 실행한다.
	public void OnBuyItem()
	{
		if (null != oStoreItem)
		{
			// 선택한 Item을 기준으로 처리를 해준다.
			DBC_Item buyItem = DBC_Item.GetById(oStoreItem.ItemID);
			if (null != buyItem)
			{
				GameNetSendWrapperManager.Instance.SendBuyStoreItem(buyItem.ID);
			}
		}
	}
	
	// 하트선물의 내용을 보여주는 버튼.
	public void OnHeartGiftButton()
	{
		//lobby 씬

		SceneLobby lobby = Global.GetLobbyScene();
		if(lobby != null)
		{
			lobby.OnHeartGiftOpen();
		}
	}
	
	// 친구초대 버튼.
	public void OnInviteButton()
	{
		//lobby 씬

		SceneLobby lobby = Global.GetLobbyScene();
		if(lobby != null)
		{
			lobby.OnFriendInviteOpen();
		}
	}

}
