/*
 * Wraps URubyGiftFriendGridHelper for the friend-page list and relays the grid layout only when
 * the scroll panel has moved.
 */
using System;
using UnityEngine;

[Serializable]
public class URubyGiftFriendListListBox : UListBoxInfoBase
{
	public GameObject ListBoxItem;
	public GameObject ScrollRangePanel;
	public GameObject ScrollGrid;
	private URubyGiftFriendGridHelper m_urubyGiftFriendGridHelper = new URubyGiftFriendGridHelper();
	private Vector3 m_cacheScrollPanelMinimumPosition = Vector3.zero;

	public void Init(URubyGiftFriendGridHelper.UpdateItemFunc funcUpdateItem)
	{
		m_urubyGiftFriendGridHelper.Init(ScrollRangePanel, ScrollGrid, ListBoxItem, funcUpdateItem);
		m_cacheScrollPanelMinimumPosition = ScrollRangePanel.transform.localPosition;
	}

	public override void Update()
	{
		if (null == ScrollRangePanel)
		{
			return;
		}
		m_urubyGiftFriendGridHelper.Update();
		// A squared distance over 5 means a move of more than about 2.24 units: a 2-unit drag
		// gives 4 and is skipped, 3 units give 9 and trigger a relayout.
		if (Vector3.SqrMagnitude(ScrollRangePanel.transform.localPosition - m_cacheScrollPanelMinimumPosition) > 5f)
		{
			m_cacheScrollPanelMinimumPosition = ScrollRangePanel.transform.localPosition;
			m_urubyGiftFriendGridHelper.UpdateGridPosition();
		}
	}

	public override void ChangeItemPosition(int nIndex, int nCount)
	{
		m_urubyGiftFriendGridHelper.ChangePosition(nIndex, nCount);
		// Caching after the jump keeps the helper's own panel move from triggering a second
		// relayout.
		m_cacheScrollPanelMinimumPosition = ScrollRangePanel.transform.localPosition;
	}

	public URubyGiftFriendGridHelper GetGridHelper()
	{
		return m_urubyGiftFriendGridHelper;
	}
}
