// The weapon inventory's paged list (UWeaponInven.WeaponInvenListBox): drives a UWeaponInvenGridHelper over its scroll view.
using System;
using UnityEngine;

[Serializable]
public class UWeaponInvenListBox
{
	public GameObject ListBoxItem;
	public GameObject ScrollRangePanel;
	public GameObject ScrollGrid;

	UWeaponInvenGridHelper gridHelper = new UWeaponInvenGridHelper();

	private Vector3 w_pos;

	// Sets the callback that fills one page item.
	public void OnUpdate(UWeaponInvenGridHelper.UpdateItemFunc funcUpdateItem)
	{
		gridHelper.Init(ScrollRangePanel, ScrollGrid, ListBoxItem, funcUpdateItem);
		w_pos = ScrollRangePanel.transform.localPosition;
	}

	// Shows page index of count pages.
	public void Init(int index, int count)
	{
		gridHelper.ChangePosition(index, count);
		w_pos = ScrollRangePanel.transform.localPosition;
	}

	// Called every frame: lays the grid out again once the panel has been dragged more than a unit.
	public void UpdateGrid()
	{
		if (ScrollRangePanel == null)
			return;

		gridHelper.Update();

		if ((ScrollRangePanel.transform.localPosition - w_pos).sqrMagnitude > 1)
		{
			w_pos = ScrollRangePanel.transform.localPosition;
			gridHelper.UpdateGridPosition();
		}
	}

	public UWeaponInvenGridHelper GetGridHelper()
	{
		return gridHelper;
	}
}
