/*
 * Runs the paged friend-invite window: a FriendInviteListBox grid holds one page item per invite
 * page, this class fills each page from the player's invite page data, and a row of dots plus left
 * and right buttons follow the centered page. Awake localizes labels, picks the event or no-event
 * panel and hands UpdateItemHandler to the list box. Start jumps to page 0, and OnEnable
 * force-refreshes the drawn pages. Update advances the grid and redraws the indicator when the
 * centered page changes.
 */
using UnityEngine;

public class UFriendInviteList : MonoBehaviour
{
    public UFriendInviteListBox FriendInviteListBox;

	public GameObject 					InviteEvent;
	public GameObject 					InviteNoEvent;

    public GameObject LeftButtonObject;
    public GameObject RightButtonObject;
    
    GameObject mCenterObject = null;
    UICenterOnChild mUICenterOnChild;
    UILabel PageLabel;
    UILabel InviteCountLabel;

    void Awake()
    {
        // Init must come first: it finds PageLabel and mUICenterOnChild, which Update and the page
        // buttons rely on.
        Init();
        FriendInviteListBox.Init(UpdateItemHandler);
    }

    // Use this for initialization
    void Start()
    {
        // Moves the view to page 0, passing the current page count as the upper bound.
        FriendInviteListBox.ChangeItemPosition(0, Global.CurrentPlayerInfo.GetInviteFriendPageCount());   
    }

    void OnEnable()
    {
        // Each enable re-fills the drawn pages with forceUpdate set, so data changed while hidden
        // is shown.
        FriendInviteListBox.GetGridHelper().RefreshAll();
    }

    // Update is called once per frame
    void Update()
    {
        FriendInviteListBox.Update();
        UpdateCurrentPage();
    }

    //======================================================
    #region Update Item

    bool UpdateItemHandler(int index, GameObject itemObject, bool forceUpdate)
    {
        // A null page, such as an index past the last page, returns false so the grid helper frees
        // that cell.
        InviteFriendPageInfo data = Global.CurrentPlayerInfo.GetInviteFriendPageData(index);
        if (data == null)
        {
            return false;
        }

        UFriendInviteListPageItem item = itemObject.GetComponent<UFriendInviteListPageItem>();

        if (item == null)
        {
            return false;
        }
        
        item.ChangeInfo(data,forceUpdate);

        return true;
    }

    #endregion //Update Item

    void UpdateCurrentPage()
    {
        // The indicator is rebuilt only when the centered object changes, not every frame.
        if (mCenterObject != mUICenterOnChild.centeredObject)
        {
            PageLabel.text = string.Empty;
            mCenterObject = mUICenterOnChild.centeredObject;
            if (mCenterObject != null)
            {
                UFriendInviteListPageItem item = mCenterObject.GetComponent<UFriendInviteListPageItem>();
                if (item != null && item.PageInfo != null)
                {
                    // One dot per page, filled for the centered page: 3 pages with page 1 centered
                    // gives ○●○. If the item has no PageInfo the label stays empty.
                    for (int page = 0; page < Global.CurrentPlayerInfo.GetInviteFriendPageCount(); ++page)
                    {
                        if (page == item.PageInfo.PageIndex)
                        {
                            PageLabel.text += "●";
                        }
                        else
                        {
                            PageLabel.text += "○";
                        }
                    }
                }

                // Runs for any new non-null center, even when the item has no PageInfo.
                SetPageButton();
            }
        }
    }

    //======================================================
    #region Init

    void Init()
    {
		UILabel[] tmpArrayLabel = GetComponentsInChildren<UILabel>(true);
        for (int i = 0; i < tmpArrayLabel.Length; ++i)
        {
            string tmpName = tmpArrayLabel[i].name;
            switch (tmpName)
            {
                #region UIFriendInviteList
                case "InviteDescLabel":
                    tmpArrayLabel[i].text = Global.GetUIText(Type_UIText.INVITE_TEXT_01);
                    break;
                case "InviteFriendListTitleLabel":
                    tmpArrayLabel[i].text = Global.GetUIText(Type_UIText.INVITE_TITLE_01);
                    break;
                case "InviteFriendListTitleLabelDesc":
                    tmpArrayLabel[i].text = Global.GetUIText(Type_UIText.UI_TEXT_182);
					break;
				case "InviteFriendListTitleNoEventLabel":
					tmpArrayLabel[i].text = Global.GetUIText(Type_UIText.UI_TEXT_183);
					break;		
				case "FriendInviteListDescLabel":
					tmpArrayLabel[i].text = Global.GetUIText(Type_UIText.UI_TEXT_184);
					break;
				case "InviteCountLabel_01":
					tmpArrayLabel[i].text = Global.GetUIText(Type_UIText.UI_TEXT_154);
					break;
				case "InviteCountLabel_05":
					tmpArrayLabel[i].text = Global.GetUIText(Type_UIText.UI_TEXT_155);
					break;
				case "InviteCountLabel_10":
					tmpArrayLabel[i].text = Global.GetUIText(Type_UIText.INVITE_TEXT_08);
					break;
				case "InviteCountLabel_20":
					tmpArrayLabel[i].text = Global.GetUIText(Type_UIText.INVITE_TEXT_09);
					break;
				case "InviteCountLabel_30":
					tmpArrayLabel[i].text = Global.GetUIText(Type_UIText.INVITE_TEXT_10);
					break;
				case "InviteCountLabel_40":
					tmpArrayLabel[i].text = Global.GetUIText(Type_UIText.INVITE_TEXT_11);
					break;
				case "ItemNameLabel_01":
					tmpArrayLabel[i].text = Global.GetUIText(Type_UIText.UI_TEXT_156);
					break;
				case "ItemNameLabel_05":
					tmpArrayLabel[i].text = Global.GetUIText(Type_UIText.UI_TEXT_157);
					break;
				case "ItemNameLabel_10":
					tmpArrayLabel[i].text = Global.GetUIText(Type_UIText.UI_TEXT_158);
					break;
				case "ItemNameLabel_20":
					tmpArrayLabel[i].text = Global.GetUIText(Type_UIText.UI_TEXT_159);
					break;
				case "ItemNameLabel_30":
					tmpArrayLabel[i].text = Global.GetUIText(Type_UIText.UI_TEXT_160);
					break;
				case "ItemNameLabel_40":
					tmpArrayLabel[i].text = Global.GetUIText(Type_UIText.UI_TEXT_161);
					break;
				case "InviteCountLabel":
					InviteCountLabel = tmpArrayLabel[i];
					break;
                case "CurrentPageLabel":
                    PageLabel = tmpArrayLabel[i];
                    break;
                    #endregion
            }
        }

        // Needs a child named CurrentPageLabel; the dots stay empty until a page is centered.
        PageLabel.text = string.Empty;

        mUICenterOnChild = FriendInviteListBox.ScrollGrid.GetComponent<UICenterOnChild>();

		// The event or no-event panel is chosen once, in Awake; a later change of
		// NetWorkInviteEnable is not picked up here.
		if (Global.NetWorkInviteEnable == true)
		{
			NGUITools.SetActive(InviteEvent, true);
			NGUITools.SetActive(InviteNoEvent, false);
		}
		else
		{
			NGUITools.SetActive(InviteEvent, false);
			NGUITools.SetActive(InviteNoEvent, true);
		}

    }

    public void SetInfo(int inviteCount)
    {
        Global.SetLabelText(InviteCountLabel, string.Format(Global.GetUIText(Type_UIText.INVITE_TEXT_07), inviteCount));
    }



    #endregion //Init
    




    #region Button_Func

    public void OnClose()
    {
        NGUITools.SetActive(this.gameObject, false);
    }

    public void OnLeftButton()
    {
        // Nothing happens when no page is centered; on page 0 the view is only recentered.
        mCenterObject = mUICenterOnChild.centeredObject;
        if (mCenterObject)
        {
            UFriendInviteListPageItem item = mCenterObject.GetComponent<UFriendInviteListPageItem>();
            if (item != null)
            {
                if (item.PageInfo.PageIndex > 0)
                {
                    FriendInviteListBox.ChangeItemPosition(item.PageInfo.PageIndex - 1, Global.CurrentPlayerInfo.GetInviteFriendPageCount());
                }
            }

            // mCenterObject was just set to the centered object, so UpdateCurrentPage redraws the
            // indicator only if Recenter changed which object is centered; otherwise the next
            // Update catches the change.
            mUICenterOnChild.Recenter();
            UpdateCurrentPage();
        }
    }

    public void OnRightButton()
    {
        mCenterObject = mUICenterOnChild.centeredObject;
        if (mCenterObject)
        {
            UFriendInviteListPageItem item = mCenterObject.GetComponent<UFriendInviteListPageItem>();
            if (item != null)
            {
                // Stops at the last page, whose index is the page count minus 1.
                if(item.PageInfo.PageIndex < Global.CurrentPlayerInfo.GetInviteFriendPageCount() - 1)
                {
                    FriendInviteListBox.ChangeItemPosition(item.PageInfo.PageIndex + 1, Global.CurrentPlayerInfo.GetInviteFriendPageCount());
                }
            }

            mUICenterOnChild.Recenter();
            UpdateCurrentPage();
        }
    }

    void SetPageButton()
    {
        mCenterObject = mUICenterOnChild.centeredObject;
        if (mCenterObject != null)
        {
            UFriendInviteListPageItem item = mCenterObject.GetComponent<UFriendInviteListPageItem>();
            if (item != null && item.PageInfo != null)
            {
                // Left is hidden on page 0 and right on the last page, so a single page hides
                // both; an item without PageInfo hides both as well.
                if (item.PageInfo.PageIndex == 0)
                {
                    NGUITools.SetActive(LeftButtonObject, false);
                }
                else
                {
                    NGUITools.SetActive(LeftButtonObject, true);
                }

                if (item.PageInfo.PageIndex == Global.CurrentPlayerInfo.GetInviteFriendPageCount() - 1)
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
                NGUITools.SetActive(LeftButtonObject, false);
                NGUITools.SetActive(RightButtonObject, false);
            }

        }
    }


    

    #endregion
}
