/*
 * Drives the paged help-friend popup: a scrolling grid of page items, a dot indicator for the
 * centered page, and left/right arrow buttons. Awake binds the labels and gives UpdateItem to the
 * list box, which calls it to fill each page object from Global.CurrentPlayerInfo page data. Each
 * frame, Update advances the list box and rebuilds the indicator and arrows only when
 * UICenterOnChild reports a different centered object. The arrow handlers jump one page and
 * recenter, and m_centeredObject records the last centered page that these methods compare
 * against.
 */
using UnityEngine;

public class UHelpFriendList : MonoBehaviour {

	// ------------------------------------------------------
	// Public field
	// ------------------------------------------------------
	public UHelpFriendListListBox HelpFriendListListBox;
	
	/// <summary>
	/// SetPageButton hides this on the first page and shows it elsewhere; RightButtonObject behaves
	/// the same way for the last page.
	/// </summary>
	public GameObject LeftButtonObject;
	public GameObject RightButtonObject;
	
	// ------------------------------------------------------
	// Private field
	// ------------------------------------------------------	
	private GameObject m_centeredObject = null;
	/// <summary>
	/// Taken from the list box's ScrollGrid in Init; its centeredObject is the page that the
	/// indicator and arrows reflect.
	/// </summary>
	private UICenterOnChild m_centerOnChild = null;
	private UILabel m_labelCurrentPage;

	// ------------------------------------------------------
	// Function : Awake
	// Desc     : 
	// ------------------------------------------------------
	void Awake()
	{
		// Init must come first because it reads HelpFriendListListBox.ScrollGrid; the list box
		// then receives UpdateItem as its fill callback.
		Init ();
		HelpFriendListListBox.Init (UpdateItem);
	}

	// ------------------------------------------------------
	// Function : Start
	// Desc     : 
	// ------------------------------------------------------
	void Start () {
	
		// After the list box is initialised, places the list on page 0 using the current page
		// count.
		HelpFriendListListBox.ChangeItemPosition (0, Global.CurrentPlayerInfo.GetHeartGiftFriendPageCount ());
	}

	void OnEnable()
	{
		// Refreshes all grid items on every activation, not only the first.
		HelpFriendListListBox.GetGridHelper().RefreshAll();
	}

	// ------------------------------------------------------
	// Function : Update
	// Desc     : 
	// ------------------------------------------------------
	void Update()
	{
		// Called every frame; UpdateCurrentPage does real work only when the centered page has
		// changed.
		HelpFriendListListBox.Update ();
		UpdateCurrentPage ();
	}

	// ------------------------------------------------------
	// Function : UpdateItem
	// Desc     : 
	// ------------------------------------------------------
	bool UpdateItem(int index, GameObject itemObject, bool forceUpdate)
	{
		// Returns false when no page exists for the index or the object has no page item.
		// forceUpdate is passed through so the page item can skip redrawing a page it already
		// shows.
		FriendPageInfo pageInfo = Global.CurrentPlayerInfo.GetFriendPageData(index);
		if( pageInfo == null ) {
			return false;
		}

		UHelpFriendListPageItem item = itemObject.GetComponent<UHelpFriendListPageItem>();
		if( item == null ) {
			return false;
		}

		item.ChangeInfo(pageInfo, forceUpdate);
		return true;
	}

	// ------------------------------------------------------
	// Function : UpdateCurrentPage
	// Desc     : 
	// ------------------------------------------------------
	void UpdateCurrentPage()
	{
		// Comparing with the stored object makes this a no-op on frames where the centered page
		// stays the same.
		if( m_centeredObject != m_centerOnChild.centeredObject) {
			m_labelCurrentPage.text = string.Empty;
			m_centeredObject = m_centerOnChild.centeredObject;
			if( m_centeredObject != null ) {
				UHelpFriendListPageItem item = m_centeredObject.GetComponent<UHelpFriendListPageItem>() as UHelpFriendListPageItem;
				if( item != null && item._pageInfo != null) {
				
					// Adds one character per page and fills the one for the centered index; for
					// example, 3 pages with PageIndex 1 gives ○●○. If the centered item has no
					// page data, the label stays empty.
					for( int i = 0; i < Global.CurrentPlayerInfo.GetHeartGiftFriendPageCount(); i++ ) {
						if( i == item._pageInfo.PageIndex ) {
							m_labelCurrentPage.text += "●";
						}
						else
						{
							m_labelCurrentPage.text += "○";
						}
					}
				}
			}
			// Arrow visibility is refreshed even when the new centered object is null or carries
			// no page item.
			SetPageButton ();
		}
	}

	// ------------------------------------------------------
	// Function : Init
	// Desc     : 
	// ------------------------------------------------------
	void Init()
	{
		// CurrentPageLabel must exist among the children, because its text is cleared right after
		// this loop.
		UILabel[] labelList = GetComponentsInChildren<UILabel> (true) as UILabel[];
		for( int i = 0; i < labelList.Length; i++ ) {
			switch( labelList[i].name ) {
			case "HelpFriendTitleLabel":
				labelList[i].text = Global.GetUIText(Type_UIText.UI_TEXT_20);
				break;
			case "HelpFriendDescLabel":
				labelList[i].text = Global.GetUIText(Type_UIText.UI_TEXT_22);
				break;
			case "CurrentPageLabel":
				m_labelCurrentPage = labelList[i];
				break;
			}
		}
		m_labelCurrentPage.text = string.Empty;
		m_centerOnChild = HelpFriendListListBox.ScrollGrid.GetComponent<UICenterOnChild>();
	}
	
	// ------------------------------------------------------
	// Function : OnClose
	// Desc     : 
	// ------------------------------------------------------
	public void OnClose()
	{
		NGUITools.SetActive(this.gameObject, false);
	}

	// ------------------------------------------------------
	// Function : OnLeftButton
	// Desc     : 
	// ------------------------------------------------------
	public void OnLeftButton()
	{
		// Because the current centered object is stored first, UpdateCurrentPage below redraws
		// only if Recenter changed it; otherwise the next Update picks up the change.
		m_centeredObject = m_centerOnChild.centeredObject;
		if( m_centeredObject !=null) {
			UHelpFriendListPageItem item = m_centeredObject.GetComponent<UHelpFriendListPageItem>() as UHelpFriendListPageItem;
			// On page 0 nothing moves, but the list still recenters; otherwise the list box is
			// sent the previous index and the page count.
			if( item != null && item._pageInfo.PageIndex > 0 ) {
				HelpFriendListListBox.ChangeItemPosition(item._pageInfo.PageIndex -1, Global.CurrentPlayerInfo.GetHeartGiftFriendPageCount());
			}
			m_centerOnChild.Recenter();
			UpdateCurrentPage();
		}
	}	

	// ------------------------------------------------------
	// Function : OnRightButton
	// Desc     : 
	// ------------------------------------------------------
	public void OnRightButton()
	{
		m_centeredObject = m_centerOnChild.centeredObject;
		if( m_centeredObject !=null) {
			UHelpFriendListPageItem item = m_centeredObject.GetComponent<UHelpFriendListPageItem>() as UHelpFriendListPageItem;
			// The upper bound is count-1: with 4 pages (0..3), pressing on page 3 only recenters.
			if( item != null && item._pageInfo.PageIndex < Global.CurrentPlayerInfo.GetHeartGiftFriendPageCount()-1 ) {
				HelpFriendListListBox.ChangeItemPosition(item._pageInfo.PageIndex +1, Global.CurrentPlayerInfo.GetHeartGiftFriendPageCount());
			}
			m_centerOnChild.Recenter();
			UpdateCurrentPage();
		}
	}

	// ------------------------------------------------------
	// Function : SetPageButton
	// Desc     : 
	// ------------------------------------------------------
	void SetPageButton()
	{
		m_centeredObject = m_centerOnChild.centeredObject;
		if( m_centeredObject !=null) {
			UHelpFriendListPageItem item = m_centeredObject.GetComponent<UHelpFriendListPageItem>() as UHelpFriendListPageItem;
			if( item != null && item._pageInfo != null ) {
				// With a single page, index 0 is both first and last, so both arrows are hidden.
				if( item._pageInfo.PageIndex == 0 ) {
					NGUITools.SetActive(LeftButtonObject, false);
				}
				else
				{
					NGUITools.SetActive(LeftButtonObject, true);
				}
				if( item._pageInfo.PageIndex == Global.CurrentPlayerInfo.GetHeartGiftFriendPageCount()-1 ) {
					NGUITools.SetActive(RightButtonObject, false);
				}
				else
				{
					NGUITools.SetActive(RightButtonObject, true);
				}
			}
			else
			{
				// A centered object without page data hides both arrows; a null centered object
				// leaves them as they were.
				NGUITools.SetActive(LeftButtonObject, false);
				NGUITools.SetActive(RightButtonObject, false);
			}	
		}
	}
}
