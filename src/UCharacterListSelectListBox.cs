/*
 * Wraps a grid helper for a scrolling list. Init must run first to hand the helper the panel,
 * grid, item template and item-update callback; after that Update ticks the helper and re-lays the
 * grid when the panel moves.
 */
using System;
using UnityEngine;

[Serializable]
public class UCharacterListSelectListBox : UListBoxInfoBase
{
    public GameObject ListBoxItem = null;
    public GameObject ScrollRangePanel = null;
    public GameObject ScrollGrid = null;

    private Vector3 last_pos;
    private UCharacterListSelectGridHelper mGH = new UCharacterListSelectGridHelper();
    
    public void Init(UCharacterListSelectGridHelper.UpdateItemFunc funcUpdateItem)
    {
        mGH.Init(ScrollRangePanel, ScrollGrid, ListBoxItem, funcUpdateItem);
        last_pos = ScrollRangePanel.transform.localPosition;
    }

    public UCharacterListSelectGridHelper GetGridHelper()
    {
        return mGH;
    }

    public override void Update()
    {
        if (null == ScrollRangePanel)
        {
            return;
        }

        mGH.Update();

        // A squared distance over 5 means the panel has moved more than about 2.24 units since the
        // last layout.
        if (Vector3.SqrMagnitude(ScrollRangePanel.transform.localPosition - last_pos) > 5f)
        {
            last_pos = ScrollRangePanel.transform.localPosition;
            mGH.UpdateGridPosition();
        }
    }

    public override void ChangeItemPosition(int nIndex, int nCount)
    {
        mGH.ChangePosition(nIndex, nCount);
        // Resets the reference position so the jump just made is not read as a scroll.
        last_pos = ScrollRangePanel.transform.localPosition;
    }
}
