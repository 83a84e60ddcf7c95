/*
 * A Unity dialog where the player fills two symbol slots, a standard symbol in slot one and a
 * material symbol in slot two, sees the enchant price and a point gauge, and confirms a combine
 * request to the server. Init caches child widgets by name once, and Setinfo redraws every widget
 * from the two selection fields. Setinfo runs on Awake, on each OnEnable and after each selection.
 * To pick a symbol, SelectOne or SelectTwo hides this dialog and opens the lobby's select list,
 * which reactivates the dialog and calls OnSelectSymbol with the choice. Molder asks for
 * confirmation, and ResultMolderSymbol checks currency, sends the request, opens the result dialog
 * and clears the selection.
 */
#pragma warning disable 1591

using UnityEngine;

public class USymbolMolderDlg : MonoBehaviour 
{
	public GameObject StandardSelectDescLabel = null;
	public GameObject StuffSelectDescLabel = null;

	public GameObject MoulderButtonObject = null;


	/// <summary>
	/// The two slot selections, null when empty. They are public because the select list reads slot
	/// one to filter the slot-two candidates. Slot one's grade picks the enchant price row.
	/// </summary>
	public ClientArtifactData SelectAttributeOne = null;
	public ClientArtifactData SelectAttributeTwo = null;

	private UISprite _spriteItemOne = null;
	private UISprite _spriteItemTwo = null;
	private UISprite _spritePrice = null;
	private UISprite _spriteItemOneBG = null;
	private UISprite _spriteItemTwoBG = null;

	private UILabel _labelPrice = null;
	private UILabel _labelOopsScore = null;
	private UILabel _labelStuffSymbolDesc = null;
	private UILabel _labelStandardSymbolDesc = null;

	private UISlider _sliderOops = null;

	void Awake() {Init();}
	void OnEnable() {Setinfo();}
	public void OnMolder() {Molder();}
	public void OnResultMolderSymbol(bool result) {ResultMolderSymbol(result);}
	public void OnSelectOne() {SelectOne();}
	public void OnSelectTwo() {SelectTwo();}

	/// <summary>
	/// Searches children including inactive ones and matches widgets by GameObject name. Labels
	/// with fixed text get their localized string here, and the labels, sprites and slider that
	/// change later are cached in fields. Unlisted names are ignored.
	/// </summary>
	private void Init()
	{
		var Labels = GetComponentsInChildren<UILabel>( true );
		for( int i = 0; i < Labels.Length; i++ )
		{
			var name = Labels[ i ].name;
			switch( name )
			{
			case "MoulderButtonLabel":
				Labels[ i ].text = Global.GetUIText( Type_UIText.ARTIFACT_TEXT_30 );
				break;
			case "OopsScoreDescLabel":
				Labels[ i ].text = Global.GetUIText( Type_UIText.ARTIFACT_TEXT_31 );
				break;
			case "MoulderSymbolTitleLabel":
				Labels[ i ].text = Global.GetUIText( Type_UIText.ARTIFACT_TEXT_32 );
				break;
			case "MolderSymbolDlgDescLabel":
				Labels[ i ].text = Global.GetUIText( Type_UIText.ARTIFACT_TEXT_29 );
				break;
			case "StandardSymbolLabel":
				Labels[ i ].text = Global.GetUIText( Type_UIText.ARTIFACT_TEXT_33 );
				break;
			case "StandardSelectDescLabel":
				Labels[ i ].text = Global.GetUIText( Type_UIText.ARTIFACT_TEXT_34 );
				break;
			case "StuffSymbolLabel":
				Labels[ i ].text = Global.GetUIText( Type_UIText.ARTIFACT_TEXT_35 );
				break;
			case "StuffSelectLabel":
				Labels[ i ].text = Global.GetUIText( Type_UIText.ARTIFACT_TEXT_34 );
				break;
			case "OopsDescLabel":
				Labels[ i ].text = Global.GetUIText( Type_UIText.ARTIFACT_TEXT_37 );
				break;
			case "PriceLabel":
				_labelPrice = Labels[ i ];
				break;
			case "OopsScoreProgressBarDescLabel":
				_labelOopsScore = Labels[ i ];
				break;
			case "StuffSymbolDescLabel":
				Labels[ i ].text = Global.GetUIText( Type_UIText.ARTIFACT_TEXT_36 );
				_labelStuffSymbolDesc = Labels[ i ];
				break;
			case "StandardSymbolDescLabel":
				Labels[ i ].text = Global.GetUIText( Type_UIText.ARTIFACT_TEXT_45 );
				_labelStandardSymbolDesc = Labels[ i ];
				break;
			default:
				break;
			}
		}

		var Sprites = GetComponentsInChildren<UISprite>( true );
		for( int i = 0; i < Sprites.Length; i++ )
		{
			var name = Sprites[ i ].name;
			switch( name )
			{
			case "ItemPriceSprite":
				_spritePrice = Sprites[ i ];
				break;
			case "ItemOneSprite":
				_spriteItemOne = Sprites[ i ];
				break;
			case "ItemTwoSprite":
				_spriteItemTwo = Sprites[ i ];
				break;
			case "ItemOneBGSprite":
				_spriteItemOneBG = Sprites[ i ];
				break;
			case "ItemTwoBGSprite":
				_spriteItemTwoBG = Sprites[ i ];
				break;
			default:
				break;
			}
		}

		var Sliders = GetComponentsInChildren<UISlider>( true );
		for( int i = 0; i < Sliders.Length; i++ )
		{
			var name = Sliders[ i ].name;
			switch( name )
			{
			case "OopsProgressBar":
				_sliderOops = Sliders[ i ];
				break;
			default:
				break;
			}
		}

		// Fills the view as soon as the widgets are cached. OnEnable calls Setinfo again each time
		// the dialog is shown.
		Setinfo();
	}

	/// <summary>
	/// Pure redraw: it reads the two selection fields and the player's points, and changes no state
	/// of its own.
	/// </summary>
	private void Setinfo()
	{
		if( SelectAttributeOne != null )
		{
			Global.SetSpriteName( _spriteItemOne, SelectAttributeOne.ArtifactAttribute.Icon );
			Global.SetSpriteName( _spriteItemOneBG, SelectAttributeOne.ArtifactAttribute.Icon_Base );
			NGUITools.SetActive( StandardSelectDescLabel, false );
			// The description label is overwritten with the symbol's name, and Reset puts the
			// prompt text back.
			Global.SetLabelText( _labelStandardSymbolDesc, SelectAttributeOne.ArtifactAttribute.Name_Eng );
		}
		else
		{
			Global.SetSpriteName( _spriteItemOne, string.Empty );
			Global.SetSpriteName( _spriteItemOneBG, string.Empty );
			NGUITools.SetActive( StandardSelectDescLabel, true );
		}

		if( SelectAttributeTwo != null )
		{
			Global.SetSpriteName( _spriteItemTwo, SelectAttributeTwo.ArtifactAttribute.Icon );
			Global.SetSpriteName( _spriteItemTwoBG, SelectAttributeTwo.ArtifactAttribute.Icon_Base );
			NGUITools.SetActive( StuffSelectDescLabel, false );
			Global.SetLabelText( _labelStuffSymbolDesc, SelectAttributeTwo.ArtifactAttribute.Name_Eng );
		}
		else
		{
			Global.SetSpriteName( _spriteItemTwo, string.Empty );
			Global.SetSpriteName( _spriteItemTwoBG, string.Empty );
			// The slot-two hint is shown only after slot one is filled, because SelectTwo refuses
			// to open the list while slot one is empty.
			if( SelectAttributeOne != null )
				NGUITools.SetActive( StuffSelectDescLabel, true );
			else
				NGUITools.SetActive( StuffSelectDescLabel, false );
		}

		// The combine button and price appear only when both slots are filled. The price comes
		// from the first enchant row whose Enchant_Grade equals slot one's grade, and the row's
		// PriceType is an item id whose icon marks the currency.
		if( SelectAttributeOne != null && SelectAttributeTwo != null )
		{
			NGUITools.SetActive( MoulderButtonObject, true );
			var attribute = DBC_Artifact_Enchant.First(d => d.Enchant_Grade == SelectAttributeOne.ArtifactAttribute.Grade);
			// When no row comes back (null), the button still shows but the price sprite and label
			// keep whatever they showed before.
			if( attribute != null )
			{
				var item = DBC_Item.GetById( attribute.PriceType );
				if( item != null )
				{
					Global.SetSpriteName( _spritePrice, item.Icon );
				}
				
				Global.SetLabelText( _labelPrice, attribute.Price.ToString() );
			}
		}
		else
		{
			NGUITools.SetActive( MoulderButtonObject, false );
			Global.SetSpriteName( _spritePrice, string.Empty );
			Global.SetLabelText( _labelPrice, string.Empty );
		}

		// The gauge measures OopsPoint against a fixed cap of 200. For example, 50 points give the
		// text "50/200" and a slider value of 50/200 = 0.25. More than 200 points gives a ratio
		// above 1.
		Global.SetLabelText( _labelOopsScore, string.Format( "{0}/{1}", Global.CurrentPlayerInfo.user.OopsPoint, 200 ) );
		float progress = (float)Global.CurrentPlayerInfo.user.OopsPoint / (float)200;
		Global.SetSliderProgress( _sliderOops, progress, 0 );
	}

	/// <summary>
	/// Hides the dialog, asks the lobby to refresh the artifact inventory, then clears the
	/// selection. The widgets are redrawn on the next OnEnable.
	/// </summary>
	public void OnClose()
	{
		NGUITools.SetActive( gameObject, false );
		
		SceneLobby lobby = Global.FindLobbyScene();
		if( lobby != null )
		{
			lobby.ServerArtifactInvenUpdate();
		}
		
		Reset();
	}

	/// <summary>
	/// Clears both slots and restores the prompt texts that Setinfo replaced with symbol names.
	/// Sprites, button and price keep their state until the next Setinfo.
	/// </summary>
	public void Reset()
	{
		SelectAttributeOne = null;
		SelectAttributeTwo = null;

		if( _labelStuffSymbolDesc != null )
		{
			_labelStuffSymbolDesc.text = Global.GetUIText( Type_UIText.ARTIFACT_TEXT_36 );
		}
		
		if( _labelStandardSymbolDesc != null )
		{
			_labelStandardSymbolDesc.text = Global.GetUIText( Type_UIText.ARTIFACT_TEXT_45 );
		}
	}

	/// <summary>
	/// Callback from the select list. SYMBOLSLOT_NONE and unknown values leave both slots
	/// unchanged, but the view is still redrawn.
	/// </summary>
	public void OnSelectSymbol( ClientArtifactData symbol, eSymbolSlot symbolSlotType )
	{
		switch( symbolSlotType )
		{
		case eSymbolSlot.SYMBOLSLOT_NONE:
			break;
		case eSymbolSlot.SYMBOLSLOT_ONE:
		{
			SelectAttributeOne = symbol;
			break;
		}
		case eSymbolSlot.SYMBOLSLOT_TWO:
		{
			SelectAttributeTwo = symbol;
			break;
		}
		default:
			break;
		}
		
		Setinfo();
	}



	public void Molder()
	{
		// A slot-one symbol of grade 4 with artifact data is refused with a message box, and no
		// confirmation is asked.
		if( SelectAttributeOne != null && SelectAttributeOne.ArtifactData != null &&
		   SelectAttributeOne.ArtifactAttribute.Grade == 4 ) 
		{
			UCommonMessageBoxTypeA.Instance.SendMsg( Global.GetUIText( Type_UIText.ARTIFACT_TEXT_25 ), UCommonMessageBoxTypeA.eMessageType.Message_OK, null );
			return;
		}
		
		// An OK/NO confirmation box, with ResultMolderSymbol passed as the callback that receives
		// the player's answer.
		UCommonMessageBoxTypeA.Instance.SendMsg( Global.GetUIText( Type_UIText.ARTIFACT_TEXT_26 ), UCommonMessageBoxTypeA.eMessageType.Message_OK_NO, ResultMolderSymbol );
	}

	/// <summary>
	/// Both slots must be set before this runs, because it reads them without null checks. It finds
	/// the price with the same grade lookup as Setinfo, so the price charged matches the price
	/// displayed.
	/// </summary>
	public void ResultMolderSymbol( bool result )
	{
		if( result == false ) return;

		var buff = DBC_Artifact_Enchant.First(d => d.Enchant_Grade == SelectAttributeOne.ArtifactAttribute.Grade);
		if( buff != null )
		{
			var item = DBC_Item.GetById( buff.PriceType );
			if( item != null )
			{
				if( Global.HasEnoughCurrency( item, buff.Price ) == true )
				{
					// Sends the attribute IDs of both slots. The result dialog opens right away in
					// its waiting state, which its OnEnable sets, and it reveals the outcome only
					// once ResultEnchant is called on it.
					GameNetSendWrapperManager.Instance.SendArtifactEnchant( SelectAttributeOne.ArtifactAttribute.ID, SelectAttributeTwo.ArtifactAttribute.ID );
					NGUITools.SetActive( gameObject, false );

					SceneLobby lobby = Global.FindLobbyScene();
					if( lobby != null )
					{
						NGUITools.SetActive( lobby.ObjUISymbolMolderResultDlg, true );
						lobby.ServerArtifactInvenUpdate();
					}

					// Clears the slots after hiding the dialog, so the next opening starts with
					// both slots empty.
					Reset();
				}
				else
				{
					// When currency is short, nothing is sent and the dialog stays open with both
					// slots kept.
					Global.ShowNotEnoughCurrencyMessage( item );
				}
			}
		}

	}

	/// <summary>
	/// Refuses when GetCanUpgradeArtifact is false. Otherwise it opens the select list in slot-one
	/// mode. This dialog is hidden even if the lobby or the list is missing.
	/// </summary>
	public void SelectOne()
	{
		if( Global.CurrentPlayerInfo.GetCanUpgradeArtifact() == false )
		{
			UCommonMessageBoxTypeA.Instance.SendMsg( Global.GetUIText( Type_UIText.ARTIFACT_TEXT_27 ), UCommonMessageBoxTypeA.eMessageType.Message_OK, null );
			return;
		}
		
		SceneLobby lobby = Global.FindLobbyScene();
		if( lobby != null && lobby.UISymbolMolderSelectList != null )
		{
			NGUITools.SetActive( lobby.ObjUISymbolMolderSelectList, true );
			lobby.UISymbolMolderSelectList.OnMolderSelectSlot( eSymbolSlot.SYMBOLSLOT_ONE );
		}

		NGUITools.SetActive( gameObject, false );
	}

	/// <summary>
	/// Slot one must be filled first. Then GetCanUpgradeBaseArtifact is checked against slot one's
	/// attribute before the list opens in slot-two mode.
	/// </summary>
	public void SelectTwo()
	{
		if( SelectAttributeOne == null )
		{
			UCommonMessageBoxTypeA.Instance.SendMsg( Global.GetUIText( Type_UIText.ARTIFACT_TEXT_28 ), UCommonMessageBoxTypeA.eMessageType.Message_OK, null );
			return;
		}
		
		if( Global.CurrentPlayerInfo.GetCanUpgradeBaseArtifact( SelectAttributeOne.ArtifactAttribute ) == false )
		{
			UCommonMessageBoxTypeA.Instance.SendMsg( Global.GetUIText( Type_UIText.ARTIFACT_TEXT_27 ), UCommonMessageBoxTypeA.eMessageType.Message_OK, null );
			return;
		}
		
		SceneLobby lobby = Global.FindLobbyScene();
		if( lobby != null && lobby.UISymbolMolderSelectList != null )
		{
			NGUITools.SetActive( lobby.ObjUISymbolMolderSelectList, true );
			lobby.UISymbolMolderSelectList.OnMolderSelectSlot( eSymbolSlot.SYMBOLSLOT_TWO );
		}

		NGUITools.SetActive( gameObject, false );
	}
}
