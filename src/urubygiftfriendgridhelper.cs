/*
 * Keeps a horizontally scrolling NGUI grid of pooled item objects in step with the clip area, so
 * objects exist only for cells near the view. Init reads the cell width and clip size once.
 * UpdateGridPosition turns the clip x into an index range, frees the cells that left it and fills
 * the rest through the caller's UpdateItemFunc. ChangePosition jumps the panel to an index and
 * sets a flag, so the next Update runs UpdateGridPosition. The containers map from index to drawn
 * object is the state every layout method reads and changes.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class URubyGiftFriendGridHelper
{
	private UpdateItemFunc funcUpdateItem;
	private GameObject ScrollRangePanel;
	private GameObject ScrollGrid;
	private GameObject ItemObject;
	private UIGrid grid;
	private UIPanel panel;
	private UICenterOnChild center;
	private int visibleItemCount = 0;
	private float cellWidth = 0f;
	private Vector3 startPos = Vector3.zero;
	private Vector2 startViewCliping = Vector2.zero;
	private Vector4 startClipRegion = Vector4.zero;
	/// <summary>
	/// True until the first UpdateGridPosition, which has no earlier range to free.
	/// </summary>
	private bool bInitialize = true;
	private UObjectPool drawPool = new UObjectPool();
	private int m_drawStartIndex = -1;
	private int m_drawEndIndex = -1;
	private Dictionary<int, GameObject> containers = new Dictionary<int, GameObject>();
	/// <summary>
	/// Starts true so the first Update lays out the grid; ChangePosition sets it again after each
	/// jump.
	/// </summary>
	private bool m_forceRecenter = true;
	/// <summary>
	/// Returning false means the index has no data or the object can't show it; the helper then
	/// returns the object to the pool and drops the index.
	/// </summary>
	public delegate bool UpdateItemFunc(int index, GameObject itemObject);

	public void Init(GameObject panel, GameObject ScrollGrid, GameObject pickingItem, URubyGiftFriendGridHelper.UpdateItemFunc updateItem)
	{
		funcUpdateItem = updateItem;
		ScrollRangePanel = panel;
		this.ScrollGrid = ScrollGrid;
		ItemObject = pickingItem;
		grid = ScrollGrid.GetComponent<UIGrid>();
		this.panel = ScrollRangePanel.GetComponent<UIPanel>();
		center = ScrollGrid.GetComponent<UICenterOnChild>();
		cellWidth = grid.cellWidth;
		startClipRegion = this.panel.finalClipRegion;
		// Number of whole cells in the clip width, e.g. width 600 and cell 200 give 3.
		visibleItemCount = (int)(startClipRegion.z / cellWidth);
		startPos = panel.transform.localPosition;
		drawPool.Init(ScrollGrid, ItemObject, 3);
		startViewCliping = this.panel.clipOffset;
	}

	public void Clear()
	{
		if (drawPool != null)
		{
			drawPool.DeactiveAll();
		}
	}

	public void Update()
	{
		if (m_forceRecenter)
		{
			UpdateGridPosition();
			m_forceRecenter = false;
		}
	}

	public void UpdateGridPosition()
	{
		if (null == ScrollRangePanel)
		{
			return;
		}
		float finalCliptRegion_x = panel.finalClipRegion.x;
		// The range is the first visible cell plus one spare cell each side: clip x 400, cell 200
		// and 3 visible give first cell 2 and range 1 to 6, with the start clamped to 0.
		int num = (int)(finalCliptRegion_x / cellWidth);
		int num2 = 1;
		int num3 = num - num2;
		int num4 = num + visibleItemCount + num2;
		if (num3 < 0)
		{
			num3 = 0;
		}
		List<int> list = new List<int>();
		List<int> list2 = new List<int>();
		if (bInitialize)
		{
			bInitialize = false;
			for (int i = num3; i <= num4; i++)
			{
				list2.Add(i);
			}
		}
		else
		{
			for (int j = num3; j <= num4; j++)
			{
				list2.Add(j);
			}
			// Only indices in the old range but outside the new one are freed; indices still in
			// range keep their object.
			for (int k = m_drawStartIndex; k <= m_drawEndIndex; k++)
			{
				if (k >= num3 && k <= num4)
				{
					continue;
				}
				list.Add(k);
			}
		}
		for (int l = 0; l < list.Count; l++)
		{
			int item = list[l];
			if (!containers.ContainsKey(item))
			{
				continue;
			}
			drawPool.FreeItem(containers[item]);
			containers.Remove(item);
		}
		for (int m = 0; m < list2.Count; m++)
		{
			int num5 = list2[m];
			GameObject value = null;
			if (!containers.TryGetValue(num5, out value))
			{
				value = drawPool.AllocItem();
			}
			if (null == value)
			{
				continue;
			}
			if (funcUpdateItem != null)
			{
				if (!funcUpdateItem(num5, value))
				{
					drawPool.FreeItem(value);
					if (containers.ContainsKey(num5))
					{
						containers.Remove(num5);
					}
					continue;
				}
				if (!NGUITools.GetActive(value))
				{
					drawPool.ReallocItem(value);
				}
			}
			// Cells sit at cellWidth times index on x, so index 3 with cell 200 is at 600.
			value.transform.localPosition = new Vector3(cellWidth * num5, 0f, 0f);
			if (!containers.ContainsKey(num5))
			{
				containers.Add(num5, value);
			}
		}
		m_drawStartIndex = num3;
		m_drawEndIndex = num4;
		if (null == center.centeredObject)
		{
			center.Recenter();
		}
	}

	public Dictionary<int, GameObject> GetDrawContainer()
	{
		return containers;
	}

	public void RefreshAll()
	{
		// Keys are copied first because removing from the dictionary while enumerating its keys
		// would throw.
		var enumerable = Enumerable.ToList<int>(containers.Keys);
		foreach (int current in enumerable)
		{
			if (funcUpdateItem != null && !funcUpdateItem(current, containers[current]))
			{
				drawPool.FreeItem(containers[current]);
				if (containers.ContainsKey(current))
				{
					containers.Remove(current);
				}
			}
		}
	}

	public void ChangePosition(int index, int maxItemCount)
	{
		if (null == panel)
		{
			return;
		}
		int num = index;
		int num2 = maxItemCount;
		if (num > num2)
		{
			num2 = num;
		}
		// With index as its own lower bound the clamp yields index, so index 2 and cell 200 give
		// an offset of 400.
		int num3 = Mathf.Clamp(index, num, num2);
		float num4 = cellWidth * num3;
		Vector4 finalClipRegion = panel.finalClipRegion;
		finalClipRegion.x = num4;
		finalClipRegion.y = 0f;
		// The clip centre moves right by the offset while the panel moves left by it, so the view
		// shows the cell at index without moving any cell.
		panel.baseClipRegion = finalClipRegion;
		panel.clipOffset = new Vector2(startViewCliping.x, startViewCliping.y);
		Vector3 localPosition = ScrollRangePanel.transform.localPosition;
		localPosition.x = startPos.x - num4;
		localPosition.y = startPos.y;
		ScrollRangePanel.transform.localPosition = localPosition;
		center.Recenter();
		m_forceRecenter = true;
	}
}
