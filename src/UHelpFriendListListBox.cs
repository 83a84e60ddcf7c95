/*
 * Wraps a UHelpFriendGridHelper for the help-friend list and tells it when the scroll panel has
 * moved. Init must run before Update or ChangeItemPosition because it sets up the helper and
 * records the panel's position as the movement baseline.
 */
using UnityEngine;
using System;

[System.Serializable]
public class UHelpFriendListListBox : UListBoxInfoBase {

	// ------------------------------------------------------
	// Public Field
	// ------------------------------------------------------
	public GameObject		ListBoxItem;
	public GameObject		ScrollRangePanel;
	public GameObject		ScrollGrid;
	// ------------------------------------------------------
	// Private Field
	// ------------------------------------------------------
	UHelpFriendGridHelper m_uiGridHelper = new UHelpFriendGridHelper();
	Vector3 m_vecOldPosition;

	public void Init(UHelpFriendGridHelper.UpdateItemFunc funcUpdateItem)
	{
		m_uiGridHelper.Init (ScrollRangePanel, ScrollGrid,ListBoxItem, funcUpdateItem);
		m_vecOldPosition = ScrollRangePanel.transform.localPosition;
	}

	public override void Update()
	{
		if( ScrollRangePanel == null ) {
			return;
		}

		m_uiGridHelper.Update ();

		// sqrMagnitude > 5 means a move of more than about 2.24 units since the last grid update;
		// smaller drift is ignored, and the baseline advances only when the grid updates.
		if( (ScrollRangePanel.transform.localPosition - m_vecOldPosition).sqrMagnitude > 5f) {
			m_vecOldPosition = ScrollRangePanel.transform.localPosition;
			m_uiGridHelper.UpdateGridPosition();
		}
	}

	public override void ChangeItemPosition(int nIndex, int nCount)
	{
		m_uiGridHelper.ChangePosition (nIndex, nCount);
		// Resets the baseline after a jump so Update does not also treat it as a scroll.
		m_vecOldPosition = ScrollRangePanel.transform.localPosition;
	}
	
	public UHelpFriendGridHelper GetGridHelper()
	{
		return m_uiGridHelper;
	}
}
