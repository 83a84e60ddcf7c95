/*
 * Virtualises a horizontal NGUI list: only slots near the panel's clip area exist as GameObjects,
 * taken from and returned to a UObjectPool and kept in _drawContainer by slot index. Init caches
 * the grid, panel, scroll view and centring components and must run before any other call.
 * ChangePosition moves the view to a slot and flags a redraw; the next Update then runs
 * UpdateGridPosition, which frees slots that left the range, fills new ones through the
 * UpdateItemFunc callback and places each at cellWidth × index. RefreshAll refills the current
 * slots in place with forceUpdate set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UWeaponInvenGridHelper
{
    #region property ▦▦▦▦▦▦▦▦▦▦▦▦▦▦▦▦▦▦▦▦▦▦▦▦▦▦▦
    #endregion property ▦▦▦▦▦▦▦▦▦▦▦▦▦▦▦▦▦▦▦▦▦▦▦▦▦

    #region private ▦▦▦▦▦▦▦▦▦▦▦▦▦▦▦▦▦▦▦▦▦▦▦▦▦▦
    /// <summary>
    /// Fills one slot; returning false makes the helper return the object to the pool and forget
    /// that index.
    /// </summary>
    public delegate bool UpdateItemFunc(int index, GameObject itemObject, bool forceUpdate);

    private UpdateItemFunc _onUpdateItem;
    // 모든 아이템이 스크롤 할 수 있게 포함한 오브젝트
    // 리스트 아이템들을 드래그, 스와핑 방식으로 스크롤 할 수 있게 하려면 가상의 컨테이너가 필요
    private GameObject _scrollViewContainer;
    private GameObject _gridContainer;
    private GameObject _pfListItem;

    private UIGrid _uiGrid;
    private UIPanel _uiPanel;
    private UICenterOnChild _uiCenter;
    private UIScrollView _uiScrollView;

    /// <summary>
    /// True until the first UpdateGridPosition, which has no earlier range to remove from.
    /// </summary>
    private bool _updateItem = true;
    /// <summary>
    /// Starts true so the first Update lays out the grid; after that only ChangePosition sets it
    /// again.
    /// </summary>
    private bool IsUpdateGridPosition = true;

    private int _gridMaximumCount;           // 패널 영역 중 몇개의 아이템이 Active 될 수 있는가
    private float _gridCellWidth;            // Grid CellWidth 값
    private Vector3 _innerContainerOrigin;   // ScrollViewContainer 의 로컬 위치 값을 저장
    private Vector2 _cachedClipOffset;       // dragScrollView 에서 panel clipOffset 을 초기화한 영역에 대한 값

    private Vector4 _finalClipRegion;

    /// <summary>
    /// Range drawn by the last UpdateGridPosition; -1 until the first one.
    /// </summary>
    private int _previousMinIndex = -1;
    private int _previousMaxIndex = -1;

    private UObjectPool objectPool = new UObjectPool();
    private Dictionary<int, GameObject> _drawContainer = new Dictionary<int, GameObject>();

    // 아이템 그릴 영역, 스크롤 될 영역, 아이템 프리팹, 그릴 콜백
    public void Init(GameObject scrollViewContainer, GameObject gridContainer, GameObject pfListItem, UpdateItemFunc onUpdateItem)
    {
        _onUpdateItem = onUpdateItem;
        

        _scrollViewContainer = scrollViewContainer;
        _gridContainer = gridContainer;
        _pfListItem = pfListItem;

        _uiGrid = _gridContainer.GetComponent<UIGrid>();
        _uiPanel = _scrollViewContainer.GetComponent<UIPanel>();
        _uiScrollView = _scrollViewContainer.GetComponent<UIScrollView>();
        _uiCenter = _gridContainer.GetComponent<UICenterOnChild>();
        _gridCellWidth = _uiGrid.cellWidth;
        _finalClipRegion = _uiPanel.finalClipRegion;
        // Whole cells that fit in the clip width, truncated: a 700-wide clip with 240-wide cells
        // gives 2. The one-cell buffer in UpdateGridPosition covers partly visible cells.
        _gridMaximumCount = (int)(_finalClipRegion.z / _gridCellWidth);

        // Origin and clip offset are kept so ChangePosition can place the view relative to the
        // starting layout.
        _innerContainerOrigin = _scrollViewContainer.transform.localPosition;
        objectPool.Init(_gridContainer, _pfListItem, 1);

        _cachedClipOffset = _uiPanel.clipOffset;
    }

    public void Clear()
    {
        if (objectPool != null)
        {
            // Deactivates pooled objects only; _drawContainer and the previous range keep their
            // entries.
            objectPool.DeactiveAll();
        }
    }
    // 위치 변경 함수 호출시 마다 호출
    public void Update()
    {
        if (IsUpdateGridPosition)
        {
            UpdateGridPosition();
            IsUpdateGridPosition = false;
        }
    }

    public void UpdateGridPosition()
    {
        if (_scrollViewContainer == null)
            return;

        float clipX = _uiPanel.finalClipRegion.x;
        // Example: clip x 480, cell width 240 and 3 visible cells give index 2 and, with the
        // buffer, a drawn range of 1..6. The top end is not capped by any item count, so slots
        // past the end are dropped only when the callback returns false.
        int _currentItemIndex = (int)(clipX / _gridCellWidth);

        /////////////////////////////////////////////////////
        // 아이템을 그릴 범위
        const int bufferRange = 1;
        int _drawMinIndex = _currentItemIndex - bufferRange;
        int _drawMaxIndex = _currentItemIndex + _gridMaximumCount + bufferRange;

        if (_drawMinIndex < 0)
            _drawMinIndex = 0;

        List<int> _removeList = new List<int>();
        List<int> _alreadyList = new List<int>();

        /////////////////////////////////////////////////////
        // 아이템 제거
        if (_updateItem == true)
        {
            _updateItem = false;

            for (int i = _drawMinIndex; i <= _drawMaxIndex; i++)
            {
                _alreadyList.Add(i);
            }
        }
        else
        {
            for (int i = _drawMinIndex; i <= _drawMaxIndex; i++)
            {
                if (_alreadyList.Contains(i) == false)
                {
                    _alreadyList.Add(i);
                }
            }

            // Indices from the previous range that fall outside the new one are queued for return
            // to the pool.
            for (int i = _previousMinIndex; i <= _previousMaxIndex; i++)
            {
                if (i < _drawMinIndex || i > _drawMaxIndex)
                {
                    _removeList.Add(i);
                }
            }
        }

        for( int i = 0; i < _removeList.Count; i++)
        {
            int tmpIndex = _removeList[i];
            if (!_drawContainer.ContainsKey(tmpIndex))
            {
                continue;
            }

            objectPool.FreeItem(_drawContainer[tmpIndex]);

            _drawContainer.Remove(tmpIndex);
        }

        // 아이템 갱신
        for (int i = 0; i < _alreadyList.Count; i++)
        {
            int tmpIndex = _alreadyList[i];
            GameObject tmpObject = null;
            if (_drawContainer.TryGetValue(tmpIndex, out tmpObject) == false)
            {
                // An index not already drawn gets an object from the pool.
                tmpObject = objectPool.AllocItem();
            }

            if (tmpObject == null)
            {
                continue;
            }

            if (_onUpdateItem != null)
            {
                // A refusal returns the object to the pool and drops any mapping, so a slot with
                // no data is not left drawn.
                if (_onUpdateItem(tmpIndex, tmpObject, false) == false)
                {
                    objectPool.FreeItem(tmpObject);
                    if (_drawContainer.ContainsKey(tmpIndex))
                    {
                        _drawContainer.Remove(tmpIndex);
                    }

                    continue;
                }

                // 풀에서 꺼낸 오브젝트는 위치 및 스케일 값만 바꿔줬지, SetActive 값은 건들지 않았다, 
                if (NGUITools.GetActive(tmpObject) == false)
                {
                    objectPool.ReallocItem(tmpObject);
                }
            }

			// Slot i sits i cell widths from the grid origin, e.g. index 3 with 240-wide cells at
			// x 720.
			tmpObject.transform.localPosition = new Vector3(_gridCellWidth * tmpIndex, 0, 0);

			NGUITools.MarkParentAsChanged(tmpObject);

            if (_drawContainer.ContainsKey(tmpIndex) == false)
            {
                _drawContainer.Add(tmpIndex, tmpObject);
            }
        }

        _previousMinIndex = _drawMinIndex;
        _previousMaxIndex = _drawMaxIndex;

        // Recentres when nothing is centred yet, as after the first layout.
        if (_uiCenter.centeredObject == null)
        {
            _uiCenter.Recenter();
        }
    }
    
    /// <summary>
    /// Returns the live dictionary, so a caller that changes it changes the helper's state.
    /// </summary>
    public Dictionary<int, GameObject> GetDrawContainer()
    {
        return _drawContainer;
    }

    public void RefreshAll()
    {
        // Keys are copied first because entries can be removed inside the loop, which enumerating
        // the dictionary directly would not allow.
        var keyArray = _drawContainer.Keys.ToList();
        foreach (int index in keyArray)
        {
            if( _onUpdateItem != null )
            {
                // Positions stay as they are; only contents are refilled, with forceUpdate true.
                if (_onUpdateItem(index, _drawContainer[index], true) == false)
                {
                    objectPool.FreeItem(_drawContainer[index]);
                    if (_drawContainer.ContainsKey(index))
                    {
                        _drawContainer.Remove(index);
                    }
                    continue;
                }
            }
        }
    }

    /// <summary>
    /// Sets the panel's clip x to cellWidth × index and moves the container the same distance the
    /// other way from its origin, e.g. index 3 with 240-wide cells gives clip x 720 and container x
    /// origin − 720. The cached clip offset is restored, the view is recentred, and the next Update
    /// redraws the slots.
    /// </summary>
    public void ChangePosition(int index, int maxItemCount)
    {
        if (_uiPanel == null)
            return;

        int tmpIndex = index;
        int tmpMaxItemCount = maxItemCount;
        if (tmpIndex > tmpMaxItemCount)
            tmpMaxItemCount = tmpIndex;

		var _newIndex = Mathf.Clamp(index, tmpIndex, tmpMaxItemCount) ;
		
		float _newPositionX = _gridCellWidth * _newIndex;
		var clipRegion = _uiPanel.finalClipRegion;
		clipRegion.x = _newPositionX;
		clipRegion.y = 0f;
        _uiPanel.baseClipRegion = clipRegion;

        _uiPanel.clipOffset = new Vector2(_cachedClipOffset.x, _cachedClipOffset.y);

        var _newInnerContainerPosition = _scrollViewContainer.transform.localPosition;
		_newInnerContainerPosition.x = _innerContainerOrigin.x - _newPositionX;
		_newInnerContainerPosition.y = _innerContainerOrigin.y;

		_scrollViewContainer.transform.localPosition = _newInnerContainerPosition;

        _uiCenter.Recenter();
        IsUpdateGridPosition = true;
    }




    #endregion private
}
