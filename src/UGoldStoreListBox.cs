/*
 * Binds the gold store list to a UGoldStoreListGridHelper. Update runs the helper, then redraws
 * the visible items once the panel drifts past a small threshold. Init must run before the first
 * Update, because the helper's first Update clears its pending-draw flag even when it has nothing
 * to draw yet.
 */
using System;
using UnityEngine;

[Serializable]
public class UGoldStoreListBox : UListBoxInfoBase
{
	public UnityEngine.GameObject ListBoxItem;

	public UnityEngine.GameObject ScrollRangePanel;

	public UnityEngine.GameObject ScrollGrid;

	private Vector3 lastPanelPosition;

	private UGoldStoreListGridHelper gridHelper = new UGoldStoreListGridHelper();

	public void SetupGridHelper(UGoldStoreListGridHelper.UpdateItemFunc funcUpdateItem)
	{
		this.gridHelper.Init(this.ScrollRangePanel, this.ScrollGrid, this.ListBoxItem, funcUpdateItem);
		this.lastPanelPosition = this.ScrollRangePanel.transform.localPosition;
	}

	public override void Update()
	{
		if (this.ScrollRangePanel == null)
		{
			return;
		}
		this.gridHelper.Update();
		// The threshold is a squared distance of 5, roughly 2.24 units of movement.
		if (Vector3.SqrMagnitude(this.ScrollRangePanel.transform.localPosition - this.lastPanelPosition) > (float)5)
		{
			this.lastPanelPosition = this.ScrollRangePanel.transform.localPosition;
			this.gridHelper.RefreshVisibleItems();
		}
	}

	public override void ChangeItemPosition(int nIndex, int nCount)
	{
		this.gridHelper.MoveToIndex(nIndex, nCount);
		// Taken after MoveToIndex shifts the panel, so that jump is not counted as a scroll.
		this.lastPanelPosition = this.ScrollRangePanel.transform.localPosition;
	}

	public UGoldStoreListGridHelper FetchGridHelper()
	{
		return this.gridHelper;
	}

	public void Init(UGoldStoreListGridHelper.UpdateItemFunc funcUpdateItem)
	{
		this.SetupGridHelper(funcUpdateItem);
	}

	public UGoldStoreListGridHelper GetGridHelper()
	{
		return this.FetchGridHelper();
	}
}
