/*
 * Wraps a USymbolInvenGridHelper for the inventory list. It passes in the panel, grid and cell
 * prefab, and each frame asks for a rebuild once the scroll panel has moved more than one unit
 * since the last rebuild.
 */
using System;
using UnityEngine;

[Serializable]
public class USymbolInvenListBox : UListBoxInfoBase
{
    public GameObject ListBoxItem;
    public GameObject ScrollRangePanel;
    public GameObject ScrollGrid;

    USymbolInvenGridHelper gridHelper = new USymbolInvenGridHelper();

    private Vector3 w_pos;

    public void Init(USymbolInvenGridHelper.UpdateItemFunc funcUpdateItem)
    {
        gridHelper.Init(ScrollRangePanel, ScrollGrid, ListBoxItem, funcUpdateItem);
        w_pos = ScrollRangePanel.transform.localPosition;
    }

    public override void Update()
    {
        if (ScrollRangePanel == null)
            return;

        gridHelper.Update();

        // This is the squared distance since the last rebuild, so a value above 1 means a move of
        // more than one unit.
        float delay = (ScrollRangePanel.transform.localPosition - w_pos).sqrMagnitude;

        if (delay > 1)
        {
            w_pos = ScrollRangePanel.transform.localPosition;
            gridHelper.UpdateGridPosition();
        }
    }

    public override void ChangeItemPosition(int nIndex, int nCount)
    {
        gridHelper.ChangePosition(nIndex, nCount);
        // The new position becomes the baseline so the jump itself does not trigger a second
        // rebuild here; the helper's delayed flag handles it.
        w_pos = ScrollRangePanel.transform.localPosition;
    }

    public USymbolInvenGridHelper GetGridHelper()
    {
        return gridHelper;
    }
}
