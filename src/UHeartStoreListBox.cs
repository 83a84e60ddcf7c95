using UnityEngine;

/// <summary>
/// Same layout as UHeartGiftFriendListListBox but drives UHeartStoreListGridHelper; its fields are
/// set in the inspector.
/// </summary>
[System.Serializable]
public class UHeartStoreListBox : UListBoxInfoBase
{
    // ListBoxItem Prefab 대상 - PrefabItem 에서 LuboxItem 으로 이름 변경
    public GameObject ListBoxItem;

    // 스크롤 범위
    public GameObject ScrollRangePanel;

    // 스크롤 대상 - ListBoxItem 에 포함된 Grid
    public GameObject ScrollGrid;

    // 이전 Pos
    private Vector3 m_vPrePosition;

    /// <summary>
    /// 데이터 표시 그리드
    /// </summary>
    private UHeartStoreListGridHelper m_GridHelper = new UHeartStoreListGridHelper();

    // 초기화
    public void Init(UHeartStoreListGridHelper.UpdateItemFunc funcUpdateItem)
    {
        // Reads the UIPanel and UIGrid right away, so ScrollRangePanel and ScrollGrid must be
        // assigned before Init.
        m_GridHelper.Init(ScrollRangePanel, ScrollGrid, ListBoxItem, funcUpdateItem);
        m_vPrePosition = ScrollRangePanel.transform.localPosition;
    }

    // Update
    public override void Update()
    {
        if (ScrollRangePanel == null)
        {
            return;
        }

        m_GridHelper.Update();

        // The squared-distance threshold of 5 means roughly 2.24 units of scroll before visible
        // items are recomputed.
        if (Vector3.SqrMagnitude(ScrollRangePanel.transform.localPosition - m_vPrePosition) > 5.0f)
        {
            m_vPrePosition = ScrollRangePanel.transform.localPosition;
            m_GridHelper.UpdateGridPosition();
        }
    }

    // 아이템 리스트 위치 변경
    public override void ChangeItemPosition(int nIndex, int nCount)
    {
        m_GridHelper.ChangePosition(nIndex, nCount);

        // Takes the post-jump position as the baseline so Update does not re-lay out on the next
        // frame.
        m_vPrePosition = ScrollRangePanel.transform.localPosition;
    }

    public UHeartStoreListGridHelper GetGridHelper()
    {
        return m_GridHelper;
    }
}
