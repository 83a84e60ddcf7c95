/*
 * Horizontal virtualized grid: only indices inside the panel's clip region, plus one buffer index
 * on each side, get a GameObject. Those objects come from a UObjectPool and sit at x = index times
 * the cell width. Init must be called first to capture the panel, cell width, items per view, and
 * the original grid position and clip offset. ChangePosition moves the clip and grid to an index
 * and marks the layout dirty, and the next Update rebuilds the visible set once. The callback
 * fills each item, and a false return releases that index.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;


// 使用GridScrollView支持无限滚动GridView
// 可支持grid位置变动

public class UPetListSelectGridHelper
{

	/// <summary>
	/// The arguments are the item index, the item object, and a forced flag: RefreshAll passes true
	/// and UpdateGridPosition passes false.
	/// </summary>
	public delegate bool UpdateItemFunc(int p0, GameObject p1, bool p2);
	UpdateItemFunc m_UpdateItemFunc;
	GameObject m_ItemParent;
	GameObject m_GridItemParent;
	GameObject m_ItemPrefab;
	UIGrid m_UIGrid;
	UIPanel m_UIPanel;
	/// <summary>
	/// Stays true until the first UpdateGridPosition, which has no earlier range to release.
	/// </summary>
	bool m_IsInitDraw = true;
	int m_LineItemCount;
	float m_ItemWidth;         //Grid Item宽度;
	bool m_NeedUpdate = true;
	/// <summary>
	/// -1 marks that no range has been drawn yet.
	/// </summary>
	int m_CurShowFirstIndex = -1;
	int m_CurShowEndIndex = -1;
	Vector3 m_OriginGridPosition;
	Vector2 m_OriginPanelClipOffset;

	UObjectPool m_objectPool = new UObjectPool();

	/// <summary>
	/// Maps each drawn index to the pooled object currently showing it.
	/// </summary>
	Dictionary<int, GameObject> m_ItemContainer = new Dictionary<int, GameObject>();

	// 记录Panel的初始offset
	Vector4 m_OriginPanelClipRange;
	// index是要显示的item index，barOffset是指 滚动条的偏差 不是内居于的偏差
	public void ChangePosition(int index, int maxItemCount)
	{
		if (null == m_UIPanel)
			return;

		int min = index;
		int max = maxItemCount;
		if (min > max)
			max = min;
		// min is index and max is raised to at least index, so the clamp returns index itself. For
		// example, index 5 with maxItemCount 3 still gives 5.
		int realIndex = Mathf.Clamp(index, min, max);

		// With cell width 100 and index 3, barOffset is 300. UpdateGridPosition later divides that
		// clip x value back to index 3.
		float barOffset = m_ItemWidth * realIndex;

		Vector4 clipRange = m_UIPanel.finalClipRegion;
		clipRange.x = barOffset;
        clipRange.y = 0;
		m_UIPanel.baseClipRegion = clipRange;
		// Restores the clip offset captured in Init.
		m_UIPanel.clipOffset = new Vector2(m_OriginPanelClipOffset.x, m_OriginPanelClipOffset.y);

		Vector3 pos = m_ItemParent.transform.localPosition;
		pos.x = m_OriginGridPosition.x - barOffset;
		pos.y = m_OriginGridPosition.y;
		m_ItemParent.transform.localPosition = pos;

		// No redraw happens here; the next Update does it.
		m_NeedUpdate = true;
	}

	public void Clear()
	{
		if (m_objectPool != null)
		{
			m_objectPool.DeactiveAll();
		}
	}

	public void Init(GameObject grid, GameObject itemParent, GameObject itemPrefab, UpdateItemFunc updateItemFunc)
	{
		m_UpdateItemFunc = updateItemFunc;

		m_ItemParent = grid;
		m_GridItemParent = itemParent;
		m_ItemPrefab = itemPrefab;

		m_UIGrid = m_GridItemParent.GetComponent<UIGrid>();
		
		m_UIPanel = m_ItemParent.GetComponent<UIPanel>();
		
		m_ItemWidth = m_UIGrid.cellWidth;
		
		m_OriginPanelClipRange = m_UIPanel.finalClipRegion;
		
		// The division truncates, so a clip width of 450 with cell width 100 gives 4 items per
		// view.
		m_LineItemCount = (int)(m_OriginPanelClipRange.z / m_ItemWidth);	// z : 电脑模拟器的尺寸设置是480 z=470, gn5x上的设置是 z=500

		m_OriginGridPosition = m_ItemParent.transform.localPosition;
		
		// Pre-creates three inactive items so the first draw needs fewer new instantiations.
		m_objectPool.Init(m_GridItemParent, m_ItemPrefab, 3);
		m_OriginPanelClipOffset = m_UIPanel.clipOffset;
	}

	public void UpdateGridPosition()
	{
		if (m_ItemParent == null)
			return;

		float barOffset = m_UIPanel.finalClipRegion.x;
		int preBufferCount = 1;
		int nextBufferCount = 1;

		// 计算出下一行/左右将要预览的行数
		int index = (int)(barOffset / m_ItemWidth);
		int minIndex = index - preBufferCount;
		// With barOffset 300, cell width 100 and 4 items per view, index is 3 and the range is 2
		// to 8. The top of the range is not capped by any item count, so indices past the data
		// rely on the callback returning false.
		int maxIndex = index + m_LineItemCount + nextBufferCount;
		if (minIndex < 0)
			minIndex = 0;

		List<int> removeItemIndex = new List<int>();
		List<int> showItemIndex = new List<int>();
		
		if (m_IsInitDraw)
		{
			m_IsInitDraw = false;
			
			for (int i = minIndex; i <= maxIndex; ++i)
			{
				showItemIndex.Add(i);
			}
		}
		else
		{
			for (int i = minIndex; i <= maxIndex; ++i)
			{
				showItemIndex.Add(i);
			}
			
			// Indices from the previous range that fall outside the new one are queued for
			// release.
			for (int i = m_CurShowFirstIndex; i <= m_CurShowEndIndex; ++i)
			{
				// 不在范围则删除
				if (i < minIndex || i > maxIndex)
				{
					removeItemIndex.Add(i);
				}
			}
		}

		for (int i = 0; i < removeItemIndex.Count; ++i)
		{
			int removeIndex = removeItemIndex[i];
			if (!m_ItemContainer.ContainsKey(removeIndex))
				continue;
			m_objectPool.FreeItem(m_ItemContainer[removeIndex]);
			m_ItemContainer.Remove(removeIndex);
		}

		for (int i = 0; i < showItemIndex.Count; ++i)
		{
			int realIndex = showItemIndex[i];

			GameObject itemObject = null;
			// Indices already drawn keep their object, and new indices take one from the pool.
			if (m_ItemContainer.TryGetValue(realIndex, out itemObject) == false)
			{
				itemObject = m_objectPool.AllocItem();
			}

			if (itemObject == null)
				continue;
			
			// 数据更新 回调
			if (null != m_UpdateItemFunc)
			{
				if (m_UpdateItemFunc(realIndex, itemObject, false) == false)
				{
					// A rejected index gives its object back to the pool and is dropped from the
					// drawn set.
					m_objectPool.FreeItem(itemObject);
					if (m_ItemContainer.ContainsKey(realIndex))
					{
						m_ItemContainer.Remove(realIndex);
					}
					continue;
				}
				
				if (!NGUITools.GetActive(itemObject))
				{
					// An inactive object is reactivated here, and removed from the pool's free
					// list if it is still there.
					m_objectPool.ReallocItem(itemObject);
				}
			}
			
			// 位置更新
			itemObject.transform.localPosition = new Vector3(m_ItemWidth * realIndex, 0, 0);
			// Item容器放入不存在的物体
			if (m_ItemContainer.ContainsKey(realIndex) == false)
			{
				m_ItemContainer.Add(realIndex, itemObject);
			}
		}
		
		// This stored range is what the next call checks against to find items to release.
		m_CurShowFirstIndex = minIndex;
		m_CurShowEndIndex = maxIndex;
	}

	public Dictionary<int, GameObject> GetDrawContainer()
	{
		return m_ItemContainer;
	}

	public void RefreshAll()
	{
		// The keys are copied with ToList so entries can be removed while looping.
		foreach (int index in m_ItemContainer.Keys.ToList())
		{
			if (null != m_UpdateItemFunc && false == m_UpdateItemFunc(index, m_ItemContainer[index], true))
			{
				m_objectPool.FreeItem(m_ItemContainer[index]);
				if (m_ItemContainer.ContainsKey(index))
				{
					m_ItemContainer.Remove(index);
				}
			}
		}
	}

	public void Update()
	{
		// A rebuild runs only on the first Update or after ChangePosition sets the flag, and the
		// flag is then cleared.
		if (m_NeedUpdate)
		{
			UpdateGridPosition();
			m_NeedUpdate = false;
		}
	}

}
