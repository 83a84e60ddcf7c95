/*
 * Draws only the cells of a horizontal NGUI list that lie in or next to the panel's clip window,
 * taking cell objects from a UObjectPool and filling them through the caller's UpdateItemFunc.
 * Init caches the cell width, the number of cells across the clip width, and the panel's starting
 * position and clip offset. UpdateGridPosition turns the clip centre into an index range, frees
 * cells that left it, fills the rest, and records drawn cells in m_DrawContainer. ChangePosition
 * jumps the panel to a given index and flags a redraw for the next Update; RefreshAll refills
 * drawn cells in place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class URubyStoreListGridHelper
{
    /// <summary>
    /// Returning false means the index has no content; the helper then frees the object instead of
    /// placing it.
    /// </summary>
    public delegate bool UpdateItemFunc(int _Index, GameObject _ItemObject, bool _bForceUpdate);

    //! 구현부 파라미터
    private URubyStoreListGridHelper.UpdateItemFunc m_FuncUpdateItem;
    private GameObject m_ScrollRangePanel;
    private GameObject m_ScrollGrid;
    private GameObject m_ListBoxItem;
    private UIGrid m_NGUIGrid;
    private UIPanel m_NGUIPanel;
    private int m_nDrawIndexNum;
    private float m_fCellWidth;
    private Vector3 m_vScrollPos;
    private Vector2 m_vClippingOffset;
    private Vector4 m_finalClipRegion;

    private bool m_bFirstDraw = true;

    //! 구현부 변수
    private int m_nLeftIndex = -1;
    /// <summary>
    /// Together with the field above, this is the last drawn range. Both start at -1, and the first
    /// draw skips the removal pass anyway.
    /// </summary>
    private int m_nRightIndex = -1;

    /// <summary>
    /// True at start so the first Update draws; ChangePosition sets it again.
    /// </summary>
    private bool m_bUpdateFlag = true;

    private UObjectPool m_pObjectPool = new UObjectPool();
    private Dictionary<int, GameObject> m_DrawContainer = new Dictionary<int, GameObject>();

    public URubyStoreListGridHelper()
    {
    }

    public void Init(GameObject _ScrollRange, GameObject _ScrollGrid, GameObject _ListBoxItem, UpdateItemFunc _funcUpdateItem)
    {
        m_FuncUpdateItem = _funcUpdateItem;

        m_ScrollRangePanel = _ScrollRange;
        m_ScrollGrid = _ScrollGrid;
        m_ListBoxItem = _ListBoxItem;

        m_NGUIGrid = m_ScrollGrid.GetComponent<UIGrid>();
        m_NGUIPanel = m_ScrollRangePanel.GetComponent<UIPanel>();
        m_fCellWidth = m_NGUIGrid.cellWidth;
        m_finalClipRegion = m_NGUIPanel.finalClipRegion;

        // Whole cells across the clip width: a 400-wide clip with 100-wide cells gives 4.
        m_nDrawIndexNum = (int)(m_finalClipRegion.z / m_fCellWidth);

        m_vScrollPos = m_ScrollRangePanel.transform.localPosition;

        m_pObjectPool.Init(m_ScrollGrid, m_ListBoxItem, 3);

        m_vClippingOffset = m_NGUIPanel.clipOffset;
    }

    public void Clear()
    {
        if (m_pObjectPool != null)
        {
            m_pObjectPool.DeactiveAll();
        }
    }

    public void Update()
    {
        if (m_bUpdateFlag)
        {
            UpdateGridPosition();
            m_bUpdateFlag = false;
        }
    }

    public void UpdateGridPosition()
    {
        if (m_ScrollRangePanel == null)
        {
            return;
        }

        // The clip centre divided by the cell width, truncated toward zero: x=250 with 100-wide
        // cells gives index 2.
        int nBeginIndex = (int)(m_NGUIPanel.finalClipRegion.x / m_fCellWidth);

        int nCheckCount = 1;

        int nBeginDrawIndex = Math.Max(nBeginIndex - nCheckCount, 0);
        // Adds one spare cell on each side, with the low end held at 0, so the example gives 1..7.
        // The high end is not limited to the item count; the callback rejects indices past the
        // data.
        int nEndDrawIndex = nBeginIndex + m_nDrawIndexNum + nCheckCount;

        List<int> vRemoveList = new List<int>();
        List<int> vDrawIndex = new List<int>();

        for (int nIdx = nBeginDrawIndex; nIdx <= nEndDrawIndex; nIdx++)
        {
            vDrawIndex.Add(nIdx);
        }

        if (m_bFirstDraw)
        {
            m_bFirstDraw = false;
        }
        else
        {
            // Frees indices drawn last time that are outside the new range: an old range of 0..6
            // against a new range of 1..7 frees only 0.
            for (int nIdx = m_nLeftIndex; nIdx <= m_nRightIndex; nIdx++)
            {
                if (nIdx < nBeginDrawIndex || nIdx > nEndDrawIndex)
                {
                    vRemoveList.Add(nIdx);
                }
            }
        }

        foreach (int nRemoveIndex in vRemoveList)
        {
            GameObject pRemoveObject;

            if (m_DrawContainer.TryGetValue(nRemoveIndex, out pRemoveObject))
            {
                m_pObjectPool.FreeItem(pRemoveObject);
                m_DrawContainer.Remove(nRemoveIndex);
            }
        }

        foreach (int nDrawIndex in vDrawIndex)
        {
            GameObject pItemObject = null;

            // Indices that are already drawn reuse their object, so only newly exposed indices
            // take one from the pool.
            if (!m_DrawContainer.TryGetValue(nDrawIndex, out pItemObject))
            {
                pItemObject = m_pObjectPool.AllocItem();
            }

            if (pItemObject == null)
            {
                continue;
            }

            if (m_FuncUpdateItem != null)
            {
                // A rejected index gives its object back, whether the object is new or already
                // drawn. Dictionary.Remove simply returns false when the index was not stored.
                if (!m_FuncUpdateItem(nDrawIndex, pItemObject, false))
                {
                    m_pObjectPool.FreeItem(pItemObject);
                    m_DrawContainer.Remove(nDrawIndex);

                    continue;
                }

                if (!NGUITools.GetActive(pItemObject))
                {
                    m_pObjectPool.ReallocItem(pItemObject);
                }
            }

            // Cells line up along x by index: index 3 at 100 per cell sits at x=300.
            pItemObject.transform.localPosition = new Vector3(m_fCellWidth * nDrawIndex, 0, 0);

            if (!m_DrawContainer.ContainsKey(nDrawIndex))
            {
                m_DrawContainer.Add(nDrawIndex, pItemObject);
            }
        }

        m_nLeftIndex = nBeginDrawIndex;
        m_nRightIndex = nEndDrawIndex;
    }

    public Dictionary<int, GameObject> GetDrawContainer()
    {
        return m_DrawContainer;
    }

    public void RefreshAll()
    {
        // The keys are copied with ToList because entries are removed inside the loop. Cells are
        // refilled with _bForceUpdate true and are not moved.
        foreach (int key in m_DrawContainer.Keys.ToList())
        {
            if (m_FuncUpdateItem != null && !m_FuncUpdateItem(key, m_DrawContainer[key], true))
            {
                m_pObjectPool.FreeItem(m_DrawContainer[key]);
                m_DrawContainer.Remove(key);
            }
        }
    }

    public void ChangePosition(int index, int maxItemCount)
    {
        if (!m_NGUIPanel)
        {
            return;
        }

        int nFixedMaxCount = Math.Max(index, maxItemCount);
        // nFixedMaxCount is at least index, so the clamp always yields index itself.
        int nRealIndex = Mathf.Clamp(index, index, nFixedMaxCount);

        float fSelectXPos = m_fCellWidth * nRealIndex;

        Vector4 vClipRegion = m_NGUIPanel.finalClipRegion;
        vClipRegion.x = fSelectXPos;
        vClipRegion.y = 0;

        // NGUI adds clipOffset to baseClipRegion, so the offset is reset to its Init value to put
        // the clip centre exactly on the chosen cell.
        m_NGUIPanel.baseClipRegion = vClipRegion;
        m_NGUIPanel.clipOffset = new Vector2(m_vClippingOffset.x, m_vClippingOffset.y);

        Vector3 vPanelPos = m_ScrollRangePanel.transform.localPosition;
        // Moves the panel left from its Init position by the same distance; index 3 at 100 per
        // cell moves it 300 units.
        vPanelPos.x = m_vScrollPos.x - fSelectXPos;
        vPanelPos.y = m_vScrollPos.y;

        m_ScrollRangePanel.transform.localPosition = vPanelPos;

        // The redraw happens on the next Update, against the new clip centre.
        m_bUpdateFlag = true;
    }
}
