/*
 * Recycles pooled item objects across a horizontal grid, so only cells near the visible clip
 * region exist. Init reads the cell width and clip region to work out how many cells fit.
 * UpdateGridPosition maps the clip x to a cell index, frees objects that left the window,
 * allocates or reuses objects for the new window and fills them through the UpdateItemFunc
 * callback. ChangePosition jumps the panel to a given index and redraws; Update redraws once on
 * the first frame and again after each jump.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// 무기/펫/캐릭터/유물 선택 화면에사용하는 그리드 컨트롤 클래스
/// </summary>
public class UCharacterListSelectGridHelper
{
    #region define
    //그리드 정보갱신용 델리게이트
    public delegate bool UpdateItemFunc(int index, GameObject itemObject, bool forceUpdate);
    #endregion //define

    #region variable
    /// <summary>
    /// Callback that fills an object for a data index and returns true, or returns false when there
    /// is no data, which frees the object; forceUpdate is true only from RefreshAll.
    /// </summary>
    UCharacterListSelectGridHelper.UpdateItemFunc UpdateItem = null;

    private UObjectPool m_objectPool = new UObjectPool(); //enable 전환방지를 위해 사용하는 게임오브젝트 풀
    /// <summary>
    /// Maps a data index to the object drawing it; it holds only indices inside the last drawn
    /// window.
    /// </summary>
    private Dictionary<int, GameObject> mDrawContainer = new Dictionary<int, GameObject>();
    private GameObject mParent = null;   //그리드 탑 오브젝트
    private GameObject mGrid = null;     //그리드
    private GameObject mItemPrefab = null;   //그리드 아이템
    private UIGrid m_currentGrid = null;
    private UIPanel m_panel = null;

    private bool m_isFirstDraw = true;
    /// <summary>
    /// Window drawn by the previous pass, inclusive; -1 until the first draw.
    /// </summary>
    private int mFirstContainerIndex = -1;
    private int mLastContainerIndex = -1;
    private float mCellWidth = 0.0f;
    /// <summary>
    /// Starts true so the first Update draws the initial window.
    /// </summary>
    private bool mUpdateGridItem = true;
    private Vector3 mOriginPosition = Vector3.zero;
    private Vector2 mOriginClipOffset = Vector2.zero;
    private Vector4 mOriginClipRegion = Vector4.zero;
    private int mDrawItemCount = 0;
    #endregion

    #region public method
    public void Init( /*하위컴포넌트 포함 부모*/GameObject parent,
                                     /*그리드 부모*/  GameObject mGridItem,
                                     /*그리드 아이템*/GameObject gridArray,
                                     /*델리게이트*/ UpdateItemFunc func)
    {
        UpdateItem = func;
        mParent = parent;
        mGrid = mGridItem;
        mItemPrefab = gridArray;

        // The second argument must carry a UIGrid and the first a UIPanel, or these lookups leave
        // null and the next lines fail.
        m_currentGrid = mGrid.GetComponent<UIGrid>();
        m_panel = mParent.GetComponent<UIPanel>();
        mCellWidth = m_currentGrid.cellWidth;
        mOriginClipRegion = m_panel.finalClipRegion;
        // Number of whole cells in the clip width, truncated: a 1000-wide region with 200-wide
        // cells gives 5.
        mDrawItemCount = (int)(mOriginClipRegion.z / mCellWidth);

        // Origin position and clip offset are kept so ChangePosition can place the panel relative
        // to them.
        mOriginPosition = mParent.transform.localPosition;

        m_objectPool.Init(mGrid, mItemPrefab, 3);
        mOriginClipOffset = m_panel.clipOffset;
    }

    public void Clear()
    {
        if (null != m_objectPool)
        {
            m_objectPool.DeactiveAll();
        }
    }

    public void Update()
    {
        if (mUpdateGridItem)
        {
            UpdateGridPosition();
            mUpdateGridItem = false;
        }
    }

    bool isNoDraw()
    {
        // True until Init sets mParent, so drawing before Init does nothing.
        return null == mParent;
    }

    public void UpdateGridPosition()
    {
        if (isNoDraw())
        {
            return;
        }

        float x = m_panel.finalClipRegion.x;
        // Worked example: clip x 450 and cell width 200 give index 2; with 5 visible cells and a
        // buffer of 1, the window is 1 to 8 inclusive, 8 cells.
        int currentIndex = (int)(x / mCellWidth);

        int drawBuffer = 1;

        int firstDrawIndex = currentIndex - drawBuffer;
        int lastDrawIndex = currentIndex + mDrawItemCount + drawBuffer;
        // Only the lower end is clamped; indices past the data end are rejected by the callback
        // returning false.
        if (firstDrawIndex < 0)
        {
            firstDrawIndex = 0;
        }

        List<int> removeItemList = new List<int>();
        List<int> addItemList = new List<int>();

        if (m_isFirstDraw)
        {//UI 진입시 한번만 초기화 수행
            m_isFirstDraw = false;
            for (int index = firstDrawIndex; index <= lastDrawIndex; index++)
            {
                addItemList.Add(index);
            }
        }
        else
        {
            // Every index in the new window is revisited, even ones already drawn, so the callback
            // refreshes their contents.
            for (int index = firstDrawIndex; index <= lastDrawIndex; index++)
            {
                addItemList.Add(index);
            }

            // Indices from the previous window that fall outside the new one are queued for
            // release.
            for (int index = mFirstContainerIndex; index <= mLastContainerIndex; index++)
            {
                if (index < firstDrawIndex || index > lastDrawIndex)
                {
                    removeItemList.Add(index);
                }
            }
        }

        for (int i = 0; i < removeItemList.Count; i++)
        {
            int removeIndex = removeItemList[i];
            if (!mDrawContainer.ContainsKey(removeIndex))
            {
                continue;
            }

            m_objectPool.FreeItem(mDrawContainer[removeIndex]);
            mDrawContainer.Remove(removeIndex);
        }

        for (int j = 0; j < addItemList.Count; j++)
        {
            int addIndex = addItemList[j];
            GameObject drawObject = null;
            // Existing objects are reused; only new indices take an object from the pool, and a
            // null from the pool skips the cell.
            if (!mDrawContainer.TryGetValue(addIndex, out drawObject))
            {
                drawObject = m_objectPool.AllocItem();
            }

            if (null == drawObject)
            {
                continue;
            }

            if (null != UpdateItem)
            {
                // A false result frees the object and drops its index, which is how cells beyond
                // the data end disappear.
                if (false == UpdateItem(addIndex, drawObject, false))
                {
                    m_objectPool.FreeItem(drawObject);
                    if (mDrawContainer.ContainsKey(addIndex))
                    {
                        mDrawContainer.Remove(addIndex);
                    }
                    continue;
                }
                else
                {
                    if (!NGUITools.GetActive(drawObject))
                    {
                        m_objectPool.ReallocItem(drawObject);
                    }
                }
            }

            // Cells are placed by index, e.g. index 3 with width 200 sits at x 600.
            drawObject.transform.localPosition = new Vector3(mCellWidth * addIndex, 0, 0);
            if (!mDrawContainer.ContainsKey(addIndex))
            {
                mDrawContainer.Add(addIndex, drawObject);
            }
        }

        // Records this window so the next pass can find what to release.
        mFirstContainerIndex = firstDrawIndex;
        mLastContainerIndex = lastDrawIndex;
    }

    /// <summary>
    /// 현재 그림이 그려진 목록을 반환합니다.
    /// </summary>
    public Dictionary<int, GameObject> GetDrawContainer()
    {
        return mDrawContainer;
    }

    /// <summary>
    /// 현재 화면 그리드의 전체를 다시 그립니다.
    /// </summary>
    public void RefreshAll()
    {
        // Keys are copied first because removing entries while enumerating the dictionary would
        // throw.
        List<int> keyList = mDrawContainer.Keys.ToList();

        foreach (int key in keyList)
        {
            if (null != UpdateItem)
            {
                if (false == UpdateItem(key, mDrawContainer[key], true))
                {
                    m_objectPool.FreeItem(mDrawContainer[key]);
                    if (mDrawContainer.ContainsKey(key))
                    {
                        mDrawContainer.Remove(key);
                    }
                }
            }
        }
    }

    /// <summary>
    /// 그리드 현재 위치를 index 이동시키는 함수
    /// </summary>
    public void ChangePosition( /*이동시킬위치*/int index, int maxItemCount)
    {
        if (null == m_panel)
        {
            return;
        }

        int minIndex = index;
        int maxIndex = maxItemCount;
        if (minIndex > maxIndex)
        {
            maxIndex = minIndex;
        }

        // minIndex equals index and maxIndex is at least index, so the clamp returns index; e.g.
        // index 3 with maxItemCount 10 gives 3 and clampedX = 3 * cellWidth.
        int clampdIndex = Mathf.Clamp(index, minIndex, maxIndex);
        float clampedX = mCellWidth * clampdIndex;

        Vector4 curRegion = m_panel.finalClipRegion;
        // The clip region moves right by clampedX while the parent moves left by the same amount
        // from its origin, so the cell at index lands in view.
        curRegion.x = clampedX;
        curRegion.y = 0.0f;
        m_panel.baseClipRegion = curRegion;
        m_panel.clipOffset = new Vector2(mOriginClipOffset.x, mOriginClipOffset.y);

        Vector3 newPos = mParent.transform.localPosition;
        newPos.x = mOriginPosition.x - clampedX;
        newPos.y = mOriginPosition.y;
        mParent.transform.localPosition = newPos;

        // Redraws at once for the new window, and the flag asks Update for one more pass on the
        // next frame.
        UpdateGridPosition();

        mUpdateGridItem = true;
    }
    #endregion
}
