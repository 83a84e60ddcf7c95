using UnityEngine;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// UHeartStoreListBox 에서 사용하는 Grid 의 Helper 클래스
/// </summary>
public class UHeartStoreListGridHelper
{
    // 마스킹 영역
    private GameObject		m_goScrollRange;
    // 스크롤 용 그리드
    private GameObject		m_goScrollGrid;
    // 아이템 프리팹
    private GameObject		m_goItemPrefab;
    
    // 스크롤 용 그리드의 000값 위치
	private Vector3		m_vInitGridPos;
    
    // 스크롤 용 그리드의 UIGrid 컴포넌트
    private UIGrid			m_UIGrid;
    // 마스킹 영역의 UIPanel 컴포넌트
    private UIPanel			m_UIPanel;

    // 그려진 아이템들
	private Dictionary<int, GameObject> m_dicDrawContainer = new Dictionary<int, GameObject>();

    // 리스트 아이템 풀
    private UObjectPool	m_PoolItemObj = new UObjectPool();

    // 하나의 ItemObject 크기 (ItemObject 에 UIWidget 컴포넌트가 없으므로 스크롤 용 그리드의 UIGrid 컴포넌트에서 참조 )
    private float			m_fItemObjectSize;

    /// <summary>
    /// Return false when index has no data; the helper then frees the object and does not keep it
    /// drawn.
    /// </summary>
    public delegate bool UpdateItemFunc(int index, GameObject itemObject, bool forceUpdate);
    private UpdateItemFunc m_UpdateItem;

    // 선처리 아이템 개수
    private int				m_nColumnCount;

    // 이전 처리 No.
    private int				m_nPre_Start_Index = -1;
    private int				m_nPre_End_Index = -1;

    private bool			m_isFirstUpdate = true;
    
    // 강제 갱신 플래그
    private bool			m_bUpdateDirty = true;

    private Vector4			m_vPanelFinalClip;
    private Vector2			m_vPanelClipOffset;

	/// <summary>
	/// 초기화
	/// </summary>
	/// <param name="a_goScrollRange">Scroll range.</param>
	/// <param name="a_goScrollGrid">Scroll grid.</param>
	/// <param name="a_goItemPrefab">Item prefab.</param>
	/// <param name="a_UpdateItem">Update item.</param>
	public void Init(GameObject a_goScrollRange, GameObject a_goScrollGrid, GameObject a_goItemPrefab, UpdateItemFunc a_UpdateItem)
	{
		m_UpdateItem = a_UpdateItem;
		
		m_goScrollRange = a_goScrollRange;
		m_goScrollGrid = a_goScrollGrid;
		
		m_goItemPrefab = a_goItemPrefab;
		
		m_UIGrid = m_goScrollGrid.GetComponent<UIGrid>();
		m_UIPanel = m_goScrollRange.GetComponent<UIPanel>();

		// Cell width serves as the item stride, so items are laid out horizontally, one per
		// cellWidth.
		m_fItemObjectSize = m_UIGrid.cellWidth;
        
        m_vPanelFinalClip = m_UIPanel.finalClipRegion;

		// Number of items that fit in the clip width, e.g. a 600-wide clip with 150 cells gives 4.
		m_nColumnCount = (int)(m_vPanelFinalClip.z / m_fItemObjectSize);
		m_vInitGridPos = m_goScrollRange.transform.localPosition;

		// PoolItemObj 에 리스트 아이템 프리팹 설정
		m_PoolItemObj.Init (m_goScrollGrid, m_goItemPrefab, 3);
		
		m_vPanelClipOffset = m_UIPanel.clipOffset;
	}
    
    public void Clear()
    {
        if (m_PoolItemObj != null)
        {
            m_PoolItemObj.DeactiveAll();
        }
    }
    
    /// <summary>
    /// Deferred layout: ChangePosition only sets the dirty flag, and the item rebuild runs here on
    /// the next Update.
    /// </summary>
    public void Update()
    {
        if (m_bUpdateDirty)
        {
			UpdateGridPosition();
            m_bUpdateDirty = false;
        }
    }

	// 이전에 그려진 아이템 정렬
	public void UpdateGridPosition()
    {
        if (m_goScrollRange == null)
        {
            return;
        }

        float fPanelPosX = m_UIPanel.finalClipRegion.x;

        // The first visible index comes from the clip center x over the cell width; one extra item
        // on each side hides pop-in, e.g. x=300, size 150, 4 columns gives indices 1..7.
        int nPanel_Index = (int)(fPanelPosX / m_fItemObjectSize);
        const int Dummy_Index = 1;
        int nStart_Index = nPanel_Index - Dummy_Index;
        int nEnd_Index = nPanel_Index + m_nColumnCount + Dummy_Index;

        // Indices have no upper clamp; the update callback returning false for indices past the
        // data is what limits the row.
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
			// 기존의 인덱스와 비교하여 삭제할 아이템 배열 구함
            for (int i = nStart_Index; i <= nEnd_Index; i++)
            {
                listCurIndexNo.Add(i);
            }
            // Old indices outside the new window are returned to the pool; on the first pass the
            // previous range is -1..-1, so this is skipped.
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

            if (m_dicDrawContainer.ContainsKey(delIndex))
            {
                // 재활용을 위해 오브젝트 풀로 돌림
                m_PoolItemObj.FreeItem(m_dicDrawContainer[delIndex]);
                m_dicDrawContainer.Remove(delIndex);
            }
        }

        // 아이템 갱신
        for (int i = 0; i < listCurIndexNo.Count; ++i)
        {
            int Index = listCurIndexNo[i];

            // 오브젝트 풀에서 게임 오브젝트 얻기
			GameObject itemObject = null;

			// Indices already drawn reuse their object; only new ones take from the pool.
			if(!m_dicDrawContainer.TryGetValue (Index, out itemObject))
			{
				itemObject = m_PoolItemObj.AllocItem();
			}

            if (itemObject == null)
            {
                continue;
            }

            if (m_UpdateItem != null)
            {
                // 리스트 아이템 갱신
                if (!m_UpdateItem(Index, itemObject, false))
                {
                    // 갱신 실패시 제거
                    m_PoolItemObj.FreeItem(itemObject);
                    // Failed indices also leave the drawn set, so they are not kept as visible.
                    if (m_dicDrawContainer.ContainsKey(Index))
                    {
                        m_dicDrawContainer.Remove(Index);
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

			// Position is derived purely from index, so reused pool objects need no other reset.
			itemObject.transform.localPosition = new Vector3(m_fItemObjectSize * Index , 0.0f, 0.0f);
			
			// 이미 리스트에 포함된 아이템은 재추가 안함
			if(!m_dicDrawContainer.ContainsKey (Index))
			{
				// 이전 표시 아이템에 추가
				m_dicDrawContainer.Add(Index, itemObject);
			}
        }

        m_nPre_Start_Index = nStart_Index;
        m_nPre_End_Index = nEnd_Index;
    }

    public Dictionary<int, GameObject> GetDrawContainer()
    {
        return m_dicDrawContainer;
    }

    // 스크롤 콘텐츠 갱신
    public void RefreshAll()
    {
		// ToList copies the keys so entries can be removed while iterating.
		foreach(int Key in m_dicDrawContainer.Keys.ToList())
		{
			// 컨텐츠에서 갱신하지 못하면 제거
			if (m_UpdateItem != null && !m_UpdateItem(Key, m_dicDrawContainer[Key], true))
			{
				m_PoolItemObj.FreeItem(m_dicDrawContainer[Key]);
				if(m_dicDrawContainer.ContainsKey (Key))
				{
					m_dicDrawContainer.Remove (Key);
				}
			}
		}
	}
    
	// 시작 인덱스 변경
	public void ChangePosition(int index, int maxItemCount)
	{
		if (m_UIPanel == null)
		{
			return;
		}

		int nStart_Index = index;
		// Clamp bounds are index and at least index, so nSafeRange always equals index;
		// maxItemCount does not limit it.
		int nEnd_Index = maxItemCount;

		if (nStart_Index > nEnd_Index)
		{
			nEnd_Index = nStart_Index;
		}

		int nSafeRange = Mathf.Clamp(index, nStart_Index, nEnd_Index);
		float fPosX = (m_fItemObjectSize * nSafeRange);
		Vector4 vPanelClip = m_UIPanel.finalClipRegion;
		vPanelClip.x = fPosX;
		vPanelClip.y = 0;
		// Moves the clip to the target and shifts the panel transform the opposite way by the same
		// amount, so the content appears scrolled to index.
		m_UIPanel.baseClipRegion = vPanelClip;
		m_UIPanel.clipOffset = new Vector2(m_vPanelClipOffset.x, m_vPanelClipOffset.y);

		Vector3 vGridPos = m_goScrollRange.transform.localPosition;
		vGridPos.x = m_vInitGridPos.x - fPosX;
		vGridPos.y = m_vInitGridPos.y;
		m_goScrollRange.transform.localPosition = vGridPos;

        // Layout of the items waits for the next Update.
        m_bUpdateDirty = true;
    }
}
