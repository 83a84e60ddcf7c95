/*
 * Draws a horizontally scrolling NGUI list using only the items near the visible clip region, and
 * recycles item objects through a UObjectPool. Init reads the cell width, the number of visible
 * cells and the starting positions. ChangePosition moves the clip region to an index and marks the
 * grid dirty. UpdateGridPosition, called from Update or by the owner, frees items that left the
 * window and allocates or reuses items inside it. For each item it lets the UpdateItemFunc
 * callback fill or reject it. _DrawContainer, which maps each index to its live item, is the state
 * these steps share.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class UStageFriendRankGridHelper
{
    /// <summary>
    /// Fills the given item for a data index. Returning false makes the helper free the item and
    /// drop that index, which is how indices with no data are skipped.
    /// </summary>
    public delegate bool UpdateItemFunc(int idx, GameObject target);

    private GameObject _RangeObject;
    private GameObject _GridObject;
    private GameObject _ListItemObject;

    private UIGrid _Grid;
    private UIPanel _Panel;
    private UpdateItemFunc _FuncUpdateItem;

    private int _ItemCountInScreen;
    private float _CellWidth;
    private Vector3 _InitPosition;
    private Vector2 _ClipOffset;
    private Vector4 _InitFinalClipRegion;

    private bool _IsInitDraw = true;
    private bool _DirtyGridPosition = true;
    private int _LastDrawStartIdx = -1;
    private int _LastDrawEndIdx = -1;

    private UObjectPool _ObjectPool = new UObjectPool();
    private Dictionary<int, GameObject> _DrawContainer = new Dictionary<int, GameObject>();

    public UStageFriendRankGridHelper()
    {
    }

    public void Init(GameObject RangeObject, GameObject GridObject, GameObject ListItemObject, UpdateItemFunc funcUpdateItem)
    {
        _FuncUpdateItem = funcUpdateItem;

        _RangeObject = RangeObject;
        _GridObject = GridObject;
        _ListItemObject = ListItemObject;

        _Grid = _GridObject.GetComponent<UIGrid>();
        _Panel = _RangeObject.GetComponent<UIPanel>();


        _CellWidth = _Grid.cellWidth;
        Vector4 Clip = _Panel.finalClipRegion;
        _InitFinalClipRegion = Clip;
        // Whole cells that fit in the clip width, truncated: a 500 wide clip with 100 wide cells
        // gives 5.
        _ItemCountInScreen = (int)(Clip.z / _CellWidth);
        _InitPosition = _RangeObject.transform.localPosition;

        _ObjectPool.Init(_GridObject, _ListItemObject, 5);
        _ClipOffset = _Panel.clipOffset;
    }

    public void Clear()
    {
        if (_ObjectPool != null)
        {
            _ObjectPool.DeactiveAll();
        }
    }

    public void Update()
    {
        // The flag is set only at construction and by ChangePosition, so this forced redraw runs
        // once after each jump.
        if (_DirtyGridPosition == true)
        {
            UpdateGridPosition();
            _DirtyGridPosition = false;
        }
    }

    public void UpdateGridPosition()
    {
        if (_RangeObject == null)
        {
            return;
        }

        float x = _Panel.finalClipRegion.x;
        // The window reaches two cells past each side of the visible cells and has no upper cap at
        // the data length. With width 100, 5 visible cells and clip x 730, startIdx is 7, min 5
        // and max 14.
        int startIdx = (int)(x / _CellWidth);
        int indexCount = 2;
        int min = startIdx - indexCount;
        int max = startIdx + _ItemCountInScreen + indexCount;
        if (min < 0)
        {
            min = 0;
        }

        List<int> RemoveContainer = new List<int>();
        List<int> DrawContainer = new List<int>();

        // The first draw has no previous window, so nothing is removed. Later draws free indices
        // of the last window that fall outside the new one.
        if (_IsInitDraw == true)
        {
            _IsInitDraw = false;
            for (int i = min; i <= max; i++)
            {
                DrawContainer.Add(i);
            }
        }
        else
        {
            for (int i = min; i <= max; i++)
            {
                DrawContainer.Add(i);
            }

            for (int i = _LastDrawStartIdx; i <= _LastDrawEndIdx; i++)
            {
                if (i < min || i > max)
                {
                    RemoveContainer.Add(i);
                }
            }
        }

        for (int i = 0; i < RemoveContainer.Count; i++)
        {
            int drawIdx = RemoveContainer[i];
            if (_DrawContainer.ContainsKey(drawIdx) == false)
            {
                continue;
            }

            _ObjectPool.FreeItem(_DrawContainer[drawIdx]);
            _DrawContainer.Remove(drawIdx);
        }


        for (int i = 0; i < DrawContainer.Count; i++)
        {
            int drawIdx = DrawContainer[i];

            GameObject ListItem = null;
            // Indices still in the window keep their item, so only newly entered indices take one
            // from the pool.
            if (_DrawContainer.TryGetValue(drawIdx, out ListItem) == false)
            {
                ListItem = _ObjectPool.AllocItem();
            }

            if (ListItem == null)
            {
                continue;
            }

            if (_FuncUpdateItem != null)
            {
                if (_FuncUpdateItem.Invoke(drawIdx, ListItem) == false)
                {
                    _ObjectPool.FreeItem(ListItem);

                    if (_DrawContainer.ContainsKey(drawIdx) == true)
                    {
                        _DrawContainer.Remove(drawIdx);
                    }
                    continue;
                }

                // A kept item can be inactive, for example after Clear deactivated the pool
                // without emptying _DrawContainer, so it goes through ReallocItem.
                if (NGUITools.GetActive(ListItem) == false)
                {
                    _ObjectPool.ReallocItem(ListItem);
                }
            }

            // Index 7 with cell width 100 sits at x 700 inside the grid.
            ListItem.transform.localPosition = new Vector3((_CellWidth * drawIdx), 0, 0);

            if (_DrawContainer.ContainsKey(drawIdx) == false)
            {
                _DrawContainer.Add(drawIdx, ListItem);
            }
        }

        _LastDrawStartIdx = min;
        _LastDrawEndIdx = max;
    }

    public Dictionary<int, GameObject> GetDrawContainer()
    {
        return _DrawContainer;
    }

    public void RefreshAll()
    {
        // Iterates over a copy of the keys, because entries are removed inside the loop. Items are
        // refilled in place and are not moved.
        foreach (int idx in _DrawContainer.Keys.ToList())
        {
            if (_FuncUpdateItem != null)
            {
                if (_FuncUpdateItem.Invoke(idx, _DrawContainer[idx]) == false)
                {
                    _ObjectPool.FreeItem(_DrawContainer[idx]);

                    if (_DrawContainer.ContainsKey(idx) == true)
                    {
                        _DrawContainer.Remove(idx);
                    }
                    continue;
                }
            }
        }
    }

    public void ChangePosition(int index, int maxItemCount)
    {
        if (_Panel == null)
        {
            return;
        }

        int start = index;
        int end = maxItemCount;

        if (start > end)
        {
            end = start;
        }

        int inputIndex = Mathf.Clamp(index, start, end);

        float x = (_CellWidth * inputIndex);

        UIPanel Panel = _Panel;
        Vector4 Clip = Panel.finalClipRegion;
        // Index 3 with cell width 100 gives clip x 300, and the range object then sits at its
        // initial x minus 300.
        Clip.x = x;
        Clip.y = 0;

        Panel.baseClipRegion = Clip;
        Panel.clipOffset = new Vector2(_ClipOffset.x, _ClipOffset.y);

        Vector3 localPos = _RangeObject.transform.localPosition;
        localPos.x = _InitPosition.x - x;
        localPos.y = _InitPosition.y;

        _RangeObject.transform.localPosition = localPos;

        // The redraw happens on the next Update, not here.
        _DirtyGridPosition = true;
    }
}
