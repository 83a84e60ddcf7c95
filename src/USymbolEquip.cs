/*
 * Draws the player's three symbol slots and routes clicks on them to the other symbol popups.
 * Awake caches child widgets by name, and OnEnable redraws every slot from the player's slot data
 * and the artifact and price tables. A slot that has data counts as opened and shows its equipped
 * symbol; a slot without data shows its opening price and condition. A slot click records its
 * index on the USymbol panel, whose choice and tab state the change and slot-change dialogs later
 * read. The click then opens either the change dialog or the slot-open popup.
 */
using UnityEngine;
using Protocol;

// 강화 Symbol
public class USymbolEquip : MonoBehaviour
{
    #region PublicAttributes
    [SerializeField]
    public GameObject SymbolPanel;
    [SerializeField]
    public GameObject OpenSlotOne;
    [SerializeField]
    public GameObject OpenSlotTwo;
    [SerializeField]
    public GameObject OpenSlotThree;
    [SerializeField]
    public GameObject OneName;
    [SerializeField]
    public GameObject TwoName;
    [SerializeField]
    public GameObject ThreeName;
    #endregion

    #region PrivateAttributes
    /// <summary>
    /// Taken from SymbolPanel in Init; it holds the chosen item, the selected slot index and the
    /// open tab that the lobby dialogs share.
    /// </summary>
    USymbol mCurrSymbolPannel = null;

    // 슬롯별 아이템(심볼)의 아이콘
    UISprite[] slotSpriteinstances = new UISprite[3];
    // 1번째 슬롯 오픈 가격 아이템의 아이콘
    UISprite mOnePriceItemSprite;
    // 2번째 슬롯 오픈 가격 아이템의 아이콘
    UISprite mTwoPriceItemSprite;
    // 3번째 슬롯 오픈 가격 아이템의 아이콘
    UISprite mThreePriceItemSprite;
    // 첫번째 슬롯
    UISprite mOneSlot;
    // 두번째 슬롯
    UISprite mTwoSlot;
    // 세번째 슬롯
    UISprite mThreeSlot;

    // 1번째 슬롯 오픈 가격
    UILabel mOneMixPriceLabel;
    // 3번째 슬롯 오픈 가격
    UILabel mTwoMixPriceLabel;
    // 2번째 슬롯 오픈 가격
    UILabel mThreeMixPriceLabel;
    // 1번째 슬롯 이름
    UILabel mOneNameLabel;
    // 2번째 슬롯 이름
    UILabel mTwoNameLabel;
    // 3번째 슬롯 이름
    UILabel mThreeNameLabel;    
    // 2번째 슬롯을 오픈하기 위한 텍스트
    UILabel mTwoOpenTextLabel;
    // 3번째 슬롯을 오픈하기 위한 텍스트
    UILabel mThreeOpenTextLabel;

    #endregion

    #region SystemMethod
    // Use this for initialization
    void Start()
    {

    }

    void Update()
    {

    }
    /// <summary>
    /// Matches children by GameObject name, inactive ones included. The item sprites fill
    /// slotSpriteinstances by slot index 0 to 2, the three close-slot captions share one text, and
    /// the open-description, price and name labels are kept for SetInfo.
    /// </summary>
    void Init()
    {
         UISprite[] allSprite = GetComponentsInChildren<UISprite>(true);

         for (int i = 0; i < allSprite.Length; i++)
         {
             var key = allSprite[i].name;

             if (key != null)
             {
                 switch (key)
                 {
                     case "OneItemSprite":
                         slotSpriteinstances[0] = allSprite[i];
                         break;
                     case "TwoItemSprite":
                           slotSpriteinstances[1] = allSprite[i];
                         break;
                     case "ThreeItemSprite":
                           slotSpriteinstances[2] = allSprite[i];
                         break;
                     case "OnePriceItemSprite":
                         mOnePriceItemSprite = allSprite[i];
                         break;
                     case "TwoPriceItemSprite":
                         mTwoPriceItemSprite = allSprite[i];
                         break;
                     case "ThreePriceItemSprite":
                         mThreePriceItemSprite = allSprite[i];
                         break;
                     case "OneSlot":
                         mOneSlot = allSprite[i];
                         break;
                     case "TwoSlot":
                         mTwoSlot = allSprite[i];
                         break;
                     case "ThreeSlot":
                         mThreeSlot = allSprite[i];
                         break;
                         
                 }
             }
         }

         UILabel[] allLabel = GetComponentsInChildren<UILabel>(true);

         for (int i = 0; i < allLabel.Length; i++)
         {
             var key = allLabel[i].name;

             if (key != null)
             {
                 switch (key)
                 {
                     case "DescLabel":
                         allLabel[i].text = Global.GetUIText(Type_UIText.ARTIFACT_TEXT_03);
                         break;
                     case "SymbolMixLabel":
                         allLabel[i].text = Global.GetUIText(Type_UIText.ARTIFACT_BUTTON_05);
                         break;
                     case "OneCloseSlotLabel":
                         allLabel[i].text = Global.GetUIText(Type_UIText.ARTIFACT_BUTTON_03);
                         break;
                     case "ThreeCloseSlotLabel":
						 allLabel[ i ].text = Global.GetUIText(Type_UIText.ARTIFACT_BUTTON_03);
                         break;
                     case "TwoCloseSlotLabel":
						 allLabel[ i ].text = Global.GetUIText(Type_UIText.ARTIFACT_BUTTON_03);
                         break;                
                     case "TwoOpenDescLabel":
                         mTwoOpenTextLabel = allLabel[i];
                         break;
                     case "ThreeOpenDescLabel":
						mThreeOpenTextLabel = allLabel[ i ];
                         break;
                     case "OnePriceLabel":
						 mOneMixPriceLabel = allLabel[ i ];
                         break;
                     // The TwoPriceLabel object is stored in mThreeMixPriceLabel and the
                     // ThreePriceLabel object in mTwoMixPriceLabel. SetInfo writes slot 1's price
                     // to mThreeMixPriceLabel and slot 2's price to mTwoMixPriceLabel, so each
                     // price still lands on the label named for its slot.
                     case "TwoPriceLabel":
						mThreeMixPriceLabel = allLabel[ i ];
                         break;
                     case "ThreePriceLabel":
						 mTwoMixPriceLabel = allLabel[ i ];
                         break;
                     case "OneNameLabel":
						 mOneNameLabel = allLabel[ i ];
                         break;
                     case "TwoNameLabel":
						 mTwoNameLabel = allLabel[ i ];
                         break;
                     case "ThreeNameLabel":
						 mThreeNameLabel = allLabel[ i ];
                         break;
                 }
             }
         }

		 // Without SymbolPanel the panel stays null, and SelectSlot and SlotOpen then return
		 // early.
		 if( SymbolPanel)
			mCurrSymbolPannel = SymbolPanel.GetComponent<USymbol>();
    }

	/// <summary>
	/// Unity runs Awake, and so Init, before OnEnable, so the cached widgets exist whenever the
	/// panel is shown and its slots are redrawn.
	/// </summary>
	void OnEnable()
	{
		SetInfo();
	}
    // 슬롯에 대한 정보를 다시 셋팅한다.
    #region PublicMethod
	public void SetInfo()
    {
         // UI셋팅. 값이 있으면 Active, 없으면 아이콘 리스트 다시 변경

        Global.SetSpriteName(slotSpriteinstances[0], string.Empty);
        // All three slots are blanked first, so a slot whose lookup fails below shows as empty
        // rather than keeping the previous symbol.
        Global.SetSpriteName(slotSpriteinstances[1], string.Empty);
        Global.SetSpriteName(slotSpriteinstances[2], string.Empty);

        Global.SetSpriteName(mOneSlot, "Icon_CHWD_BG_L01");
        Global.SetSpriteName(mTwoSlot, "Icon_CHWD_BG_L01");
        Global.SetSpriteName(mThreeSlot, "Icon_CHWD_BG_L01");
        
        Global.SetLabelText(mOneNameLabel, string.Empty);
        Global.SetLabelText(mTwoNameLabel, string.Empty);
        Global.SetLabelText(mThreeNameLabel, string.Empty);

        // 슬롯 데이터 갖고와서 있으면
        Protocol.ArtifactSlotData data0 = Global.CurrentPlayerInfo.GetArtifactSlotData(0);
        // Non-null slot data means the slot is opened: the name group shows and the open button
        // hides. An ArtifactID of 0 means opened but empty, so only the name is cleared. Otherwise
        // the icon, background and name come from the artifact table, and a missing row leaves the
        // blank state.
        if (data0 != null)
        {
            NGUITools.SetActive(OneName, true);
            NGUITools.SetActive(OpenSlotOne, false);
                                    
            if (data0.ArtifactID != 0)
            {
                DBC_Attribute_Artifact artifactData = DBC_Attribute_Artifact.GetById(data0.ArtifactID);

                if (artifactData != null)
                {
                    Global.SetSpriteName(slotSpriteinstances[0], artifactData.Icon);
                    Global.SetSpriteName(mOneSlot, artifactData.Icon_Base);
                    Global.SetLabelText(mOneNameLabel, artifactData.Name_Eng);                    
                }                
            }
            else
            {
                Global.SetLabelText(mOneNameLabel, string.Empty);                  
            }           
        }
        else
        {
            // A locked slot shows its open button and the price row whose Slot_Num is 0; the price
            // item's icon comes from the item table through PriceType.
            NGUITools.SetActive(OneName, false);
            NGUITools.SetActive(OpenSlotOne,true);

            DBC_ArtifactSlot_Price priceData = DBC_ArtifactSlot_Price.First(d => d.Slot_Num == 0);
            
            if ( priceData != null)
            {
                //	첫번째 슬롯 연동
                DBC_Item buySttributeData = DBC_Item.GetById(priceData.PriceType);

                if (buySttributeData != null)
                {
                    Global.SetSpriteName(mOnePriceItemSprite, buySttributeData.Icon);
                }
                Global.SetLabelText(mOneMixPriceLabel, priceData.Price.ToString());
            }
        }          

        // Slot 1 repeats the slot 0 logic, and when locked it also shows the condition text from
        // its price row.
        Protocol.ArtifactSlotData data1 = Global.CurrentPlayerInfo.GetArtifactSlotData(1);
        if (data1 != null)
        {
            NGUITools.SetActive(TwoName, true);
            NGUITools.SetActive(OpenSlotTwo, false);            
			
            if (data1.ArtifactID != 0)
            {
                DBC_Attribute_Artifact artifactData = DBC_Attribute_Artifact.GetById(data1.ArtifactID);

                if (artifactData != null)
                {
                    Global.SetSpriteName(slotSpriteinstances[1], artifactData.Icon);
                    Global.SetSpriteName(mTwoSlot, artifactData.Icon_Base);
                    Global.SetLabelText(mTwoNameLabel, artifactData.Name_Eng);
                }
            }
            else
            {
                Global.SetLabelText(mTwoNameLabel, string.Empty);
            }
        }
        else
        {
            NGUITools.SetActive(TwoName, false);
            NGUITools.SetActive(OpenSlotTwo, true);
            
            DBC_ArtifactSlot_Price priceData = DBC_ArtifactSlot_Price.First(d => d.Slot_Num == 1);
            
            if ( priceData != null)
            {
                DBC_Item buySttributeData = DBC_Item.GetById(priceData.PriceType);
                if (buySttributeData != null)
                {
                    Global.SetSpriteName(mTwoPriceItemSprite, buySttributeData.Icon);
                }

                // mThreeMixPriceLabel holds the TwoPriceLabel object, as set up in Init.
                Global.SetLabelText(mThreeMixPriceLabel, priceData.Price.ToString());
                Global.SetLabelText(mTwoOpenTextLabel, priceData.Condition_Script_ENG);
            }
        }           

        // Slot 2 follows the same pattern as slot 1, using the price row with Slot_Num 2 and its
        // own condition label.
        Protocol.ArtifactSlotData data2 = Global.CurrentPlayerInfo.GetArtifactSlotData(2);
        if (data2 != null)
        {
            NGUITools.SetActive(ThreeName, true);
            NGUITools.SetActive(OpenSlotThree, false);

            if (data2.ArtifactID != 0)
            {
                DBC_Attribute_Artifact artifactData = DBC_Attribute_Artifact.GetById(data2.ArtifactID);

                if (artifactData != null)
                {
                    Global.SetSpriteName(slotSpriteinstances[2], artifactData.Icon);
                    Global.SetSpriteName(mThreeSlot, artifactData.Icon_Base);
                    Global.SetLabelText(mThreeNameLabel, artifactData.Name_Eng);
                }
            }
            else
            {
                Global.SetLabelText(mThreeNameLabel, string.Empty);
            }
        }
        else
        {
            NGUITools.SetActive(ThreeName, false);
            NGUITools.SetActive(OpenSlotThree, true);
            DBC_ArtifactSlot_Price priceData = DBC_ArtifactSlot_Price.First(d => d.Slot_Num == 2);
            
            if ( priceData != null)
            {
                DBC_Item buySttributeData = DBC_Item.GetById(priceData.PriceType);

                if (buySttributeData != null)
                {
                    Global.SetSpriteName(mThreePriceItemSprite, buySttributeData.Icon);
                }

                // mTwoMixPriceLabel holds the ThreePriceLabel object.
                Global.SetLabelText(mTwoMixPriceLabel, priceData.Price.ToString());
                Global.SetLabelText(mThreeOpenTextLabel, priceData.Condition_Script_ENG);
            }
        }   
    }

    #endregion

    #region ClickEvent

    /// <summary>
    /// The three slot buttons only pass a fixed index of 0, 1 or 2 into SelectSlot.
    /// </summary>
    public void OnOneSlot()
    {        
        SelectSlot(0);
    }

	public void OnTwoSlot()
    {
        SelectSlot(1);
    }

    public void OnThreeSlot()
    {
        SelectSlot(2);
    }

    /// <summary>
    /// If the chosen item has ArtifactData, the slot-change dialog opens only when isContainSymbol
    /// accepts that item, and it receives the item to show its name; otherwise the ARTIFACT_TEXT_44
    /// box appears. With no usable choice, the dialog opens without SelectArtifactInfo, so its
    /// title keeps its earlier text. Nothing happens when the lobby scene is not found.
    /// </summary>
    public void OnSymbolMix()
    {
		SceneLobby lobby = Global.FindLobbyScene ();

		if( lobby != null )
		{    
            if (mCurrSymbolPannel.ChoiceItemData != null && mCurrSymbolPannel.ChoiceItemData.ArtifactData != null)
            {
                if (Global.CurrentPlayerInfo.isContainSymbol(mCurrSymbolPannel.ChoiceItemData))
                {
                    NGUITools.SetActive(lobby.ObjUISymbolChangeSlotDlg, true);

                    // The eSymbolSlot argument is always SYMBOLSLOT_ONE here; the actual slot is
                    // picked later by the button pressed in that dialog.
                    if(mCurrSymbolPannel.ChoiceItemData != null && lobby.UISymbolChangeSlotDlg != null)
                        lobby.UISymbolChangeSlotDlg.SelectArtifactInfo(mCurrSymbolPannel.ChoiceItemData, eSymbolSlot.SYMBOLSLOT_ONE);
                }
                else
                {
                    // 교환할 재료가 부족합니다.
                    UCommonMessageBoxTypeA.Instance.SendMsg(Global.GetUIText(Type_UIText.ARTIFACT_TEXT_44), UCommonMessageBoxTypeA.eMessageType.Message_OK);

                }
            }
            else
            {
                NGUITools.SetActive(lobby.ObjUISymbolChangeSlotDlg, true);
            }
		}
    }
    #endregion
    #endregion

    #region Private Methods
    void Awake()
    {
        Init();
    }

    void OnOpenSlotResult(bool result)
    {
    }

    /// <summary>
    /// Called for slots with no data; it opens the lobby's slot-open popup and passes the slot
    /// index to that popup's SetInfo.
    /// </summary>
    void SlotOpen(int slotIndex)
    {
        if (mCurrSymbolPannel == null)
            return;

        SceneLobby lobby = Global.FindLobbyScene();

        if (lobby != null)
        {
            NGUITools.SetActive(lobby.ObjUISymbolSlotOpen, true);

            if (lobby.UISymbolSlotOpen != null)
                lobby.UISymbolSlotOpen.SetInfo(slotIndex);
        }
    }

	/// <summary>
	/// Clears the panel's current choice through USymbol.Reset.
	/// </summary>
	public void OnAreaClose()
	{
		mCurrSymbolPannel.Reset();
	}

    /// <summary>
    /// The index is stored before anything else, so USymbolChangeDlg.OnChange can later send an
    /// equip request for this slot.
    /// </summary>
    void SelectSlot(int slotIndex)
    {
        if (mCurrSymbolPannel == null)
            return;

        mCurrSymbolPannel.SelectSlotIndex = slotIndex;

        // Data present means the slot is opened. The player's ClientArtifactData for its
        // ArtifactID is passed on as it is, and the change dialog's SetInfo shows its empty layout
        // when that value is null.
        Protocol.ArtifactSlotData data = Global.CurrentPlayerInfo.GetArtifactSlotData(slotIndex);
            
        // 선택한 슬롯에 아이템이 있으면
        if (data != null)
        {
            ClientArtifactData clientArtifacieData = Global.CurrentPlayerInfo.GetClientArtifactData(data.ArtifactID);

            SceneLobby lobby = Global.FindLobbyScene();

            if (lobby != null)
            {                
                NGUITools.SetActive(lobby.ObjUISymbolChangeDlg, true);

                // From the NONE tab, the click switches to the EQUIP tab, fills the change dialog
                // in its unequip mode and refreshes the inventory list. From the INVEN tab, it
                // fills the dialog in equip mode. In any other tab state, the dialog opens without
                // being refilled.
                if (mCurrSymbolPannel.OpenTabPanel == eSymbolPanel.SYMBOLPANEL_NONE)
                {
                    mCurrSymbolPannel.OpenTabPanel = eSymbolPanel.SYMBOLPANEL_EQUIP;
                    if (lobby.UISymbolChangeDlg != null)
                        lobby.UISymbolChangeDlg.SelectEnquipItem(clientArtifacieData);
                    mCurrSymbolPannel.UISymbolInven.RefreshAll();
                }
                else if (mCurrSymbolPannel.OpenTabPanel == eSymbolPanel.SYMBOLPANEL_INVEN && lobby.UISymbolChangeDlg != null)
                    lobby.UISymbolChangeDlg.SelectInvenItem(clientArtifacieData);    
            }
        }
        else
        {         
            // 잠겨진 슬롯이면
            SlotOpen(slotIndex);
        }        
    }

    void MsgResultChangeSymbol(bool result)
    {
        if (result)
        {
            

        }     
    }
	#endregion
}
