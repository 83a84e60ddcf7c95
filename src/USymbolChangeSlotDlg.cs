/*
 * Lets the player pick one of three symbol slots for the item already chosen on the lobby's
 * symbol-select panel, then sends the equip request for that slot. Init fills fixed captions once
 * in Awake, and SelectArtifactInfo replaces the title with the item's name. Each slot button
 * checks that its slot exists in the player's data before sending. Sending a request or closing
 * the dialog clears the panel's choice through Reset.
 */
using UnityEngine;
using Protocol;

public class USymbolChangeSlotDlg : MonoBehaviour {

	#region Private Methods
	void Awake()
	{
		Init();
	}

	/// <summary>
	/// Captions come from the UI text table and are matched by child name, inactive children
	/// included; SelectArtifactInfo later overwrites the title label.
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
				case "OneSlotButtonLabel":
					allLabel[i].text = Global.GetUIText(Type_UIText.ARTIFACT_BUTTON_09);
					break;
				case "SecondSlotButtonLabel":
					allLabel[i].text = Global.GetUIText(Type_UIText.ARTIFACT_BUTTON_10);
					break;
				case "ThirdSlotButtonLabel":
					allLabel[i].text = Global.GetUIText(Type_UIText.ARTIFACT_BUTTON_11);
					break;				
				case "MessageDescLabel":
					allLabel[i].text = Global.GetUIText(Type_UIText.ARTIFACT_TEXT_06);	
					break;
				case "SymbolItemNameLabel":
					allLabel[i].text = Global.GetUIText(Type_UIText.ARTIFACT_TITLE_02);
					break;
				}
			}
		}
	}


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	#endregion

	// The dialog names the symbol about to be equipped; the slot buttons send the symbol
	// popup's choice.
	public void SelectArtifactInfo(ClientArtifactData data, eSymbolSlot slot)
	{
		// Searches the children again on each call; if data or its attribute is null, the title
		// keeps its previous text.
		UILabel[] allLabel = GetComponentsInChildren<UILabel>(true);
		for (int i = 0; i < allLabel.Length; i++)
		{
			if (allLabel[i].name == "SymbolItemNameLabel" && data != null && data.ArtifactAttribute != null)
			{
				allLabel[i].text = data.ArtifactAttribute.Name_Eng;
			}
		}
	}

	#region ClickEvent
	/// <summary>
	/// Closing clears the panel's choice so that a later open does not carry it over.
	/// </summary>
	public void OnClose()
	{
		NGUITools.SetActive(this.gameObject, false);
		SceneLobby lobby = Global.FindLobbyScene();

		if (lobby != null && lobby.UICharacterList.symbolSelect != null ) 
		{
			lobby.UICharacterList.symbolSelect.Reset();
		}
	}



	/// <summary>
	/// Null slot data means the slot is not yet opened: the ARTIFACT_TEXT_24 box shows and this
	/// dialog stays open. Otherwise the dialog hides, slot 0 receives the panel's chosen item, and
	/// the choice is reset.
	/// </summary>
	public void OnFirstSlotButton()
	{
		Protocol.ArtifactSlotData data = Global.CurrentPlayerInfo.GetArtifactSlotData(0);	

		if( data == null )
		{
			UCommonMessageBoxTypeA.Instance.SendMsg(Global.GetUIText(Type_UIText.ARTIFACT_TEXT_24), UCommonMessageBoxTypeA.eMessageType.Message_OK);
			return;
		}
		else
		{
			NGUITools.SetActive(this.gameObject, false);
			SceneLobby lobby = Global.FindLobbyScene();
			
			if (lobby != null && lobby.UICharacterList.symbolSelect != null ) 
			{
				// 첫번째 슬롯
				GameNetSendWrapperManager.Instance.SendArtifactEquip(0, lobby.UICharacterList.symbolSelect.ChoiceItemData.ArtifactAttribute.ID);
				lobby.UICharacterList.symbolSelect.Reset();
			}			
		}			
	}

	/// <summary>
	/// Same flow as OnFirstSlotButton, using slot index 1.
	/// </summary>
	public void OnSecondSlotButton()
	{
		Protocol.ArtifactSlotData data = Global.CurrentPlayerInfo.GetArtifactSlotData(1);	

		if( data == null )
		{
			UCommonMessageBoxTypeA.Instance.SendMsg(Global.GetUIText(Type_UIText.ARTIFACT_TEXT_24), UCommonMessageBoxTypeA.eMessageType.Message_OK);
			return;
		}
		else
		{
			NGUITools.SetActive(this.gameObject, false);
			SceneLobby lobby = Global.FindLobbyScene();
			
			if (lobby != null && lobby.UICharacterList.symbolSelect != null ) 
			{
				// 두번째 슬롯
				GameNetSendWrapperManager.Instance.SendArtifactEquip(1, lobby.UICharacterList.symbolSelect.ChoiceItemData.ArtifactAttribute.ID);
				lobby.UICharacterList.symbolSelect.Reset();
			}			
		}			
	}

	/// <summary>
	/// Same flow as OnFirstSlotButton, using slot index 2, the last of the three slots.
	/// </summary>
	public void OnThirdSlotButton()
	{
		Protocol.ArtifactSlotData data = Global.CurrentPlayerInfo.GetArtifactSlotData(2);	
		
		if( data == null )
		{
			UCommonMessageBoxTypeA.Instance.SendMsg(Global.GetUIText(Type_UIText.ARTIFACT_TEXT_24), UCommonMessageBoxTypeA.eMessageType.Message_OK);
			return;
		}
		else
		{
			NGUITools.SetActive(this.gameObject, false);
			SceneLobby lobby = Global.FindLobbyScene();
			
			if (lobby != null && lobby.UICharacterList.symbolSelect != null ) 
			{
				// 세번째 슬롯
				GameNetSendWrapperManager.Instance.SendArtifactEquip(2, lobby.UICharacterList.symbolSelect.ChoiceItemData.ArtifactAttribute.ID);
				lobby.UICharacterList.symbolSelect.Reset();
			}			
		}			
	}


	#endregion
}
