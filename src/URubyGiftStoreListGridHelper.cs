/*
 * Keeps a horizontally scrolling NGUI list cheap by laying out only the cells near the panel's
 * clip window and reusing GameObjects from a UObjectPool. Init reads the cell width and clip width
 * once. UpdateGridPosition turns the clip centre into a range of indices, frees the cells that
 * fell out of that range, and asks the caller's UpdateItemFunc to fill each cell inside it.
 * ChangePosition jumps the panel to an index and sets a flag that makes the next Update redraw.
 * m_DrawContainer maps each drawn index to its object and is shared by all these methods.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class URubyGiftStoreListGridHelper
{
    /// <summary>
    /// Fills the object for index _Index; returning false means there is nothing to show there, and
    /// the helper then frees the object instead of placing it.
    /// </summary>
    public delegate bool UpdateItemFunc(int _Index, GameObject _ItemObject, bool _bForceUpdate);

    //! 구현부 파라미터
    private URubyGiftStoreListGridHelper.UpdateItemFunc m_FuncUpdateItem;
    private GameObject m_ScrollRangePanel;
    private GameObject m_ScrollGrid;
    private GameObject m_ListBoxItem;
    private UIGrid m_NGUIGrid;
    private UIPanel m_NGUIPanel;
    /// <summary>
    /// Number of whole cells that fit across the clip width, computed once in Init.
    /// </summary>
    private int m_nDrawIndexNum;
    private float m_fCellWidth;
    /// <summary>
    /// Panel position and the clip offset below are captured in Init; ChangePosition measures every
    /// jump from these, not from the current scroll.
    /// </summary>
    private Vector3 m_vScrollPos;
    private Vector2 m_vClippingOffset;
    private Vector4 m_finalClipRegion;

    private bool m_bFirstDraw = true;

    //! 구현부 변수
    private int m_nLeftIndex = -1;
    /// <summary>
    /// Together with the field above, this is the index range drawn by the last UpdateGridPosition.
    /// It starts at -1, so nothing is freed before the first draw.
    /// </summary>
    private int m_nRightIndex = -1;

    /// <summary>
    /// Starts true so the first Update lays out the list; ChangePosition sets it again.
    /// </summary>
    private bool m_bUpdateFlag = true;

	private UObjectPool m_pObjectPool = new UObjectPool();
    /// <summary>
    /// Maps each drawn index to its cell object. An index is present only while its object is
    /// placed and filled.
    /// </summary>
    private Dictionary<int, GameObject> m_DrawContainer = new Dictionary<int, GameObject>();

    public URubyGiftStoreListGridHelper()
    {
    }

    public void Init(GameObject _ScrollRange, GameObject _ScrollGrid, GameObject _ListBoxItem, UpdateItemFunc _funcUpdateItem)
    {
        m_FuncUpdateItem = _funcUpdateItem;

        m_ScrollRangePanel = _ScrollRange;
        m_ScrollGrid = _ScrollGrid;
        m_ListBoxItem = _ListBoxItem;

        //! 코드 기반 수정
        m_NGUIGrid = m_ScrollGrid.GetComponent<UIGrid>();
        m_NGUIPanel = m_ScrollRangePanel.GetComponent<UIPanel>();
        m_fCellWidth = m_NGUIGrid.cellWidth;
        m_finalClipRegion = m_NGUIPanel.finalClipRegion;


        // Example: a 400-wide clip and 100-wide cells give 4; the int cast drops any partial cell.
        m_nDrawIndexNum = (int)(m_finalClipRegion.z / m_fCellWidth);

        m_vScrollPos = m_ScrollRangePanel.transform.localPosition;
        //! 코드 기반 수정 끝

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

        float fPanelPos = m_NGUIPanel.finalClipRegion.x;

        // finalClipRegion.x is the clip centre. The int cast truncates toward zero, so x=250 with
        // 100-wide cells gives 2, and a small negative x gives 0.
        int nBeginIndex = (int)(fPanelPos / m_fCellWidth);

        int nCheckCount = 1;

        int nBeginDrawIndex = nBeginIndex - nCheckCount;
        // Adds one spare cell on each side. Continuing the example, a begin index of 2 and 4
        // visible cells give the range 1..7. The end is not limited to the item count, so the
        // callback rejects indices past the data.
        int nEndDrawIndex = nBeginIndex + m_nDrawIndexNum + nCheckCount;

        if (nBeginDrawIndex < 0)
        {
            nBeginDrawIndex = 0;
        }

        List<int> vRemoveList = new List<int>();
        List<int> vDrawIndex = new List<int>();

        if (m_bFirstDraw)
        {
            m_bFirstDraw = false;

            for (int i = nBeginDrawIndex; i <= nEndDrawIndex; i++)
            {
                vDrawIndex.Add(i);
            }
        }
        else
        {
            for (int i = nBeginDrawIndex; i <= nEndDrawIndex; i++)
            {
                vDrawIndex.Add(i);
            }

            // Collects indices from the last draw that fall outside the new range. If the last
            // range was 0..6 and the new one is 1..7, only 0 is freed.
            for (int i = m_nLeftIndex; i <= m_nRightIndex; i++)
            {
                if (i < nBeginDrawIndex || i > nEndDrawIndex)
                {
                    vRemoveList.Add(i);
                }
            }
        }

        for (int i = 0; i < vRemoveList.Count; i++)
        {
            int nIndex = vRemoveList[i];

            if (!m_DrawContainer.ContainsKey(nIndex))
            {
                continue;
            }

            m_pObjectPool.FreeItem(m_DrawContainer[nIndex]);

            m_DrawContainer.Remove(nIndex);
        }

        for (int i = 0; i < vDrawIndex.Count; ++i)
        {
            int nIndex = vDrawIndex[i];

            GameObject pItemObject = null;

            // Cells that are already drawn keep their object, so a scroll only allocates objects
            // for newly exposed indices.
            if (!m_DrawContainer.TryGetValue(nIndex, out pItemObject))
            {
                pItemObject = m_pObjectPool.AllocItem();
            }

            if (pItemObject == null)
            {
                continue;
            }

            if (m_FuncUpdateItem != null)
            {
                // A rejected index releases its object, whether that object came new from the pool
                // or was already drawn.
                if (!m_FuncUpdateItem(nIndex, pItemObject, false))
                {
                    m_pObjectPool.FreeItem(pItemObject);

                    if (m_DrawContainer.ContainsKey(nIndex))
                    {
                        m_DrawContainer.Remove(nIndex);
                    }

                    continue;
                }

                if (!NGUITools.GetActive(pItemObject))
                {
                    m_pObjectPool.ReallocItem(pItemObject);
                }
            }

            // Cells sit side by side along x: index 3 with 100-wide cells goes to x=300.
            pItemObject.transform.localPosition = new Vector3(m_fCellWidth * nIndex, 0, 0);

            if (!m_DrawContainer.ContainsKey(nIndex))
            {
                m_DrawContainer.Add(nIndex, pItemObject);
            }
        }

        // Saved so the next call knows which indices to free.
        m_nLeftIndex = nBeginDrawIndex;
        m_nRightIndex = nEndDrawIndex;
    }

    public Dictionary<int, GameObject> GetDrawContainer()
    {
        return m_DrawContainer;
    }

    public void RefreshAll()
    {
        List<int> vDrawKeys = m_DrawContainer.Keys.ToList();

        foreach (int key in vDrawKeys)
        {
            // Refills every drawn cell with _bForceUpdate true without moving any. The keys were
            // copied first because rejected entries are removed inside the loop.
            if (m_FuncUpdateItem != null && !m_FuncUpdateItem(key, m_DrawContainer[key], true))
            {
                m_pObjectPool.FreeItem(m_DrawContainer[key]);

                if (m_DrawContainer.ContainsKey(key))
                {
                    m_DrawContainer.Remove(key);
                }

                continue;
            }
        }
    }

    //! 구현부 파라미터
    //  클래스 분리된 부분

    public void ChangePosition(int index, int maxItemCount)
    {
        if (!m_NGUIPanel)
        {
            return;
        }

        int nFixedIndex = index;
        int nFixedMaxCount = maxItemCount;
        if (nFixedIndex > nFixedMaxCount)
        {
            nFixedMaxCount = nFixedIndex;
        }

        // The maximum was raised to at least index, so the clamp returns index itself.
        int nRealIndex = Mathf.Clamp(index, nFixedIndex, nFixedMaxCount);

        // Example: index 3 with 100-wide cells gives 300.
        float fnSelectXPos = m_fCellWidth * nRealIndex;

        Vector4 vFinalClipRegion = m_NGUIPanel.finalClipRegion;

        vFinalClipRegion.x = fnSelectXPos;
        vFinalClipRegion.y = 0;

        // The clip centre moves to the selected cell. The clip offset goes back to its Init value
        // because NGUI adds the offset to the base region.
        m_NGUIPanel.baseClipRegion = vFinalClipRegion;
        m_NGUIPanel.clipOffset = new Vector2(m_vClippingOffset.x, m_vClippingOffset.y);

        Vector3 vScrollGridPos = m_ScrollRangePanel.transform.localPosition;

        // The panel shifts left from its Init position by the same distance; a value of 300 moves
        // it 300 units left.
        vScrollGridPos.x = m_vScrollPos.x - fnSelectXPos;
        vScrollGridPos.y = m_vScrollPos.y;

        m_ScrollRangePanel.transform.localPosition = vScrollGridPos;

        // The next Update redraws the cells for the new clip position.
        m_bUpdateFlag = true;
    }
}
