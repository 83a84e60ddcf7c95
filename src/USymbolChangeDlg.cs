/*
 * Shows one chosen symbol in a popup and turns its action button into an unequip or an equip
 * request to the server. A caller opens the object and then calls SelectEnquipItem or
 * SelectInvenItem. Each of these stores the data and a target mode, fills the view through SetInfo
 * and sets the button caption. OnChange reads that mode: unequip mode finds the player's slots by
 * artifact ID, and equip mode uses the slot index and choice held by the lobby's symbol-select
 * panel. OnChange and OnClose both hide the popup.
 */
using System;
using UnityEngine;
using Protocol;
using Object = UnityEngine.Object;

public class USymbolChangeDlg : MonoBehaviour
{
	#region Private Attributes
	[SerializeField]
	public GameObject SelectSlotObject;

	[SerializeField]
	public GameObject ButtonAObject;
	[SerializeField]
	public GameObject ButtonBObejct;

	/// <summary>
	/// Symbol shown by the popup; null selects the empty layout in SetInfo, and Reset restores
	/// null.
	/// </summary>
	ClientArtifactData mCurArtifactData;	

	UILabel mAcitvateButtonLabel;
	UILabel mSummonCardName;
	UILabel mSymbolDescLabel;
	UISprite mSelectSymbolSprite;
	UISprite mSelectSymbolSlotSprite;

	/// <summary>
	/// Set by the two Select methods and read only by OnChange to choose between unequip and equip.
	/// </summary>
	eSymbolTargetPanel mTargetPanel;
	#endregion	

	#region SystemMethod
	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}


	public void SelectEnquipItem(ClientArtifactData data)
	{
		// This entry path puts the popup in unequip mode, so OnChange sends an unequip request for
		// every slot holding this artifact's ID.
		mTargetPanel = eSymbolTargetPanel.SYMBOL_TARGET_UNEQUIP;
		mCurArtifactData = data;

		SetInfo();

		Global.SetLabelText( mAcitvateButtonLabel, Global.GetUIText(Type_UIText.ARTIFACT_BUTTON_20) );
		
	}

	public void SelectInvenItem(ClientArtifactData data)
	{
		mTargetPanel = eSymbolTargetPanel.SYMBOL_TARGETPANEL_EQUIP;
		mCurArtifactData = data;

		SetInfo();

		Global.SetLabelText( mAcitvateButtonLabel, Global.GetUIText(Type_UIText.ARTIFACT_BUTTON_02) );
	}

	// 선택된 디비와 해당되는 오브젝들을 셋팅한다.처음은 NULL값으로 셋팅된다.
	void SetInfo()
	{
		// With no data, the selection slot and button A are hidden and only button B shows, along
		// with a generic title, placeholder text and the default slot background.
		if(mCurArtifactData == null )
		{
			Global.SetLabelText( mSymbolDescLabel, Global.GetUIText(Type_UIText.ARTIFACT_TEXT_22) );
			Global.SetLabelText( mSummonCardName, Global.GetUIText(Type_UIText.ARTIFACT_NORMALSUMMON_TITLE) );
			
			NGUITools.SetActive(SelectSlotObject, false);
			NGUITools.SetActive(ButtonAObject, false);
			NGUITools.SetActive(ButtonBObejct, true);

			Global.SetSpriteName(mSelectSymbolSprite, string.Empty);
			Global.SetSpriteName(mSelectSymbolSlotSprite, "Icon_CHWD_BG_L01");
		}
		else
		{
			NGUITools.SetActive(SelectSlotObject, true);
			NGUITools.SetActive(ButtonAObject, true);
			NGUITools.SetActive(ButtonBObejct, false);

			Global.SetLabelText( mSummonCardName, mCurArtifactData.ArtifactAttribute.Name_Eng );
			Global.SetSpriteName(mSelectSymbolSprite, mCurArtifactData.ArtifactAttribute.Icon);
			Global.SetSpriteName(mSelectSymbolSlotSprite, mCurArtifactData.ArtifactAttribute.Icon_Base);
			Global.SetLabelText( mSymbolDescLabel, mCurArtifactData.ArtifactAttribute.Summons_script_Eng);

		}		
	}

	#endregion

	#region ClickEvent
	#region ButtonObject

	public void OnChange()
	{
		// The tab state is reset to NONE before either branch runs, so the next click on an opened
		// slot in USymbolEquip.SelectSlot takes the NONE path again.
		SceneLobby lobby = Global.FindLobbyScene();

		if (lobby != null ) 
		{
			lobby.UICharacterList.symbolSelect.OpenTabPanel = eSymbolPanel.SYMBOLPANEL_NONE;
		}

		// 액티베이트 상태일때에만
		if (mTargetPanel == eSymbolTargetPanel.SYMBOL_TARGET_UNEQUIP) 
		{
			if(mCurArtifactData != null && mCurArtifactData.ArtifactAttribute != null && mCurArtifactData.ArtifactData != null )
            {
                // The loop scans every slot rather than stopping at the first match, so an ID
                // found in two slots sends two unequip requests.
                for (int i = 0; i < Global.CurrentPlayerInfo.artifact.SlotList.Count;i++)
                {
                    if (mCurArtifactData.ArtifactAttribute.ID == Global.CurrentPlayerInfo.artifact.SlotList[i].ArtifactID)
                    {
                        // 장착 해제
                        GameNetSendWrapperManager.Instance.SendArtifactUnEquip(Global.CurrentPlayerInfo.artifact.SlotList[i].SlotNum, Global.CurrentPlayerInfo.artifact.SlotList[i].ArtifactID);
                    }
                }			
			}
		}
		else if (mTargetPanel == eSymbolTargetPanel.SYMBOL_TARGETPANEL_EQUIP)
		{			
			if (lobby != null) 
			{
                // Equip needs a choice with at least one ArtifactData entry; the slot index is the
                // one that USymbolEquip.SelectSlot stored on the panel.
                if (lobby.UICharacterList.symbolSelect.ChoiceItemData != null && lobby.UICharacterList.symbolSelect.ChoiceItemData.ArtifactData != null && lobby.UICharacterList.symbolSelect.ChoiceItemData.ArtifactData.Count > 0)
                {
                    // 해당 소켓에 장착
                    GameNetSendWrapperManager.Instance.SendArtifactEquip(lobby.UICharacterList.symbolSelect.SelectSlotIndex, lobby.UICharacterList.symbolSelect.ChoiceItemData.ArtifactAttribute.ID);
				    lobby.UICharacterList.symbolSelect.Reset();
                }
                else
                {
                    UCommonMessageBoxTypeA.Instance.SendMsg(Global.GetUIText(Type_UIText.ARTIFACT_TEXT_23), UCommonMessageBoxTypeA.eMessageType.Message_OK);
                }
			} 
		}
		// Runs on every path, including after the warning box, so the popup closes after any
		// click.
		NGUITools.SetActive(this.gameObject, false);
	}

	/// <summary>
	/// Hides the popup and clears both the panel's choice and this popup's data, so the next open
	/// starts from null.
	/// </summary>
	public void OnClose()
	{
		NGUITools.SetActive(this.gameObject, false);
		SceneLobby lobby = Global.FindLobbyScene();

		if (lobby != null) 
		{
			lobby.UICharacterList.symbolSelect.Reset();
		}
		
		Reset();
	}

	#endregion
	#endregion

	#region Private Methods
	void Awake()
	{
		Init();
	}

	/// <summary>
	/// Finds child widgets by GameObject name, including inactive ones because of the true
	/// argument; a name that is not found leaves its field null. The two close captions get fixed
	/// text here, while the action caption is kept for the Select methods to set.
	/// </summary>
	void Init()
	{
		UILabel [] allLabel = GetComponentsInChildren<UILabel>(true);

		for (int i = 0; i < allLabel.Length; i++) {
			var key = allLabel[i].name;

			if(key != null )
			{
				switch(key)
				{
				case "ChangeLabel":
					mAcitvateButtonLabel = allLabel[i];
					break;
				case "CloseLabel":
					allLabel[i].text = Global.GetUIText(Type_UIText.ARTIFACT_BUTTON_21);
					break;
				case "BTypeCloseLabel":
					allLabel[i].text = Global.GetUIText(Type_UIText.UI_TEXT_25);
					break;
				
				case "SymbolItemNameLabel":
					mSummonCardName = allLabel[i];
					break;					
				case "SymbolDescLabel":
					mSymbolDescLabel = allLabel[i];
					break;
				}
			}
		}

		UISprite [] allSprite = GetComponentsInChildren<UISprite>(true);

		for (int i = 0; i < allSprite.Length; i++) {
			var key = allSprite[i].name;

			if(key != null )
			{
				switch(key)
				{				
					case "SelectItemSprite":
						mSelectSymbolSprite = allSprite[i];
					break;	
					case "SelectSlotSprite":
						mSelectSymbolSlotSprite = allSprite[i];
					break;	
				}
			}
		}

		// All three groups start hidden; SetInfo shows the right ones once a Select method runs.
		NGUITools.SetActive(SelectSlotObject, false);
		NGUITools.SetActive(ButtonAObject, false);
		NGUITools.SetActive(ButtonBObejct, false);
	}

	public void Reset()
	{
		mCurArtifactData = null;

	}
	#endregion

	enum eSymbolTargetPanel
	{
		SYMBOL_TARGET_UNEQUIP = 0,
		SYMBOL_TARGETPANEL_EQUIP = 1,
	}
}
