/*
 * Virtualizes a vertical NGUI list: only rows near the panel's clip region get a pooled
 * GameObject, which the UpdateItemFunc callback fills. Init reads the cell height and clip size to
 * work out how many rows fit. UpdateGridPosition turns the clip region's y into a row window,
 * frees rows that left it and allocates or refreshes rows inside it. ChangePosition moves the clip
 * region and panel to a given row and flags a refresh for the next Update. Before Init, the
 * position methods return without doing anything.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
///  URankDungeonListGridHelper
///  리스트 갱신용 그리드 헬퍼
/// </summary>
public class URankDungeonListGridHelper
{
    /// <summary>
    /// A false return tells the helper that the index has no data, and the object then goes back to
    /// the pool.
    /// </summary>
    public delegate bool UpdateItemFunc(int index, GameObject itemObject, bool forceUpdate);
    private UpdateItemFunc _funcUpdateItem;

    private GameObject _kScrollRangePanelObj;                       // 적용될 렌더 판넬
    private GameObject _kScrollGridObj;                             // 적용될 그리드
    private GameObject _kListBoxItemObj;                            // 프리팹

    private UIGrid _kUIGrid;
    private UIPanel _kUIPanel;

    private int _visibleItemCount;

    private float _cellHeight;                                      // 셀 높이
    private Vector3 _vElementStartPos;
    private Vector2 _vClipRegionOffset;
    private Vector4 _vClipRegion;

    /// <summary>
    /// The first window has no previous range to compare against, so nothing is freed on that pass.
    /// </summary>
    private bool _bFirstUpdate = true;

    /// <summary>
    /// Row window drawn last time, inclusive at both ends; it stays -1 until the first update.
    /// </summary>
    private int _nBeginIndex = -1;
    private int _nEndIndex = -1;

    private bool _bNeedUpdateScroll = true;

    private UObjectPool _kGameObjectPool = new UObjectPool();
    /// <summary>
    /// Maps each row index to the pooled object currently drawn for it.
    /// </summary>
    private Dictionary<int, GameObject> _kDrawElementItems = new Dictionary<int, GameObject>();

    public void Init(GameObject _kScrollRangePanel, GameObject _kScrollGrid, GameObject _kListBoxItem, UpdateItemFunc funcUpdateItem)
    {
        _funcUpdateItem = funcUpdateItem;

        _kScrollRangePanelObj = _kScrollRangePanel;
        _kScrollGridObj = _kScrollGrid;
        _kListBoxItemObj = _kListBoxItem;

        _kUIGrid = _kScrollGridObj.GetComponent<UIGrid>();
        _kUIPanel = _kScrollRangePanelObj.GetComponent<UIPanel>();

        _cellHeight = _kUIGrid.cellHeight;

        _vClipRegion = _kUIPanel.finalClipRegion;
        // Number of rows that fit the clip height, truncated: a height of 450 with cells of 100
        // gives 4.
        _visibleItemCount = (int)(_vClipRegion.w / _cellHeight);

        _vElementStartPos = _kScrollRangePanelObj.transform.localPosition;

        _kGameObjectPool.Init(_kScrollGridObj, _kListBoxItemObj, 4);
        _vClipRegionOffset = _kUIPanel.clipOffset;
    }

    public void Clear()
    {
        if (_kGameObjectPool != null)
        {
            _kGameObjectPool.DeactiveAll();
        }
    }

    public void Update()
    {
        if (_bNeedUpdateScroll == true)
        {
            UpdateGridPosition();
            _bNeedUpdateScroll = false;
        }
    }

    public void UpdateGridPosition()
    {
        if (_kScrollRangePanelObj == null)
            return;

        float clipRegionY = _kUIPanel.finalClipRegion.y;
        // First visible row, taken from the clip region's y. A y of -350 with cells of 100 gives
        // row 3; with three extra rows kept on each side and 4 visible, the window runs from 0 to
        // 10.
        int startIndex = (int)(-clipRegionY / _cellHeight);
        const int extraItemCount = 3;
        int beginIndex = startIndex - extraItemCount;
        // endIndex is not capped by the item count; rows past the data are rejected when the
        // callback returns false.
        int endIndex = startIndex + _visibleItemCount + extraItemCount;
        if (beginIndex < 0)
        {
            beginIndex = 0;
        }

        var deletedIndices = new List<int>();
        var newIndices = new List<int>();
        if (_bFirstUpdate == true)
        {
            _bFirstUpdate = false;

            for (int i = beginIndex; i <= endIndex; ++i)
            {
                newIndices.Add(i);
            }
        }
        else
        {
            for (int i = beginIndex; i <= endIndex; ++i)
            {
                newIndices.Add(i);
            }

            // Rows in the previous window but outside the new one are released; rows in both
            // windows keep their objects.
            for (int i = _nBeginIndex; i <= _nEndIndex; ++i)
            {
                if (i < beginIndex || i > endIndex)
                {
                    deletedIndices.Add(i);
                }
            }
        }

        for (int i = 0; i < deletedIndices.Count; i++)
        {
            var deletedIndex = deletedIndices[i];
            if (!_kDrawElementItems.ContainsKey(deletedIndex))
            {
                continue;
            }

            _kGameObjectPool.FreeItem(_kDrawElementItems[deletedIndex]);
            _kDrawElementItems.Remove(deletedIndex);
        }

        for (int i = 0; i < newIndices.Count; i++)
        {
            var newIndex = newIndices[i];
            GameObject itemObject = null;
            // Rows already drawn reuse their object, so they are refilled in place rather than
            // reallocated.
            if (!_kDrawElementItems.TryGetValue(newIndex, out itemObject))
            {
                itemObject = _kGameObjectPool.AllocItem();
            }

            if (itemObject == null)
            {
                continue;
            }

            if (_funcUpdateItem != null)
            {
                if (!_funcUpdateItem(newIndex, itemObject, false))
                {
                    _kGameObjectPool.FreeItem(itemObject);

                    if (_kDrawElementItems.ContainsKey(newIndex))
                    {
                        _kDrawElementItems.Remove(newIndex);
                    }

                    continue;
                }

                // An object the callback accepted but that is inactive is reactivated through the
                // pool.
                if (!NGUITools.GetActive(itemObject))
                {
                    _kGameObjectPool.ReallocItem(itemObject);
                }
            }

            // Rows stack downward by one cell per index, so row 3 sits at y = -300 with cells of
            // 100.
            itemObject.transform.localPosition = new Vector3(0f, -_cellHeight * newIndex, 0f);

            if (!_kDrawElementItems.ContainsKey(newIndex))
            {
                _kDrawElementItems.Add(newIndex, itemObject);
            }
        }

        _nBeginIndex = beginIndex;
        _nEndIndex = endIndex;
    }

    public Dictionary<int, GameObject> GetDrawContainer()
    {
        return _kDrawElementItems;
    }

    /// <summary>
    /// Refills every drawn row with forceUpdate true and releases rows whose data is gone; the
    /// window and positions are left unchanged.
    /// </summary>
    public void RefreshAll()
    {
        // The keys are copied first because rows may be removed from the dictionary inside the
        // loop.
        foreach (var key in _kDrawElementItems.Keys.ToList())
        {
            if (_funcUpdateItem != null)
            {
                if (!_funcUpdateItem(key, _kDrawElementItems[key], true))
                {
                    _kGameObjectPool.FreeItem(_kDrawElementItems[key]);

                    if (_kDrawElementItems.ContainsKey(key))
                    {
                        _kDrawElementItems.Remove(key);
                    }

                    continue;
                }
            }
        }
    }

    /// <summary>
    /// Scrolls so that row index is at the top. The clip region's y becomes minus index times the
    /// cell height, and the panel moves up by the same amount from its start position. Index 8 with
    /// cells of 100 gives a clip y of -800 and a panel 800 higher. The rows are redrawn on the next
    /// Update.
    /// </summary>
    public void ChangePosition(int index, int maxItemCount)
    {
        if (_kUIPanel == null)
            return;

        int minIndex = index;
        int new_range_max = maxItemCount;
        if (minIndex > new_range_max)
            new_range_max = minIndex;

        int ri = Mathf.Clamp(index, minIndex, new_range_max);
        float newOffsetY = _cellHeight * ri;

        Vector4 vNewRegin = _kUIPanel.finalClipRegion;
        vNewRegin.x = 0.0f;
        vNewRegin.y = -newOffsetY;
        _kUIPanel.baseClipRegion = vNewRegin;
        // Resets the clip offset to the value captured in Init, so the new base region is not
        // shifted by earlier scrolling.
        _kUIPanel.clipOffset = new Vector2(_vClipRegionOffset.x, _vClipRegionOffset.y);

        Vector3 vNewStartItemPos = _kScrollRangePanelObj.transform.localPosition;
        vNewStartItemPos.x = _vElementStartPos.x;
        vNewStartItemPos.y = _vElementStartPos.y + newOffsetY;
        _kScrollRangePanelObj.transform.localPosition = vNewStartItemPos;

        _bNeedUpdateScroll = true;
    }
}
