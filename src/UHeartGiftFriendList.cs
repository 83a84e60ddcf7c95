/*
 * Runs a paged, horizontally scrolled popup of friends to send hearts to. Awake binds the named
 * child labels and the UICenterOnChild on the list box's scroll grid, then hands UpdateItem to the
 * list box as the callback that fills each page object from Global.CurrentPlayerInfo's friend page
 * data. Start jumps to page 0, and each Update ticks the list box and then redraws the page dots
 * and the left/right buttons whenever the centered page object changes. The left and right buttons
 * move one page, recenter and redraw the indicator at once.
 */
using UnityEngine;

public class UHeartGiftFriendList : MonoBehaviour
{
	public UHeartGiftFriendListListBox HeartGiftFriendListListBox;
	public GameObject		LeftButtonObject;
	public GameObject		RightButtonObject;

	void Awake()
	{
		Init();
		HeartGiftFriendListListBox.Init(UpdateItem);
	}

	/// <summary>
	/// Callback for the list box, where index is a page index. It returns false when there is no
	/// page data at that index or the object has no UHeartGiftFriendListPageItem, which tells the
	/// caller the item could not be filled.
	/// </summary>
	bool UpdateItem(int index, GameObject itemObject, bool forceUpdate)
	{
		FriendPageInfo pageInfo = Global.CurrentPlayerInfo.GetFriendPageData(index);

		if (pageInfo == null)
		{
			return false;
		}

		UHeartGiftFriendListPageItem pageItem = itemObject.GetComponent<UHeartGiftFriendListPageItem>();

		if (pageItem == null)
		{
			return false;
		}

		pageItem.ChangeInfo(pageInfo, forceUpdate);
		return true;
	}

	void Start()
	{
		// Runs after Awake has registered UpdateItem, so the first layout can already fill pages,
		// starting at page 0 of the current page count.
		HeartGiftFriendListListBox.ChangeItemPosition(0, Global.CurrentPlayerInfo.GetHeartGiftFriendPageCount());
	}

	void OnEnable()
	{
		// Each time the window is shown again, the drawn pages are refreshed through the grid
		// helper, because friend data may have changed while it was hidden.
		HeartGiftFriendListListBox.GetGridHelper().RefreshAll();
	}

	// Redraws the friend rows, so their send buttons follow the heart times just set.
	public void CallFriendInfoRefresh()
	{
		HeartGiftFriendListListBox.GetGridHelper().RefreshAll();
	}

	/// <summary>
	/// Last centered object seen. UpdateCurrentPage compares against it so the indicator is rebuilt
	/// only on a change; the button handlers and SetPageButton also overwrite it.
	/// </summary>
	GameObject	CenterObject;

	/// <summary>
	/// 현재 페이지의 포커스값을 갱신한다
	/// </summary>
	void UpdateCurrentPage()
	{
		if (CenterObject != CenterOnChild.centeredObject)
		{
			CurrentPageLabel.text = string.Empty;

			CenterObject = CenterOnChild.centeredObject;
			if (CenterObject != null)
			{
                // 현재 페이지 갱신
                UHeartGiftFriendListPageItem pageItem = CenterObject.GetComponent<UHeartGiftFriendListPageItem>();
                if (pageItem != null && pageItem.Data != null)
                {
                    // One dot per page, filled at the centered page: with 4 pages and PageIndex 1
                    // the label reads ○●○○.
                    for (int i = 0; i < Global.CurrentPlayerInfo.GetHeartGiftFriendPageCount(); ++i)
                    {
                        if (i == pageItem.Data.PageIndex)
                        {
                            CurrentPageLabel.text += "●";
                        }
                        else
                        {
                            CurrentPageLabel.text += "○";
                        }
                    }
                }
			}

			SetPageButton();
		}
	}
	
	void Update()
	{
		// The list box updates first, so newly placed pages exist before the centered object is
		// checked.
		HeartGiftFriendListListBox.Update();
		UpdateCurrentPage();
	}

	/// <summary>
	/// 창을 닫는다
	/// </summary>
	public void OnClose()
	{
		// Hides the window rather than destroying it, so OnEnable runs again when it is reopened.
		NGUITools.SetActive(this.gameObject, false);
	}

	// 가운데 정렬
	UICenterOnChild CenterOnChild;

	UILabel CurrentPageLabel;	// 현재 페이지 표시 라벨
    
	// 왼쪽으로 이동
	public void OnLeftButton()
	{
		CenterObject = CenterOnChild.centeredObject;
		if (CenterObject != null)
		{
			UHeartGiftFriendListPageItem pageItem = CenterObject.GetComponent<UHeartGiftFriendListPageItem>();
            // Example: PageIndex 2 moves to page 1; page 0 does not move, but Recenter below still
            // snaps back any partial drag.
            if (pageItem != null && pageItem.Data.PageIndex > 0)
			{
				HeartGiftFriendListListBox.ChangeItemPosition(pageItem.Data.PageIndex - 1, Global.CurrentPlayerInfo.GetHeartGiftFriendPageCount());
			}

			CenterOnChild.Recenter();
            UpdateCurrentPage();
		}
	}

	// 오른쪽으로 이동
	public void OnRightButton()
	{
		CenterObject = CenterOnChild.centeredObject;
		if (CenterObject != null)
		{
			UHeartGiftFriendListPageItem pageItem = CenterObject.GetComponent<UHeartGiftFriendListPageItem>();
            // The upper bound is count − 1: with 3 pages, PageIndex 2 stays put.
            if (pageItem != null && pageItem.Data.PageIndex < Global.CurrentPlayerInfo.GetHeartGiftFriendPageCount() - 1)
			{
				HeartGiftFriendListListBox.ChangeItemPosition(pageItem.Data.PageIndex + 1, Global.CurrentPlayerInfo.GetHeartGiftFriendPageCount());
			}

			CenterOnChild.Recenter();
			UpdateCurrentPage();
		}
	}
	
	// 이전/다음 버튼의 Enable 를 갱신한다.
	void SetPageButton()
	{
		CenterObject = CenterOnChild.centeredObject;
		if (CenterObject != null)
		{
		    UHeartGiftFriendListPageItem pageItem = CenterObject.GetComponent<UHeartGiftFriendListPageItem>();            
            if (pageItem != null && pageItem.Data != null)
            {
                // With a single page, index 0 equals count − 1, so both buttons are hidden.
                if (pageItem.Data.PageIndex == 0)
                {
                    NGUITools.SetActive(LeftButtonObject, false);
                }
                else
                {
                    NGUITools.SetActive(LeftButtonObject, true);
                }

                if (pageItem.Data.PageIndex == Global.CurrentPlayerInfo.GetHeartGiftFriendPageCount() - 1)
                {
                    NGUITools.SetActive(RightButtonObject, false);
                }
                else
                {
                    NGUITools.SetActive(RightButtonObject, true);
                }
            }
			else
			{
				// data null
				NGUITools.SetActive(LeftButtonObject, false);
				NGUITools.SetActive(RightButtonObject, false);
			}
		}
	}

	///////////////////
	/// init control

	void Init()
	{
		// Inactive children are searched too, and labels are matched by exact GameObject name.
		UILabel[] labels = this.GetComponentsInChildren<UILabel>(true);

		for (int i = 0; i < labels.Length; ++i)
		{
            switch (labels[i].name)
            {
                // 다이얼로그
                case "HeartGiftFriendTitleLabel":
                    labels[i].text = Global.GetUIText(Type_UIText.HEARTSEND_TITLE_01);
                    break;
                case "HeartGiftFriendDescLabel":
                    labels[i].text = Global.GetUIText(Type_UIText.HEARTSEND_TEXT_01);
                    break;
                case "CurrentPageLabel":
                    CurrentPageLabel = labels[i];
                    break;
            }
		}

		// Needs a child label named exactly CurrentPageLabel; otherwise this line throws.
		CurrentPageLabel.text = string.Empty;
		// Only the ScrollGrid field is needed here, so this can run before the list box's own
		// Init.
		CenterOnChild = HeartGiftFriendListListBox.ScrollGrid.GetComponent<UICenterOnChild>();
	}
}
