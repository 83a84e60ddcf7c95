/*
 * Keeps a pooled window of friend cells for a horizontal NGUI scroll list. drawItems maps data
 * indices to pooled objects, RefreshVisibleItems recomputes the index window from the panel's clip
 * region and swaps objects in and out, and updateItemFunc fills each object and reports whether
 * the index has data. A UICenterOnChild on the grid object is used unconditionally by both
 * RefreshVisibleItems and MoveToIndex to snap the list onto a cell. needsRefresh defers the redraw
 * after a jump to the next Update.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UHeartGiftFriendGridHelper
{
	private UHeartGiftFriendGridHelper.UpdateItemFunc updateItemFunc;

	private UnityEngine.GameObject scrollPanelObject;

	private UnityEngine.GameObject gridObject;

	private UnityEngine.GameObject itemPrefab;

	private UIGrid grid;

	private UIPanel panel;

	private UICenterOnChild centerOnChild;

	private bool isFirstDraw = true;

	private bool needsRefresh = true;

	private int firstDrawIndex = -1;

	private int lastDrawIndex = -1;

	private int visibleItemCount;

	private float cellWidth;

	private Vector3 initialPanelPosition;

	private Vector2 initialClipOffset;

	private Vector4 initialClipRegion;

	private UObjectPool itemPool = new UObjectPool();

	private Dictionary<int, UnityEngine.GameObject> drawItems = new Dictionary<int, UnityEngine.GameObject>();

	public delegate bool UpdateItemFunc(int index, GameObject itemObject, bool forceUpdate);

	public void Init(UnityEngine.GameObject scrollPanel, UnityEngine.GameObject gridRoot, UnityEngine.GameObject item, UHeartGiftFriendGridHelper.UpdateItemFunc updateFunc)
	{
		this.updateItemFunc = updateFunc;
		this.scrollPanelObject = scrollPanel;
		this.gridObject = gridRoot;
		this.itemPrefab = item;
		this.grid = this.gridObject.GetComponent<UIGrid>();
		this.panel = this.scrollPanelObject.GetComponent<UIPanel>();
		this.centerOnChild = this.gridObject.GetComponent<UICenterOnChild>();
		this.cellWidth = this.grid.cellWidth;
		this.initialClipRegion = this.panel.finalClipRegion;
		this.visibleItemCount = (int)(this.initialClipRegion.z / this.cellWidth);
		this.initialPanelPosition = this.scrollPanelObject.transform.localPosition;
		this.itemPool.Init(this.gridObject, this.itemPrefab, 1);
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
		// Example: cellWidth 150 and 3 visible cells with a clip region x of 310 give centerIndex
		// 2, so indices 1 to 6 are wanted, including one spare cell on each side.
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
			// The first draw has no previous window to compare against. Later draws free only
			// indices from the old range that the new range no longer covers.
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
			// A null object from the pool is only logged, and that index is skipped for this pass.
			if (gameObject == null)
			{
				Debug.Log("Find PoolItemObj.AllocItem()");
			}
			else
			{
				if (this.updateItemFunc != null)
				{
					// When the callback rejects an index, its object returns to the pool and the
					// mapping is dropped, so indices beyond the friend list stay empty.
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
		// Recenter is requested only while no child is centred, so a refresh during ordinary
		// scrolling leaves the current snap target alone.
		if (this.centerOnChild.centeredObject == null)
		{
			this.centerOnChild.Recenter();
		}
	}

	public Dictionary<int, UnityEngine.GameObject> GetDrawContainer()
	{
		return this.drawItems;
	}

	public void RefreshDrawnItems()
	{
		// Iterating over a copied key list lets failed entries be removed from drawItems inside
		// the loop without invalidating the enumeration.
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
		// For example, cellWidth 150 and index 4 give an offset of 600. The clip region x is set
		// to 600, the panel is placed 600 left of its Init position, and the clip offset returns
		// to its Init value.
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
		// Recentring right after the jump lets the centring component settle on a cell near the
		// new position before the deferred redraw.
		this.centerOnChild.Recenter();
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
