/*
 * Runs a horizontal NGUI scroll list in which only the cells near the panel's clip region hold a
 * pooled GameObject, tracked in drawItems by data index. RefreshVisibleItems works out the index
 * window from the clip region, returns objects that left it to the pool and fills the rest through
 * updateItemFunc, whose return value says whether an index holds data. MoveToIndex jumps the panel
 * to a cell and sets needsRefresh so the next Update redraws. firstDrawIndex and lastDrawIndex
 * remember the previous window.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UGoldStoreListGridHelper
{
	private UGoldStoreListGridHelper.UpdateItemFunc updateItemFunc;

	private UnityEngine.GameObject scrollPanelObject;

	private UnityEngine.GameObject gridObject;

	private UnityEngine.GameObject itemPrefab;

	private UIGrid grid;

	private UIPanel panel;

	private bool isFirstDraw = true;

	private int firstDrawIndex = -1;

	private int lastDrawIndex = -1;

	private int visibleItemCount;

	private float cellWidth;

	private Vector3 initialPanelPosition;

	private Vector2 initialClipOffset;

	private Vector4 initialClipRegion;

	/// <summary>
	/// Starts true so the first Update after Init draws the initial window; MoveToIndex sets it
	/// again.
	/// </summary>
	private bool needsRefresh = true;

	private UObjectPool itemPool = new UObjectPool();

	private Dictionary<int, UnityEngine.GameObject> drawItems = new Dictionary<int, UnityEngine.GameObject>();

	public delegate bool UpdateItemFunc(int index, GameObject itemObject, bool forceUpdate);

	public void Init(UnityEngine.GameObject scrollPanel, UnityEngine.GameObject gridRoot, UnityEngine.GameObject item, UGoldStoreListGridHelper.UpdateItemFunc updateFunc)
	{
		this.updateItemFunc = updateFunc;
		this.scrollPanelObject = scrollPanel;
		this.gridObject = gridRoot;
		this.itemPrefab = item;
		this.grid = this.gridObject.GetComponent<UIGrid>();
		this.panel = this.scrollPanelObject.GetComponent<UIPanel>();
		this.cellWidth = this.grid.cellWidth;
		this.initialClipRegion = this.panel.finalClipRegion;
		// Whole cells across the clip width; for example, a width of 800 with cellWidth 200 gives
		// 4. The value is fixed at Init.
		this.visibleItemCount = (int)(this.initialClipRegion.z / this.cellWidth);
		this.initialPanelPosition = this.scrollPanelObject.transform.localPosition;
		this.itemPool.Init(this.gridObject, this.itemPrefab, 3);
		this.initialClipOffset = this.panel.clipOffset;
	}

	public void ReleasePool()
	{
		if (this.itemPool != null)
		{
			this.itemPool.DeactiveAll();
		}
	}

	public void Update()
	{
		if (this.needsRefresh)
		{
			this.RefreshVisibleItems();
			this.needsRefresh = false;
		}
	}

	public void RefreshVisibleItems()
	{
		if (this.scrollPanelObject == null)
		{
			return;
		}
		float clipX = this.panel.finalClipRegion.x;
		// With cellWidth 200 and 4 visible cells, a clip region x of 450 gives centerIndex 2 and a
		// window of 1 to 7, one spare cell on each side. The end is not capped, so indices past
		// the data are turned away by updateItemFunc.
		int centerIndex = (int)(clipX / this.cellWidth);
		int margin = 1;
		int startIndex = centerIndex - margin;
		int endIndex = centerIndex + this.visibleItemCount + margin;
		if (startIndex < 0)
		{
			startIndex = 0;
		}
		List<int> hideList = new List<int>();
		List<int> showList = new List<int>();
		if (this.isFirstDraw)
		{
			this.isFirstDraw = false;
			for (int i = startIndex; i <= endIndex; i++)
			{
				showList.Add(i);
			}
		}
		else
		{
			for (int j = startIndex; j <= endIndex; j++)
			{
				showList.Add(j);
			}
			// Only objects from the previous window that fall outside the new one are freed; for
			// example, old 0 to 6 and new 1 to 7 free just index 0.
			for (int k = this.firstDrawIndex; k <= this.lastDrawIndex; k++)
			{
				if (k < startIndex || k > endIndex)
				{
					hideList.Add(k);
				}
			}
		}
		for (int l = 0; l < hideList.Count; l++)
		{
			int hideIndex = hideList[l];
			if (this.drawItems.ContainsKey(hideIndex))
			{
				this.itemPool.FreeItem(this.drawItems[hideIndex]);
				this.drawItems.Remove(hideIndex);
			}
		}
		for (int m = 0; m < showList.Count; m++)
		{
			int showIndex = showList[m];
			UnityEngine.GameObject gameObject = null;
			if (!this.drawItems.TryGetValue(showIndex, out gameObject))
			{
				gameObject = this.itemPool.AllocItem();
			}
			if (!(gameObject == null))
			{
				if (this.updateItemFunc != null)
				{
					// A false return gives the object back to the pool and forgets the index, so a
					// later refresh that finds data there allocates afresh.
					if (!this.updateItemFunc(showIndex, gameObject, false))
					{
						this.itemPool.FreeItem(gameObject);
						if (this.drawItems.ContainsKey(showIndex))
						{
							this.drawItems.Remove(showIndex);
						}
						continue;
					}
					if (!NGUITools.GetActive(gameObject))
					{
						this.itemPool.ReallocItem(gameObject);
					}
				}
				gameObject.transform.localPosition = new Vector3(this.cellWidth * (float)showIndex, 0f, 0f);
				if (!this.drawItems.ContainsKey(showIndex))
				{
					this.drawItems.Add(showIndex, gameObject);
				}
			}
		}
		this.firstDrawIndex = startIndex;
		this.lastDrawIndex = endIndex;
	}

	public Dictionary<int, UnityEngine.GameObject> GetDrawContainer()
	{
		return this.drawItems;
	}

	public void RefreshDrawnItems()
	{
		// The keys are copied first because entries may be removed inside the loop, and removing
		// while enumerating the live key collection would throw.
		foreach (int current in Enumerable.ToList<int>(this.drawItems.Keys))
		{
			if (this.updateItemFunc != null && !this.updateItemFunc(current, this.drawItems[current], true))
			{
				this.itemPool.FreeItem(this.drawItems[current]);
				if (this.drawItems.ContainsKey(current))
				{
					this.drawItems.Remove(current);
				}
			}
		}
	}

	public void MoveToIndex(int index, int maxItemCount)
	{
		if (this.panel == null)
		{
			return;
		}
		int minIndex = index;
		int maxIndex = maxItemCount;
		if (minIndex > maxIndex)
		{
			maxIndex = minIndex;
		}
		int targetIndex = Mathf.Clamp(index, minIndex, maxIndex);
		// With cellWidth 200 and index 3 the offset is 600. The clip region x becomes 600 and the
		// panel moves 600 left of its Init position, while the clip offset is reset to its Init
		// value.
		float offset = this.cellWidth * (float)targetIndex;
		Vector4 finalClipRegion = this.panel.finalClipRegion;
		finalClipRegion.x = offset;
		finalClipRegion.y = 0f;
		this.panel.baseClipRegion = finalClipRegion;
		this.panel.clipOffset = new Vector2(this.initialClipOffset.x, this.initialClipOffset.y);
		Vector3 localPosition = this.scrollPanelObject.transform.localPosition;
		localPosition.x = this.initialPanelPosition.x - offset;
		localPosition.y = this.initialPanelPosition.y;
		this.scrollPanelObject.transform.localPosition = localPosition;
		this.needsRefresh = true;
	}

	public void Clear()
	{
		this.ReleasePool();
	}

	public void UpdateGridPosition()
	{
		this.RefreshVisibleItems();
	}

	public void RefreshAll()
	{
		this.RefreshDrawnItems();
	}

	public void ChangePosition(int index, int maxItemCount)
	{
		this.MoveToIndex(index, maxItemCount);
	}
}
