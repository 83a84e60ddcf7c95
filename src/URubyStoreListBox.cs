/*
 * A serializable list box that owns a URubyStoreListGridHelper and wires it to the panel, grid and
 * item objects set in the inspector. Each frame it redraws the grid when the scroll panel has
 * moved.
 */
using UnityEngine;
using System;

#region 루비 상품 리스트 박스 개체

[System.Serializable]
public class URubyStoreListBox : UListBoxInfoBase
{
    public GameObject ListBoxItem;
    public GameObject ScrollRangePanel;
    public GameObject ScrollGrid;

    private URubyStoreListGridHelper m_pGridHelper = new URubyStoreListGridHelper();

    private Vector3 m_vScrollPos;

    //! 구현부 파라미터
    public void Init(URubyStoreListGridHelper.UpdateItemFunc funcUpdateItem)
    {
        m_pGridHelper.Init(ScrollRangePanel, ScrollGrid, ListBoxItem, funcUpdateItem);
        // The recorded position is the baseline that Update compares against to detect scrolling.
        m_vScrollPos = ScrollRangePanel.transform.localPosition;
    }

    public override void Update()
    {
        if (ScrollRangePanel == null)
        {
            return;
        }

        GetGridHelper().Update();

        // A squared distance over 5 is a move of more than about 2.24 units; smaller drift does
        // not trigger a redraw.
        if ((Vector3.SqrMagnitude(ScrollRangePanel.transform.localPosition - m_vScrollPos)) > 5.0f)
        {
            m_vScrollPos = ScrollRangePanel.transform.localPosition;

            GetGridHelper().UpdateGridPosition();
        }
    }

    public override void ChangeItemPosition(int nIndex, int nCount)
    {
        GetGridHelper().ChangePosition(nIndex, nCount);
        // Recording the new position keeps the jump from also counting as a scroll; the helper's
        // own flag redraws on the next Update.
        m_vScrollPos = ScrollRangePanel.transform.localPosition;
    }

    public URubyStoreListGridHelper GetGridHelper()
    {
        return m_pGridHelper;
    }
}
#endregion
