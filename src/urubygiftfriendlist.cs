/*
 * Runs the friend-page carousel of the gift screen. Awake wires the list box to IsUpdateListItem,
 * which fills each drawn page from GetFriendPageData(index), and Start jumps to page 0. Each
 * Update drives the list box, then redraws the page dots and arrow buttons when the centered page
 * changes. The left and right buttons move one page and hide at the ends. FriendGiftRubyData
 * records the pack chosen for sending, and OnEnable clears that choice each time the list is
 * shown.
 */
using UnityEngine;
using System.Collections.Generic;

public class URubyGiftFriendList : MonoBehaviour
{
	public URubyGiftFriendListListBox RubyGiftFriendListListBox;
	public GameObject LeftButtonObject;
	public GameObject RightButtonObject;
	/// <summary>
	/// Last centered page object seen; UpdateCurrentPage compares against it so it redraws only on
	/// a change.
	/// </summary>
	private GameObject m_currentPageListItem;
	private UICenterOnChild m_center;
	private UILabel m_currentPage;
	private UILabel m_giftItemCountLabel;
	private SceneLobby sceneLobby;
	private static Dictionary<string, int> s_labelSwitchMap;

	private void Awake()
	{
		Init();
		RubyGiftFriendListListBox.Init(IsUpdateListItem);
	}

	private void Start()
	{
		RubyGiftFriendListListBox.ChangeItemPosition(0, Global.CurrentPlayerInfo.GetHeartGiftFriendPageCount());
	}

	private void OnEnable()
	{
		Global.CurrentPlayerInfo.buyItemData = null;
		// Runs the fill callback again on every drawn page and frees any page whose data is now
		// gone.
		RubyGiftFriendListListBox.GetGridHelper().RefreshAll();
	}

	private void Update()
	{
		RubyGiftFriendListListBox.Update();
		UpdateCurrentPage();
	}

	/// <summary>
	/// Returning false makes the grid helper put the object back in its pool, so indices past the
	/// last page draw nothing.
	/// </summary>
	private bool IsUpdateListItem(int index, GameObject itemObject)
	{
		FriendPageInfo friendPageInfo = Global.CurrentPlayerInfo.GetFriendPageData(index);
		if (friendPageInfo == null)
		{
			return false;
		}
		URubyGiftFriendListPageItem uRubyGiftFriendListPageItem = itemObject.GetComponent<URubyGiftFriendListPageItem>();
		if (null == uRubyGiftFriendListPageItem)
		{
			return false;
		}
		uRubyGiftFriendListPageItem.ChangeInfo(friendPageInfo);
		return true;
	}

	private void UpdateCurrentPage()
	{
		if (m_currentPageListItem != m_center.centeredObject)
		{
			m_currentPage.text = string.Empty;
			m_currentPageListItem = m_center.centeredObject;
			if (null != m_currentPageListItem)
			{
				URubyGiftFriendListPageItem component = m_currentPageListItem.GetComponent<URubyGiftFriendListPageItem>();
				if (null != component && component.FriendPageInfo != null)
				{
					// One dot per page, filled for the centered page: with 3 pages on page 1 the
					// label reads ○●○.
					for (int i = 0; i < Global.CurrentPlayerInfo.GetHeartGiftFriendPageCount(); i++)
					{
						if (i == component.FriendPageInfo.PageIndex)
						{
							m_currentPage.text += "●";
						}
						else
						{
							m_currentPage.text += "○";
						}
					}
				}
			}
			// Arrows are set only here, so they change only when the centered page does.
			SetPageButton();
		}
	}

	private void Init()
	{
		UILabel[] componentsInChildren = GetComponentsInChildren<UILabel>(true);
		for (int i = 0; i < componentsInChildren.Length; i++)
		{
			string name = componentsInChildren[i].name;
			if (name == null)
			{
				continue;
			}
			Dictionary<string, int> dictionary = s_labelSwitchMap;
			if (dictionary == null)
			{
				dictionary = new Dictionary<string, int>(4)
				{
					{ "CurrentPageLabel", 0 },
					{ "GiftItemCountLabel", 1 },
					{ "HeartGiftFriendDescLabel", 2 },
					{ "HeartGiftFriendTitleLabel", 3 }
				};
				s_labelSwitchMap = dictionary;
			}
			int value;
			if (dictionary.TryGetValue(name, out value))
			{
				switch (value)
				{
				case 0:
					m_currentPage = componentsInChildren[i];
					break;
				case 1:
					m_giftItemCountLabel = componentsInChildren[i];
					break;
				case 2:
					componentsInChildren[i].text = Global.GetUIText(Type_UIText.CRYSTAL_GIFT_TEXT_02);
					break;
				case 3:
					componentsInChildren[i].text = Global.GetUIText(Type_UIText.CRYSTAL_GIFT_TEXT_03);
					break;
				}
			}
		}
		// The current-page label must exist among the children, since its text is cleared here.
		m_currentPage.text = string.Empty;
		// The same UICenterOnChild that the grid helper recenters, so both see one centered page.
		m_center = RubyGiftFriendListListBox.ScrollGrid.GetComponent<UICenterOnChild>();
		sceneLobby = Global.GetLobbyScene();
	}

	public void OnClose()
	{
		NGUITools.SetActive(base.gameObject, false);
	}

	public void OnLeftButton()
	{
		m_currentPageListItem = m_center.centeredObject;
		if (null != m_currentPageListItem)
		{
			URubyGiftFriendListPageItem component = m_currentPageListItem.GetComponent<URubyGiftFriendListPageItem>();
			// On page 0 nothing moves, but Recenter and the redraw still run.
			if (null != component && component.FriendPageInfo.PageIndex > 0)
			{
				RubyGiftFriendListListBox.ChangeItemPosition(component.FriendPageInfo.PageIndex - 1, Global.CurrentPlayerInfo.GetHeartGiftFriendPageCount());
			}
			m_center.Recenter();
			UpdateCurrentPage();
		}
	}

	public void OnRightButton()
	{
		m_currentPageListItem = m_center.centeredObject;
		if (null != m_currentPageListItem)
		{
			URubyGiftFriendListPageItem component = m_currentPageListItem.GetComponent<URubyGiftFriendListPageItem>();
			// Moves only while a later page exists; e.g. with 3 pages it moves from page 0 or 1
			// but not from 2.
			if (null != component && component.FriendPageInfo.PageIndex < Global.CurrentPlayerInfo.GetHeartGiftFriendPageCount() - 1)
			{
				RubyGiftFriendListListBox.ChangeItemPosition(component.FriendPageInfo.PageIndex + 1, Global.CurrentPlayerInfo.GetHeartGiftFriendPageCount());
			}
			m_center.Recenter();
			UpdateCurrentPage();
		}
	}

	private void SetPageButton()
	{
		m_currentPageListItem = m_center.centeredObject;
		if (null != m_currentPageListItem)
		{
			URubyGiftFriendListPageItem component = m_currentPageListItem.GetComponent<URubyGiftFriendListPageItem>();
			if (null != component && component.FriendPageInfo != null)
			{
				// With one page both arrows hide, because page 0 is also the last.
				if (component.FriendPageInfo.PageIndex == 0)
				{
					NGUITools.SetActive(LeftButtonObject, false);
				}
				else
				{
					NGUITools.SetActive(LeftButtonObject, true);
				}
				if (component.FriendPageInfo.PageIndex == Global.CurrentPlayerInfo.GetHeartGiftFriendPageCount() - 1)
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
				// A centered object without page info hides both arrows; with no centered object
				// the arrows are left as they are.
				NGUITools.SetActive(LeftButtonObject, false);
				NGUITools.SetActive(RightButtonObject, false);
			}
		}
	}

	public void FriendGiftRubyData(ClientStoreItemData storeAttribute)
	{
		// Stored in Global.CurrentPlayerInfo so URubyGiftFriendItem.OnRubySend can read the chosen
		// pack.
		Global.CurrentPlayerInfo.buyItemData = storeAttribute;
		Global.SetLabelText(m_giftItemCountLabel, Global.CurrentPlayerInfo.buyItemData.StoreData.Name_ENG);
	}
}
