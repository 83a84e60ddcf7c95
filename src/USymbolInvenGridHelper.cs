/*
 * Virtualizes a horizontal scrolling list. Only indices near the visible clip region get a
 * GameObject, taken from a pool, placed at index times cell width and filled through the
 * UpdateItemFunc callback. Init must run first to cache the panel, grid, centering component and
 * cell width. UpdateGridPosition then recomputes the window from the panel's clip x, frees objects
 * leaving it, and allocates or reuses objects entering it, keyed by index in draw_container.
 * ChangePosition jumps the panel to an index and defers the rebuild to the next Update.
 */
using System.Linq;
using UnityEngine;
using System.Collections.Generic;

public class USymbolInvenGridHelper
{
    /// <summary>
    /// Fills itemObject for a data index. forceUpdate asks for a refill even when the data is
    /// unchanged, and false means the index has no data.
    /// </summary>
    public delegate bool UpdateItemFunc(int index, GameObject itemObject, bool forceUpdate);

    UpdateItemFunc m_UpdateInvenItem;

    GameObject item_panel_obj;
    GameObject item_grid_obj;
    GameObject listview_src;
    UIGrid grid;
    UIPanel panel;
    UICenterOnChild center;
    UIScrollView scrollView;
    /// <summary>
    /// isUpdateGird is true only until the first rebuild, which has no previous window to free.
    /// isResetGirdDelay requests a rebuild on the next Update and starts true so that the first
    /// Update builds the grid.
    /// </summary>
    bool isUpdateGird = true;
    bool isResetGirdDelay = true;
    /// <summary>
    /// The inclusive index window from the previous rebuild; both stay -1 until a rebuild has run.
    /// </summary>
    int first = -1;
    int last = -1;
    int viewmax;
    float cell_max_width;
    Vector3 w_pos;
    Vector2 clipOffset;
    Vector4 region;
    UObjectPool pools = new UObjectPool();
    /// <summary>
    /// Maps an index to the object showing it. An index is absent when it has no data or lies
    /// outside the window.
    /// </summary>
    Dictionary<int, GameObject> draw_container = new Dictionary<int, GameObject>();

    public void Init(GameObject objPanel, GameObject objGrid, GameObject objCellPrefab, UpdateItemFunc _UpdateInvenItem)
    {
        m_UpdateInvenItem = _UpdateInvenItem;
        item_panel_obj = objPanel;
        item_grid_obj = objGrid;
        listview_src = objCellPrefab;
        grid = item_grid_obj.GetComponent<UIGrid>();
        panel = item_panel_obj.GetComponent<UIPanel>();
        scrollView = item_panel_obj.GetComponent<UIScrollView>();
        center = item_grid_obj.GetComponent<UICenterOnChild>();
        cell_max_width = grid.cellWidth; // cell item의 실제 width : label의 길이에 따라, 실제 화면에 보여지는 길이가 달라진다.
        region = panel.finalClipRegion;
        // For example, a clip width of 600 with a cell width of 200 gives 3; the integer cast
        // drops a partial cell.
        viewmax = (int)(region.z / cell_max_width); // 한 화면에 모두 보여줄수 있는 cell data 갯수를 구한다.
        w_pos = item_panel_obj.transform.localPosition; // 초기 position 을 얻어온다.

        pools.Init(item_grid_obj, listview_src, 1);

        // Saved so ChangePosition can put back the original clip offset after moving the panel.
        clipOffset = panel.clipOffset;

    }
    public void Clear()
    {
        if (pools != null)
            pools.DeactiveAll();
    }
    public void Update()
    {
        if (isResetGirdDelay == true)
        {
            UpdateGridPosition();
            isResetGirdDelay = false;
        }
    }
    /// <summary>
    /// cur is the cell index at the clip x, and the window runs from cur-1, floored at 0, to
    /// cur+viewmax+1 inclusive. For example, clip x 450, cell width 200 and viewmax 3 give cur 2
    /// and indices 1 to 6.
    /// </summary>
    public void UpdateGridPosition()
    {
        if (item_panel_obj == null)
            return;

        Vector4 clipRegion = panel.finalClipRegion;
        
        float deltax = clipRegion.x;

        int cur = (int)(deltax / cell_max_width);

        int buffer = 1;
        int Num = cur - buffer;
        int readyCnt = cur + viewmax + buffer;

        if (Num < 0)
            Num = 0;

        List<int> disappear = new List<int>();
        List<int> newAppear = new List<int>();

        if (isUpdateGird == true) 
        {
            isUpdateGird = false;

            for (int i = Num; i <= readyCnt; ++i) // f ~ last
            {
                newAppear.Add(i);
            }
        }
        else
        { 
            for (int i = Num; i <= readyCnt; ++i) // f ~ last
            {
                newAppear.Add(i);
            }

            // Old indices outside the new window are freed. Indices in both windows are in
            // newAppear too and are refilled in place.
            for (int j = first; j <= last; j++) // 기존 f ~ last
            {
                if (j < Num || j > readyCnt)
                {
                    disappear.Add(j);
                }
            }
        }

        for (int i = 0; i < disappear.Count; i++)
        {
            int idx = disappear[i];

            if (draw_container.ContainsKey(idx))
            {
                pools.FreeItem(draw_container[idx]); draw_container.Remove(idx);
            }
        }

        for (int i = 0; i < newAppear.Count; i++)
        {
            int new_app_idx = newAppear[i];
            GameObject newItem = null;
            // An index that is already drawn keeps its object; any other index takes one from the
            // pool.
            if (!draw_container.TryGetValue(new_app_idx, out newItem))
                newItem = pools.AllocItem();

            if (newItem == null)
                continue;

            if (m_UpdateInvenItem != null)
            {
                // On a false result the object goes back to the pool and leaves the map, so
                // indices past the end of the data stay empty.
                if (m_UpdateInvenItem(new_app_idx, newItem, false) == false)
                {
                    pools.FreeItem(newItem);
                    if (draw_container.ContainsKey(new_app_idx))
                        draw_container.Remove(new_app_idx);
                    continue;
                }
                else
                {
                    if (!NGUITools.GetActive(newItem))
                        pools.ReallocItem(newItem);
                }
            }

            // Positions are absolute by index; index 4 with a cell width of 200 sits at x 800
            // inside the grid.
            newItem.transform.localPosition = new Vector3(cell_max_width * new_app_idx, 0, 0);

            NGUITools.MarkParentAsChanged(newItem);

            if (!draw_container.ContainsKey(new_app_idx))
                draw_container.Add(new_app_idx, newItem);
        }

        first = Num;
        last = readyCnt;

        // Recentering only when nothing is centered keeps the page the user is already centered
        // on.
        if (center.centeredObject == null)
        {
            center.Recenter();
        }

    }

    public System.Collections.Generic.Dictionary<int, GameObject> GetDrawContainer()
    {
        return draw_container;
    }

    /// <summary>
    /// Iterates over a copy of the keys because failed fills remove entries from draw_container
    /// during the loop. Each drawn index is refilled with forceUpdate set to true.
    /// </summary>
    public void RefreshAll()
    {
        List<int> keys = draw_container.Keys.ToList();
        foreach (int current_index in keys)
        {
            if (m_UpdateInvenItem != null)
            {
                if (m_UpdateInvenItem(current_index, draw_container[current_index], true) == false)
                {
                    pools.FreeItem(draw_container[current_index]);
                    if (draw_container.ContainsKey(current_index))
                        draw_container.Remove(current_index);
                }
            }
        }
    }

    /// <summary>
    /// Moves the clip region to start at index times cell width, and shifts the panel the opposite
    /// way from its starting position, which matches scrolling there. min equals index and max is
    /// raised to index when smaller, so the clamp yields index itself. The visible window is
    /// rebuilt on the next Update.
    /// </summary>
    public void ChangePosition(int index, int maxItemCount)
    {
        if (panel == null)
            return;

        int min = index;
        int max = maxItemCount;

        if (min > max)
            max = min;

        int buffer_cur_start_index = Mathf.Clamp(index, min, max);

        float cur_scroll_pos_x = cell_max_width * buffer_cur_start_index;

        Vector4 clipRegion = panel.finalClipRegion;
        clipRegion.x = cur_scroll_pos_x;
        clipRegion.y = 0;
        panel.baseClipRegion = clipRegion;
        panel.clipOffset = new Vector2(clipOffset.x, clipOffset.y);

        Vector3 position = item_panel_obj.transform.localPosition;
        position.x = w_pos.x - cur_scroll_pos_x;
        position.y = w_pos.y;
        item_panel_obj.transform.localPosition = position;

        center.Recenter();

        isResetGirdDelay = true;
    }

}
