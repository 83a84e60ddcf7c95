/*
 * Recycles pooled item objects across a horizontally scrolled, clipped panel, so only cells near
 * the visible window exist. Init caches the panel, grid and centering component and works out the
 * cell width and the visible column count. ChangePosition moves the clip region and the panel to a
 * start index and marks the helper dirty, and the next Update then runs UpdateGridPosition. That
 * method frees cells that left the window, fills the rest through the callback and places each one
 * at index × cell width. m_dicPreDrawContainer maps each drawn index to its object and is shared
 * by UpdateGridPosition, RefreshAll and GetDrawContainer.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class UHelpFriendGridHelper
{
    // 마스킹 영역
    private GameObject					m_goScrollRange;
    // 스크롤 용 그리드
    private GameObject					m_goScrollGrid;
    // 아이템 프리팹
    private GameObject					m_goItemPrefab;
    
    // 스크롤 용 그리드의 000값 위치
    private Vector3						m_vInitGridPos;
    
    // 스크롤 용 그리드의 UIGrid 컴포넌트
    private UIGrid						m_UIGrid;
    // 마스킹 영역의 UIPanel 컴포넌트
    private UIPanel						m_UIPanel;

    /// <summary>
    /// 가운데 정렬에 사용
    /// </summary>
    private UICenterOnChild				m_UICenterOnChild;

    // 그려진 아이템들
    private Dictionary<int, GameObject> m_dicPreDrawContainer = new Dictionary<int, GameObject>();

    // 리스트 아이템 풀
    private UObjectPool					m_PoolItemObj = new UObjectPool();

    // 하나의 ItemObject 크기 (ItemObject 에 UIWidget 컴포넌트가 없으므로 스크롤 용 그리드의 UIGrid 컴포넌트에서 참조 )
    private float						m_fItemObjectSize;

    /// <summary>
    /// The callback fills the object for nIndex. Returning false makes the helper free the object
    /// to the pool and drop that index. bIsForceUpdate is false for scroll redraws and true from
    /// RefreshAll.
    /// </summary>
    public delegate bool UpdateItemFunc(int nIndex, GameObject itemObject, bool bIsForceUpdate);
    private UpdateItemFunc				m_UpdateItem;
    
    /// <summary>
    /// Whole cells that fit the clip width, truncated: a width of 500 with 200-wide cells gives 2.
    /// </summary>
    private int							m_Column;

    /// <summary>
    /// Index range drawn last time, used to find cells that have left the window. It stays −1/−1
    /// until the first draw.
    /// </summary>
    private int							m_nPre_Start_Index = -1;
    private int							m_nPre_End_Index = -1;
    private bool						m_isFirstUpdate = true;

    // 강제 갱신 플래그
    private bool						m_bUpdateDirty = true;

    // UIPanel의 리전과 클립 오프셋을 위한 변수
    private Vector4						m_vPanelRegion;
    // UIPance 클립 오프셋
    private Vector2						m_vPanelclipOffset;

    public void Init(GameObject goScrollRange, GameObject goScrollGrid, GameObject goItemPrefab, UpdateItemFunc UpdateItem)
    {
        m_UpdateItem = UpdateItem;
        m_goScrollRange = goScrollRange;
        m_goScrollGrid = goScrollGrid;
        m_goItemPrefab = goItemPrefab;

        // The grid object must carry UIGrid and the range object UIPanel, or the lines below
        // throw.
        m_UIGrid = m_goScrollGrid.GetComponent<UIGrid>();
        m_UIPanel = m_goScrollRange.GetComponent<UIPanel>();
        m_UICenterOnChild = m_goScrollGrid.GetComponent<UICenterOnChild>();

        m_fItemObjectSize = m_UIGrid.cellWidth;
        
        m_vPanelRegion = m_UIPanel.finalClipRegion;

        m_Column = (int)(m_vPanelRegion.z / m_fItemObjectSize);
        // Records the panel object's starting position and clip offset; ChangePosition offsets
        // from these rather than from current values.
        m_vInitGridPos = m_goScrollRange.transform.localPosition;

        // PoolItemObj 에 리스트 아이템 프리팹 설정
        m_PoolItemObj.Init(m_goScrollGrid, m_goItemPrefab, 1);

        // ClipOffset 값 저장
        m_vPanelclipOffset = m_UIPanel.clipOffset;
    }

    public void Clear()
    {
        if (m_PoolItemObj != null)
        {
            m_PoolItemObj.DeactiveAll();
        }
    }

    public void Update()
    {
        if (m_bUpdateDirty)
        {
            // However many ChangePosition calls came before, this runs one redraw and then clears
            // the flag.
            UpdateGridPosition();
            m_bUpdateDirty = false;
        }
    }

    public void UpdateGridPosition()
    {
        if (m_goScrollRange == null)
        {
            return;
        }

        float fPanelPosX = m_UIPanel.finalClipRegion.x;

        // Example: clip x 650 with 200-wide cells gives panel index 3 (truncated). With 2 columns
        // the range is 2..6, one extra cell on each side. An x of −100 truncates to 0, and the
        // start of −1 is clamped to 0.
        int nPanel_Index = (int)(fPanelPosX / m_fItemObjectSize);
        const int Dummy_Index = 1;
        int nStart_Index = nPanel_Index - Dummy_Index;
        // The end index is not limited to the data count; cells past the data are dropped when the
        // callback returns false.
        int nEnd_Index = nPanel_Index + m_Column + Dummy_Index;

        if (nStart_Index < 0)
        {
            nStart_Index = 0;
        }
        
        List<int> deletedIndexList = new List<int>();

        List<int> listCurIndexNo = new List<int>();

        // 처음에 모든 아이템 갱신
        if (m_isFirstUpdate)
        {
            m_isFirstUpdate = false;
            for (int i = nStart_Index; i <= nEnd_Index; i++)
            {
                listCurIndexNo.Add(i);
            }
        }
        else
        {
            for (int i = nStart_Index; i <= nEnd_Index; i++)
            {
                listCurIndexNo.Add(i);
            }
            // Example: last range 0..4 and new range 2..6 queue indices 0 and 1 for freeing.
            for (int i = m_nPre_Start_Index; i <= m_nPre_End_Index; i++)
            {
                if (i < nStart_Index || i > nEnd_Index)
                {
                    deletedIndexList.Add(i);
                }
            }
        }

        // 삭제할 아이템 제거
        for (int i = 0; i < deletedIndexList.Count; ++i)
        {
            int delIndex = deletedIndexList[i];
            if (m_dicPreDrawContainer.ContainsKey(delIndex))
            {
                // 재활용을 위해 오브젝트 풀로 돌림
                m_PoolItemObj.FreeItem(m_dicPreDrawContainer[delIndex]);
                m_dicPreDrawContainer.Remove(delIndex);
            }
        }

        // 아이템 갱신
        for (int i = 0; i < listCurIndexNo.Count; ++i)
        {
            int nIndex = listCurIndexNo[i];

            // 오브젝트 풀에서 게임 오브젝트 얻기
            GameObject itemObject = null;
            // A cell already drawn at this index keeps its object; only new indices take one from
            // the pool.
            if (!m_dicPreDrawContainer.TryGetValue(nIndex, out itemObject))
            {
                itemObject = m_PoolItemObj.AllocItem();
            }

            if (itemObject == null)
            {
                Debug.Log("Find PoolItemObj.AllocItem()");
                continue;
            }

            if (m_UpdateItem != null)
            {
                // 리스트 아이템 갱신
                if (!m_UpdateItem(nIndex, itemObject, false))
                {
                    // 갱신 실패시 제거
                    m_PoolItemObj.FreeItem(itemObject);
                    if (m_dicPreDrawContainer.ContainsKey(nIndex))
                    {
                        m_dicPreDrawContainer.Remove(nIndex);
                    }
                    continue;
                }
                else
                {
                    if (!NGUITools.GetActive(itemObject))
                    {
                        m_PoolItemObj.ReallocItem(itemObject);
                    }
                }
            }

            // Position comes from the index alone: index 3 with 200-wide cells sits at x 600 in
            // the grid.
            itemObject.transform.localPosition = new Vector3(m_fItemObjectSize * nIndex, 0f, 0f);
            if (!m_dicPreDrawContainer.ContainsKey(nIndex))
            {
                m_dicPreDrawContainer.Add(nIndex, itemObject);
            }
        }

        // 이전에 그린 대상 갱신
        m_nPre_Start_Index = nStart_Index;
        m_nPre_End_Index = nEnd_Index;

		// Once cells exist, the centering component picks one if nothing is centered yet.
		if (m_UICenterOnChild.centeredObject == null)
        {
            m_UICenterOnChild.Recenter();
        }
    }

    public Dictionary<int, GameObject> GetDrawContainer()
    {
        return m_dicPreDrawContainer;
    }

    // 스크롤 콘텐츠 갱신
    public void RefreshAll()
    {
        // Keys are copied with ToList because entries are removed inside the loop.
        foreach (int Key in m_dicPreDrawContainer.Keys.ToList())
        {
            // 컨텐츠에서 갱신하지 못하면 제거
            if (m_UpdateItem != null && !m_UpdateItem(Key, m_dicPreDrawContainer[Key], true))
            {
                m_PoolItemObj.FreeItem(m_dicPreDrawContainer[Key]);
                if (m_dicPreDrawContainer.ContainsKey(Key))
                {
                    m_dicPreDrawContainer.Remove(Key);
                }
            }
        }
    }

    // 시작 인덱스 변경
    public void ChangePosition(int nIndex, int nMaxItemCount)
    {
        if (m_UIPanel == null)
        {
            return;
        }

        int nStart_Index = nIndex;
        int nEnd_Index = nMaxItemCount;

        if (nStart_Index > nEnd_Index)
        {
            nEnd_Index = nStart_Index;
        }

        // Example: nIndex 3 with 200-wide cells gives fPosX 600. The clip x becomes 600 and the
        // panel x becomes its starting x − 600, so the two shifts cancel on screen and the window
        // now starts at cell 3.
        int nSafeRange = Mathf.Clamp(nIndex, nStart_Index, nEnd_Index);
		
		// 재배치 위치
        float fPosX = (m_fItemObjectSize * nSafeRange);
		// 클립
        Vector4 vPanelRegion = m_UIPanel.finalClipRegion;
        vPanelRegion.x = fPosX;
        vPanelRegion.y = 0;
        m_UIPanel.baseClipRegion = vPanelRegion;
        m_UIPanel.clipOffset = new Vector2(m_vPanelclipOffset.x, m_vPanelclipOffset.y);
		// 그룹
        Vector3 vGridPos = m_goScrollRange.transform.localPosition;
		vGridPos.x = m_vInitGridPos.x - fPosX;
        vGridPos.y = m_vInitGridPos.y;
        m_goScrollRange.transform.localPosition = vGridPos;

		// 다음 드로깅을 위해 재정렬
		m_UICenterOnChild.Recenter ();
		
        // 다음 프레임에서 그리게 
        m_bUpdateDirty = true;
    }
}
