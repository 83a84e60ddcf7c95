/*
 * Binds the friend invite list to a UFriendInviteGridHelper. Init hands the helper the scroll
 * panel, the grid, the item template and a per-item callback. Each Update lets the helper run,
 * then calls UpdateGridPosition once the panel has moved far enough. lastPanelPosition is shared
 * by Update and ChangeItemPosition as the reference point for that distance test.
 */
using System;
using UnityEngine;

[Serializable]
public class UFriendInviteListBox : UListBoxInfoBase
{
	public UnityEngine.GameObject ListBoxItem;

	public UnityEngine.GameObject ScrollRangePanel;

	public UnityEngine.GameObject ScrollGrid;

	private Vector3 lastPanelPosition;

	private UFriendInviteGridHelper gridHelper = new UFriendInviteGridHelper();

	public void SetupGridHelper(UFriendInviteGridHelper.UpdateItemFunc funcUpdateItem)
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
		// A squared distance above 5 means a move of more than about 2.24 units; for example, 3
		// units along x gives 9 and triggers, while 2 units gives 4 and does not.
		if (Vector3.SqrMagnitude(this.ScrollRangePanel.transform.localPosition - this.lastPanelPosition) > (float)5)
		{
			this.lastPanelPosition = this.ScrollRangePanel.transform.localPosition;
			this.gridHelper.UpdateGridPosition();
		}
	}

	public override void ChangeItemPosition(int nIndex, int nCount)
	{
		this.gridHelper.ChangePosition(nIndex, nCount);
		// The reference point is taken after the helper has handled the jump, so the next Update
		// measures scrolling from the new position.
		this.lastPanelPosition = this.ScrollRangePanel.transform.localPosition;
	}

	public UFriendInviteGridHelper FetchGridHelper()
	{
		return this.gridHelper;
	}

	public void Init(UFriendInviteGridHelper.UpdateItemFunc funcUpdateItem)
	{
		this.SetupGridHelper(funcUpdateItem);
	}

	public UFriendInviteGridHelper GetGridHelper()
	{
		return this.FetchGridHelper();
	}
}
