/*
 * Wraps a UPetListSelectGridHelper for a scrolling pet list. Init passes it the panel, grid, item
 * template and per-item update callback. Update ticks it every frame and repositions grid items
 * only after the panel has moved far enough.
 */
using System;
using UnityEngine;

// 리스트 박스 클래스
[Serializable]
public class UPetListSelectListBox : UListBoxInfoBase
{
    public GameObject ListBoxItem;

    public GameObject ScrollRangePanel;
    public GameObject ScrollGrid;

    Vector3 prevPosition;

    UPetListSelectGridHelper gridHelper = new UPetListSelectGridHelper();

    public void Init(UPetListSelectGridHelper.UpdateItemFunc funcUpdateItem)
    {
        this.gridHelper.Init(this.ScrollRangePanel, this.ScrollGrid, this.ListBoxItem, funcUpdateItem);
        this.prevPosition = this.ScrollRangePanel.transform.localPosition;
    }

    public override void Update()
    {
        if (null == this.ScrollRangePanel)
        {
            return;
        }

        this.gridHelper.Update();

        // A squared distance above 5 means the panel moved more than about 2.24 units since the
        // last reposition; smaller drifts are ignored.
        if (Vector3.SqrMagnitude(this.ScrollRangePanel.transform.localPosition - this.prevPosition) > 5)
        {
            this.prevPosition = this.ScrollRangePanel.transform.localPosition;
            this.gridHelper.UpdateGridPosition(); // 숫자가 예민하면 특성상 바운스가 흔들린다.(DoDrag, Panel) 약간 바뀌면 다 갱신되니 괜찮다.
        }
    }

    /// <summary>
    /// Resetting prevPosition after the jump keeps the next Update from treating it as a scroll.
    /// </summary>
    public override void ChangeItemPosition(int nIndex, int nCount)
    {
        this.gridHelper.ChangePosition(nIndex, nCount);
        this.prevPosition = this.ScrollRangePanel.transform.localPosition;
    }

    public UPetListSelectGridHelper GetGridHelper()
    {
        return this.gridHelper;
    }
}
