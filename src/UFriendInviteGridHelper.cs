/*
 * Virtualizes a horizontal NGUI grid: only the cells near the panel's clip region get GameObjects,
 * taken from and returned to a UObjectPool, and a caller-supplied UpdateItemFunc fills each one by
 * index. Init reads cell width and clip size once. UpdateGridPosition works out the index range
 * from the clip region, frees cells that left it, fills cells that entered it and keeps
 * IndexToObjectMap as the record of drawn cells. ChangePosition jumps the view to an index and
 * flags a redraw that the next Update performs, while RefreshAll re-fills every drawn cell with
 * forceUpdate set.
 */
using UnityEngine;
using System.Collections.Generic;

public class UFriendInviteGridHelper
{
    /// <summary>
    /// Fills aItemObject for aItemIndex; returning false means the index has no data, and the
    /// helper frees the object and drops the index.
    /// </summary>
    public delegate bool UpdateItemFunc(int aItemIndex, GameObject aItemObject, bool aForceUpdate);

    GameObject mPanelObject = null;

    GameObject mGrid = null;
    GameObject mItemTemplate = null;
    UIGrid mUIGrid = null;
    UIPanel mPanel = null;
    UICenterOnChild mUICenterOnChild = null;

    int mDisplayedMaxItemCount = 0;
    float mItemWidth = 0.0f; 
    Vector3 mOriginalPosition;
    Vector2 mOriginalClipOffset;
    bool mIsfirstUpdate = true;
    Vector4 mOriginalClipRegion = new Vector4();


    /// <summary>
    /// Inclusive index range drawn by the last UpdateGridPosition; both stay -1 until the first
    /// pass, which skips the release step.
    /// </summary>
    int mMinIndex = -1;
    int mMaxIndex = -1;

    UObjectPool mObjectPool = new UObjectPool();

    Dictionary<int, GameObject> IndexToObjectMap = new Dictionary<int, GameObject>();

    UpdateItemFunc UpdateItemHandler = null;

    /// <summary>
    /// Starts true so the first Update draws; ChangePosition sets it again to request one more
    /// redraw.
    /// </summary>
    bool mInit = true;

    public void Init(GameObject panelObject, GameObject grid, GameObject itemTemplate, UpdateItemFunc updateItemHandler)
    {
        UpdateItemHandler = updateItemHandler;
        
        mPanelObject = panelObject;

        mGrid = grid;
        mItemTemplate = itemTemplate;

        mUIGrid = mGrid.GetComponent<UIGrid>();
        mPanel = mPanelObject.GetComponent<UIPanel>();
        mUICenterOnChild = mGrid.GetComponent<UICenterOnChild>();

        mItemWidth = mUIGrid.cellWidth;
        mOriginalClipRegion = mPanel.finalClipRegion;
        // Whole cells that fit the clip width, with fractions truncated: a 600-wide clip with
        // 200-wide cells gives 3.
        mDisplayedMaxItemCount = (int)(mOriginalClipRegion.z / mItemWidth);
        mOriginalPosition = mPanelObject.transform.localPosition;

        mObjectPool.Init(mGrid, mItemTemplate, 3);

        // Kept so ChangePosition can restore the clip offset when it moves the view.
        mOriginalClipOffset = mPanel.clipOffset;
    }

    public void Clear()
    {
        if (mObjectPool != null)
        {
            mObjectPool.DeactiveAll();
        }
    }

    public void Update()
    {
        // Update redraws only when flagged, so a change to the drawn cells needs this flag or an
        // explicit UpdateGridPosition call.
        if (mInit)
        {
            UpdateGridPosition();
            mInit = false;
        }
        
    }

    public void UpdateGridPosition()
    {
        if (mPanelObject == null) return;

        float viewMinX = mPanel.finalClipRegion.x;
        // The cast truncates toward zero. Clip x 450 with cell width 200 and 3 visible cells gives
        // start 2; with one spare cell each side the range is 1 to 6 inclusive.
        int drawStartIndex = (int)(viewMinX / mItemWidth);


        int cacheCount = 1;

        int tmpMinIndex = drawStartIndex - cacheCount;
        int tmpMaxIndex = drawStartIndex + mDisplayedMaxItemCount + cacheCount;

        // Only the lower end is clamped; indexes past the last data item are rejected by
        // UpdateItemHandler returning false.
        if (tmpMinIndex < 0)
        {
            tmpMinIndex = 0;
        }

        List<int> ReleaseItemIndex = new List<int>();
        List<int> DrawItemIndex = new List<int>();

        if (mIsfirstUpdate == true)
        {
            mIsfirstUpdate = false;

            for (int i = tmpMinIndex; i <= tmpMaxIndex; ++i)
            {
                DrawItemIndex.Add(i);
            }
        }
        else
        {
            for (int i = tmpMinIndex; i <= tmpMaxIndex; ++i)
            {
                DrawItemIndex.Add(i);
            }

            // Cells from the previous range that fall outside the new one go back to the pool.
            for (int i = mMinIndex; i <= mMaxIndex; ++i)
            {
                if (i < tmpMinIndex || i > tmpMaxIndex)
                {
                    ReleaseItemIndex.Add(i);
                }
            }
        }

        for (int i = 0; i < ReleaseItemIndex.Count; ++i)
        {
            int itemIndex = ReleaseItemIndex[i];
            if (IndexToObjectMap.ContainsKey(itemIndex) == false)
            {
                continue;
            }

            mObjectPool.FreeItem(IndexToObjectMap[itemIndex]);
            IndexToObjectMap.Remove(itemIndex);

        }


        for (int i = 0; i < DrawItemIndex.Count; ++i)
        {
            int itemIndex = DrawItemIndex[i];
            GameObject itemObject = null;

            // Cells already drawn are reused and filled again; new indexes take a pooled object.
            if (IndexToObjectMap.TryGetValue(itemIndex, out itemObject) == false)
            {
                itemObject = mObjectPool.AllocItem();
            }


            if (itemObject == null)
            {
                continue;
            }

            if (UpdateItemHandler != null)
            {
                if (UpdateItemHandler(itemIndex, itemObject, false) == false)
                {
                    
                    mObjectPool.FreeItem(itemObject);

                    if (IndexToObjectMap.ContainsKey(itemIndex) == true)
                    {
                        IndexToObjectMap.Remove(itemIndex);
                    }

                    continue;
                }
                else
                {
                    // An object that is still inactive after filling is handed to the pool's
                    // ReallocItem.
                    if (NGUITools.GetActive(itemObject) == false)
                    {
                        mObjectPool.ReallocItem(itemObject);
                    }                    
                }

            }

            // Cells sit at cellWidth * index along x; for example, index 3 with width 200 is
            // placed at x 600.
            itemObject.transform.localPosition = new Vector3(mItemWidth * itemIndex, 0.0f, 0.0f);

            if (IndexToObjectMap.ContainsKey(itemIndex) == false)
            {
                IndexToObjectMap.Add(itemIndex, itemObject);
            }
        }

        mMinIndex = tmpMinIndex;
        mMaxIndex = tmpMaxIndex;

        // Recenters only when nothing is centered, so an existing centering is not overridden on
        // each redraw.
        if (mUICenterOnChild.centeredObject == null)
        {
            mUICenterOnChild.Recenter();
        }
    }

    //===========================================================================
    #region New Function =========================================================
    

    public Dictionary<int, GameObject> GetDrawContainer()
    {
        // Returns the live map, not a copy; changing it changes which cells the helper treats as
        // drawn.
        return IndexToObjectMap;
    }

    //강제로 전부를 새로고침한다.
    public void RefreshAll()
    {
        // Keys are copied first because failing items are removed from the map inside the loop.
        List<int> DrawItemIndex = new List<int>(IndexToObjectMap.Keys);
        
        for (int i = 0; i < DrawItemIndex.Count; ++i)
        {
            int itemIndex = DrawItemIndex[i];
            if (UpdateItemHandler != null)
            {
                if (UpdateItemHandler(itemIndex, IndexToObjectMap[itemIndex], true) == false)
                {
                    mObjectPool.FreeItem(IndexToObjectMap[itemIndex]);

                    if (IndexToObjectMap.ContainsKey(itemIndex) == true)
                    {
                        IndexToObjectMap.Remove(itemIndex);
                    }
                }
            }
        }
    }

    public void ChangePosition(int index, int maxItemCount)
    {
        if (mPanel == null)
            return;

        int minIndex = index;
        int maxIndex = maxItemCount;
        if (minIndex > maxIndex) maxIndex = minIndex;
        index = Mathf.Clamp(index, minIndex, maxIndex);

        //해당 index위치가 보여지는 영역의 시작점은
        float panelMoveX = mItemWidth * index;

        //마지막에 보여지는 영역에서 시작점을 index위치로 맞춰준다.
        Vector4 viewRegion = mPanel.finalClipRegion;
        // Example: index 2 with cell width 200 gives 400, so the clip region's x becomes 400 and
        // the panel object below moves 400 left of its original position.
        viewRegion.x = panelMoveX;
        viewRegion.y = 0.0f;

        mPanel.baseClipRegion = viewRegion;
        mPanel.clipOffset = new Vector2(mOriginalClipOffset.x, mOriginalClipOffset.y);

        //관리하는 grid의 초기 원점에서 index 위치만큼 이동시킨다.
        Vector3 gridPos = mPanelObject.transform.localPosition;
        gridPos.x = mOriginalPosition.x  - panelMoveX;
        gridPos.y = mOriginalPosition.y;
        mPanelObject.transform.localPosition = gridPos;

        
        // No cells are redrawn here; the next Update sees mInit and runs UpdateGridPosition.
        mInit = true;
    }


   

    #endregion //New Function
    //===========================================================================
}
