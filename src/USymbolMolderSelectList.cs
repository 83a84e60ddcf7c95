/*
 * A picker list that serves both slots of the combine dialog. OnMolderSelectSlot records which
 * slot is being filled and rebuilds the grid from the player's artifacts. Slot one lists every
 * owned artifact with a positive count and a grade other than 4. Slot two lists only artifacts of
 * the same grade as the slot-one choice. Each item gets this list as its owner, and a click comes
 * back through OnSelectItem, which hands the symbol to the combine dialog and hides the list.
 * Every rebuild scrolls back to the position captured in Init.
 */
#pragma warning disable 1591

using UnityEngine;
using System.Collections.Generic;

public class USymbolMolderSelectList : MonoBehaviour 
{
	public GameObject SymbolMolderSelectListGrid = null;
	public GameObject SymbolMolderSelectListItem = null;
	public GameObject SymbolMolderSelectListRangePanel = null;

	/// <summary>
	/// Items created for the current listing. Clear destroys them before each rebuild, so old
	/// entries never pile up.
	/// </summary>
	private List<USymbolMolderSelectListItem> symbolMolderSelectListItems = new List<USymbolMolderSelectListItem>();
	private UIGrid uigrid = null;
	private UIPanel uipanel = null;
	private eSymbolSlot SymbolSlotType = eSymbolSlot.SYMBOLSLOT_NONE;

	private UILabel _labeltilte = null;
	private Vector3 startPosition;
	private Vector4 finalClipRegion;
	private Vector4 clipOffset;
	
	void Awake() {Init();}
	void Start() {}
	void Update() {}

	private void Clear()
	{
		foreach( var info in symbolMolderSelectListItems )
		{
			// Immediate destruction removes the old children in this frame, so the Reposition at
			// the end of a rebuild lays out only the new items.
			NGUITools.DestroyImmediate( info.gameObject );
		}
		
		symbolMolderSelectListItems.Clear();
	}
	
	private void Init()
	{
		var Labels = GetComponentsInChildren<UILabel>( true );
		for( int i = 0; i < Labels.Length; i++ )
		{
			var name = Labels[ i ].name;
			switch( name )
			{
			case "SymbolMolderSelectListTitleLabel":
				_labeltilte = Labels[ i ];
				break;
			default:
				break;
			}
		}
		
		if( SymbolMolderSelectListGrid != null )
			uigrid = SymbolMolderSelectListGrid.GetComponent<UIGrid>();
		
		if( SymbolMolderSelectListRangePanel != null )
			uipanel = SymbolMolderSelectListRangePanel.GetComponent<UIPanel>();

		// The scroll state is captured once so that each rebuild can return to it. uipanel and the
		// range panel are used here without a null check, so both must be assigned.
		finalClipRegion = uipanel.finalClipRegion;
		clipOffset = uipanel.clipOffset;
		startPosition = SymbolMolderSelectListRangePanel.transform.localPosition;
	}

	public void OnMolderSelectSlot( eSymbolSlot slot )
	{
		SymbolSlotType = slot;

		// SYMBOLSLOT_NONE and other values record the slot but leave the grid untouched.
		switch( slot )
		{
		case eSymbolSlot.SYMBOLSLOT_ONE:
			SelectOne();
			break;
		case eSymbolSlot.SYMBOLSLOT_TWO:
			SelectTwo();
			break;
		}
	}

	private void SelectOne()
	{
		Clear();
		
		_labeltilte.text = Global.GetUIText( Type_UIText.ARTIFACT_TEXT_33 );

		var lsAttribute = Global.CurrentPlayerInfo.artifact.ArtifactDataList;
		for( int i = 0; i < lsAttribute.Count; i++ )
		{
			// Each entry's ID is resolved to client data. Entries with no data, or a count of zero
			// or less, are skipped.
			var info = Global.CurrentPlayerInfo.GetClientArtifactData( Global.CurrentPlayerInfo.artifact.ArtifactDataList[ i ].ID );
			if( info == null ||
			   info.ArtifactData == null ||
			   info.ArtifactData.Count <= 0 )
				continue;
			
			// Grade 4 is left out, which matches the refusal in the combine dialog's Molder and in
			// OnSelectItem.
			if( info.ArtifactAttribute.Grade == 4 )
				continue;

			var copy = NGUITools.AddChild( SymbolMolderSelectListGrid, SymbolMolderSelectListItem );
			if( copy != null )
			{
				NGUITools.SetActive( copy, true );
				
				var script = copy.GetComponent<USymbolMolderSelectListItem>();
				if( script != null )
				{
					symbolMolderSelectListItems.Add( script );
					
					script.SetInfo( info, this );
				}
			}
		}
		
		// Puts back the clip offset and position captured at Init, and sets the base clip region
		// to the captured final region, so the new list starts at the top.
		uipanel.clipOffset = clipOffset;
		SymbolMolderSelectListRangePanel.transform.localPosition = startPosition;
		uipanel.baseClipRegion = finalClipRegion;
		
		if( uigrid != null )
		{
			uigrid.Reposition();
		}
	}

	private void SelectTwo()
	{
		Clear();
		
		_labeltilte.text = Global.GetUIText( Type_UIText.ARTIFACT_TEXT_35 );
		ClientArtifactData selectAttribute = null;
		SceneLobby lobby = Global.FindLobbyScene();
		if( lobby != null && lobby.UISymbolMolderDlg != null )
		{
			// Slot one's choice is read from the combine dialog. When it is null, the grid stays
			// empty.
			selectAttribute = lobby.UISymbolMolderDlg.SelectAttributeOne;
		}

		if( selectAttribute != null )
		{
			var lsAttribute = Global.CurrentPlayerInfo.artifact.ArtifactDataList;
			for( int i = 0; i < lsAttribute.Count; i++ )
			{
				var info = Global.CurrentPlayerInfo.GetClientArtifactData( Global.CurrentPlayerInfo.artifact.ArtifactDataList[ i ].ID );
				if( info == null ||
				   info.ArtifactData == null ||
				   info.ArtifactData.Count <= 0 )
					continue;
				
				if( selectAttribute.ArtifactAttribute.Grade != info.ArtifactAttribute.Grade )
					continue;
				
				if( info.ArtifactAttribute.Grade == 4 )
					continue;

				// Other artifacts of the same grade are always offered. The slot-one artifact
				// itself is offered only when more than one copy is owned. For example, with Count
				// 2, one copy fills slot one and the other can be the material. With Count 1, it
				// is skipped.
				if( selectAttribute.ArtifactData.ID != info.ArtifactData.ID )
				{
					var copy = NGUITools.AddChild( SymbolMolderSelectListGrid, SymbolMolderSelectListItem );
					if( copy != null )
					{
						NGUITools.SetActive( copy, true );
						
						var script = copy.GetComponent<USymbolMolderSelectListItem>();
						if( script != null )
						{
							symbolMolderSelectListItems.Add( script );

							script.SetInfo( info, this );
						}
					}
				}
				else
				{
					if( selectAttribute.ArtifactData.Count <= 1 )
						continue;

					var copy = NGUITools.AddChild( SymbolMolderSelectListGrid, SymbolMolderSelectListItem );
					if( copy != null )
					{
						NGUITools.SetActive( copy, true );
						
						var script = copy.GetComponent<USymbolMolderSelectListItem>();
						if( script != null )
						{
							symbolMolderSelectListItems.Add( script );
							
							script.SetInfo( info, this );
						}
					}
				}
			}
		}

		uipanel.clipOffset = clipOffset;
		SymbolMolderSelectListRangePanel.transform.localPosition = startPosition;
		uipanel.baseClipRegion = finalClipRegion;
		
		if( uigrid != null )
		{
			uigrid.Reposition();
		}
	}

	/// <summary>
	/// A null or empty symbol just hides the list without reopening the combine dialog. A grade-4
	/// symbol, or one that isContainSymbol rejects, shows a message and keeps the list open.
	/// Otherwise the dialog is activated first, so its OnEnable redraw runs, and then
	/// OnSelectSymbol stores the symbol in the recorded slot.
	/// </summary>
	public void OnSelectItem( ClientArtifactData symbol )
	{
		if( symbol != null &&
		   symbol.ArtifactData != null &&
		   symbol.ArtifactData.Count > 0)
		{
			if( symbol.ArtifactAttribute.Grade == 4 )
			{
				UCommonMessageBoxTypeA.Instance.SendMsg( Global.GetUIText( Type_UIText.ARTIFACT_TEXT_25 ), UCommonMessageBoxTypeA.eMessageType.Message_OK, null );
			}
			else if( Global.CurrentPlayerInfo.isContainSymbol( symbol ) == true )
			{
				SceneLobby lobby = Global.FindLobbyScene();
				if( lobby != null )
				{
					NGUITools.SetActive( lobby.ObjUISymbolMolderDlg, true );
					lobby.UISymbolMolderDlg.OnSelectSymbol( symbol, SymbolSlotType );
					NGUITools.SetActive( gameObject, false );
				}
			}
			else
			{
				UCommonMessageBoxTypeA.Instance.SendMsg( Global.GetUIText( Type_UIText.ARTIFACT_TEXT_44 ), UCommonMessageBoxTypeA.eMessageType.Message_OK, null );
			}
		}
		else
		{
			NGUITools.SetActive( gameObject, false );
		}
	}

	/// <summary>
	/// Reopens the combine dialog with its slots unchanged, and its OnEnable redraws them.
	/// </summary>
	public void OnClose()
	{
		SceneLobby lobby = Global.FindLobbyScene();
		if( lobby != null )
		{
			NGUITools.SetActive( lobby.ObjUISymbolMolderDlg, true );
		}

		NGUITools.SetActive( gameObject, false );
	}
}
