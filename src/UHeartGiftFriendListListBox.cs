using UnityEngine;

/// <summary>
/// Serializable so its fields can be set in the inspector as part of UHeartGiftFriendList.
/// </summary>
[System.Serializable]
public class UHeartGiftFriendListListBox : UListBoxInfoBase
{
	// ListBoxItem Prefab 대상 - PrefabItem 에서 LuboxItem 으로 이름 변경
	public GameObject	ListBoxItem;

	// 스크롤 범위
	public GameObject	ScrollRangePanel;	

	// 스크롤 대상 - ListBoxItem 에 포함된 Grid
	public GameObject	ScrollGrid;			


	// 이전 Pos
	private Vector3		m_vPrePosition;

	// 데이터 표시 그리드
	private UHeartGiftFriendGridHelper			m_GridHelper = new UHeartGiftFriendGridHelper();

	// 초기화
	public void Init(UHeartGiftFriendGridHelper.UpdateItemFunc funcUpdateItem)
	{
		// ScrollRangePanel must hold a UIPanel and ScrollGrid a UIGrid, since the helper reads
		// both here.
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

		// Repositions items only after the panel moves more than sqrt(5), about 2.24 units, which
		// avoids per-frame rebuilds on tiny drag motion.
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

        // Resets the baseline after a jump, so the next Update does not see the jump as scrolling
        // and rebuild again.
        m_vPrePosition = ScrollRangePanel.transform.localPosition;
	}

	public UHeartGiftFriendGridHelper GetGridHelper()
	{
		return m_GridHelper;
	}
}
