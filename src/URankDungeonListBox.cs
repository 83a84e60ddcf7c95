/*
 * Wraps a URankDungeonListGridHelper for the list screen. Init passes it the panel, grid and item
 * prefab, and the other methods forward per-frame updates and scroll jumps to it.
 */
using System;
using UnityEngine;

/// <summary>
///  URankDungeonListBox
/// </summary>
[Serializable]
public class URankDungeonListBox : UListBoxInfoBase
{
    public GameObject ListBoxItem;
    public GameObject ScrollRangePanel;
    public GameObject ScrollGrid;
    private Vector3 vElementStartPos;
    private URankDungeonListGridHelper _helper = new URankDungeonListGridHelper();

    public void Init(URankDungeonListGridHelper.UpdateItemFunc funcUpdateItem)
    {
        _helper.Init(ScrollRangePanel, ScrollGrid, ListBoxItem, funcUpdateItem);
        vElementStartPos = ScrollRangePanel.transform.localPosition; 
    }

    /// <summary>
    /// Runs the helper's pending refresh, then recomputes the row window every frame so that rows
    /// follow manual scrolling.
    /// </summary>
    public override void Update()
    {
        if (ScrollRangePanel == null)
        {
            return;
        }

        _helper.Update();
        vElementStartPos = ScrollRangePanel.transform.localPosition;

        _helper.UpdateGridPosition();
    }

    /// <summary>
    /// Jumps the list so that row nIndex sits at the top of the clip region.
    /// </summary>
    public override void ChangeItemPosition(int nIndex, int nCount)
    {
        _helper.ChangePosition(nIndex, nCount);
        vElementStartPos = ScrollRangePanel.transform.localPosition;
    }

    public URankDungeonListGridHelper GetGridHelper()
    {
        return _helper;
    }
}
