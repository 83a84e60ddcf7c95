/*
 * Connects a UStageFriendRankGridHelper to the inspector's scroll panel, grid and item object. It
 * redraws the helper's window when the panel moves, and Init must run before the helper is used.
 */
using System;
using UnityEngine;

[Serializable]
public class UStageFriendRankListBox : UListBoxInfoBase
{
    public GameObject ListBoxItem;

    public GameObject ScrollRangePanel;
    public GameObject ScrollGrid;

    Vector3 _InitPosition;

    UStageFriendRankGridHelper _GridHelper = new UStageFriendRankGridHelper();
    public void Init(UStageFriendRankGridHelper.UpdateItemFunc funcUpdateItem)
    {
        _GridHelper.Init(ScrollRangePanel, ScrollGrid, ListBoxItem, funcUpdateItem);
        _InitPosition = ScrollRangePanel.transform.localPosition;
    }
    public override void Update()
    {
        if (ScrollRangePanel == null)
        {
            return;
        }

        _GridHelper.Update();

        // Redraws once the panel has moved more than about 2.24 units (the square root of 5) from
        // the last baseline.
        if (Vector3.SqrMagnitude(ScrollRangePanel.transform.localPosition - _InitPosition) > 5)
        {
            _InitPosition = ScrollRangePanel.transform.localPosition;
            _GridHelper.UpdateGridPosition();
        }
    }

    public override void ChangeItemPosition(int nIndex, int nCount)
    {
        _GridHelper.ChangePosition(nIndex, nCount);
        // The position is rebaselined after a jump so the distance check does not redraw a second
        // time, since the dirty flag already does.
        _InitPosition = ScrollRangePanel.transform.localPosition;
    }

    public UStageFriendRankGridHelper GetGridHelper()
    {
        return _GridHelper;
    }
}
