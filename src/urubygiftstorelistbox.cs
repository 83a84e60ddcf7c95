/*
 * Wraps URubyGiftStoreListGridHelper for the gift store list, passing the caller's fill callback
 * through and asking the helper to relayout only after the scroll panel has moved.
 */
using System;
using UnityEngine;

[Serializable]
public class URubyGiftStoreListBox : UListBoxInfoBase
{
	public GameObject ListBoxItem;
	public GameObject ScrollRangePanel;
	public GameObject ScrollGrid;
	private Vector3 m_cacheScrollPanelMinimumPosition = Vector3.zero;
	private URubyGiftStoreListGridHelper m_urubyGiftStoreListGridHelper = new URubyGiftStoreListGridHelper();

	public void Init(URubyGiftStoreListGridHelper.UpdateItemFunc funcUpdateItem)
	{
		m_urubyGiftStoreListGridHelper.Init(ScrollRangePanel, ScrollGrid, ListBoxItem, funcUpdateItem);
		m_cacheScrollPanelMinimumPosition = ScrollRangePanel.transform.localPosition;
	}

	public override void Update()
	{
		if (null == ScrollRangePanel)
		{
			return;
		}
		m_urubyGiftStoreListGridHelper.Update();
		// A squared distance above 5 means moves up to about 2.24 units are ignored; e.g. a 3-unit
		// move gives 9 and triggers a relayout.
		if (Vector3.SqrMagnitude(ScrollRangePanel.transform.localPosition - m_cacheScrollPanelMinimumPosition) > 5f)
		{
			m_cacheScrollPanelMinimumPosition = ScrollRangePanel.transform.localPosition;
			m_urubyGiftStoreListGridHelper.UpdateGridPosition();
		}
	}

	public override void ChangeItemPosition(int nIndex, int nCount)
	{
		m_urubyGiftStoreListGridHelper.ChangePosition(nIndex, nCount);
		// Caching again here stops the jump from counting as a scroll on the next Update.
		m_cacheScrollPanelMinimumPosition = ScrollRangePanel.transform.localPosition;
	}

	public URubyGiftStoreListGridHelper GetGridHelper()
	{
		return m_urubyGiftStoreListGridHelper;
	}
}
