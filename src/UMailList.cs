/*
 * Shows the player's message pages as a horizontal, paged list that reuses pooled items. UMailList
 * owns a UMailListListBox, which wraps a UMailListGridHelper. The helper draws only the page
 * indices around the panel's clip region and asks UMailList.UpdateItem to fill each pooled object
 * with page data, dropping any index that has no data. Each frame the list box lets the helper
 * redraw once after a jump and again whenever the panel has moved. UMailList then rebuilds the dot
 * indicator and the arrow buttons when the centred page changes. The arrow buttons jump to a
 * neighbouring page through ChangePosition, and OnAllRecv sends the ids of the collected messages.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Protocol;

[Serializable]
public class UMailListListBox : UListBoxInfoBase
{
    public GameObject ListBoxItem;
    public GameObject ScrollRangePanel;
    public GameObject ScrollGrid;
    /// <summary>
    /// Panel position at the last redraw, which Update compares against to detect scrolling.
    /// </summary>
    Vector3 m_Vec3RangePos = Vector3.zero;
    UMailListGridHelper m_Helper = new UMailListGridHelper();
    public void Init(UMailListGridHelper.UpdateItemFunc funcUpdateItem)
    {
        m_Helper.Init(ScrollRangePanel, ScrollGrid, ListBoxItem, funcUpdateItem);
        m_Vec3RangePos = ScrollRangePanel.transform.localPosition;
    }


    public override void Update()
    {
        if (ScrollRangePanel == null)
        {
            return;
        }

        m_Helper.Update();

        // A squared distance above 5 means the panel moved more than about 2.24 units. A 3-unit
        // move gives 9 and triggers a redraw, while a 2-unit move gives 4 and does not.
        if (Vector3.SqrMagnitude(ScrollRangePanel.transform.localPosition - m_Vec3RangePos) > 5.0f)
        {
            m_Vec3RangePos = ScrollRangePanel.transform.localPosition;
            m_Helper.UpdateGridPosition();
        }
    }
    /// <summary>
    /// ChangePosition moves ScrollRangePanel itself, so storing its new position stops the distance
    /// check from redrawing a second time. The helper's own update flag already schedules one
    /// redraw.
    /// </summary>
    public override void ChangeItemPosition(int nIndex, int nCount)
    {
        m_Helper.ChangePosition(nIndex, nCount);
        m_Vec3RangePos = ScrollRangePanel.transform.localPosition;
    }
    public UMailListGridHelper GetGridHelper()
    {
        return m_Helper;
    }
}

public class UMailList : MonoBehaviour
{
    public UMailListListBox MailListListBox;
    public GameObject LeftButtonObject;
    public GameObject RightButtonObject;

    void Awake()
    {
        Init();
        MailListListBox.Init(UpdateItem);
    }

    void Start()
    {
        // Opens on page 0 once Awake has set up the helper.
        MailListListBox.ChangeItemPosition(0, Global.CurrentPlayerInfo.GetMessagePageCount());
    }

    void OnEnable()
    {

    }
    /// <summary>
    /// Last centred object seen; UpdateCurrentPage rebuilds the indicator only when the centre
    /// differs from it. CurrentCoc comes from ScrollGrid in Init, so ScrollGrid needs a
    /// UICenterOnChild.
    /// </summary>
    UICenterOnChild CurrentCoc;
    GameObject CurrentCocObj;
    UILabel CurrentPageLabel;
    void Update()
    {
        MailListListBox.Update();

        UpdateCurrentPage();
    }

    void UpdateCurrentPage()
    {
        if (CurrentCocObj != CurrentCoc.centeredObject)
        {
            CurrentPageLabel.text = "";
            CurrentCocObj = CurrentCoc.centeredObject;
            if (CurrentCocObj != null)
            {
                UMailListPageItem Item = CurrentCocObj.GetComponent<UMailListPageItem>();
                if (Item != null && Item.PageInfo != null)
                {
                    // One dot per page, filled for the centred page. With 4 pages and page index 2
                    // centred the label reads "○○●○".
                    for (int i = 0; i < Global.CurrentPlayerInfo.GetMessagePageCount(); i++)
                    {
                        if (i == Item.PageInfo.PageIndex)
                        {
                            CurrentPageLabel.text += "●";
                        }
                        else
                        {
                            CurrentPageLabel.text += "○";
                        }
                    }
                }
                // This also runs when the item has no page info, and SetPageButton then hides both
                // arrows.
                SetPageButton();
            }
        }
    }

    /// <summary>
    /// Returning false makes the helper free the object and forget the index, which is how drawing
    /// stops past the last page.
    /// </summary>
    bool UpdateItem(int index, GameObject itemObject)
    {
        MessagePageInfo info = Global.CurrentPlayerInfo.GetMessagePageData(index);
        if (info == null)
        {
            return false;
        }
        UMailListPageItem item = itemObject.GetComponent<UMailListPageItem>();
        if (item == null)
        {
            return false;
        }

        item.ChangeInfo(info);
        return true;
    }

    void Init()
    {
        UILabel[] Temp_Array = GetComponentsInChildren<UILabel>(true);
        for (int i = 0; i < Temp_Array.Length; i++)
        {
            switch (Temp_Array[i].name)
            {
                case "MailListTitleLabel":
                    Temp_Array[i].text = Global.GetUIText(Type_UIText.POST_TITLE_01);
                    break;
                case "MailListDescLabel":
                    Temp_Array[i].text = Global.GetUIText(Type_UIText.POST_TEXT_01);
                    break;

                case "AllRecvLabel":
                    Temp_Array[i].text = Global.GetUIText(Type_UIText.POST_BUTTON_02);
                    break;
                case "CurrentPageLabel":
                    CurrentPageLabel = Temp_Array[i];
                    break;
            }
        }

        // Init needs a child label named CurrentPageLabel, because it is used here without a null
        // check.
        CurrentPageLabel.text = "";
        CurrentCoc = MailListListBox.ScrollGrid.GetComponent<UICenterOnChild>();
    }

    #region Event Function
    public void OnClose()
    {
        NGUITools.SetActive(this.gameObject, false);
    }

    public void OnLeftButton()
    {
        // Records the centre before the jump, so UpdateCurrentPage redraws only if Recenter picks
        // another object. If the centre changes later, the per-frame Update picks that up.
        CurrentCocObj = CurrentCoc.centeredObject;
        if (CurrentCocObj != null)
        {
            UMailListPageItem temp = CurrentCocObj.GetComponent<UMailListPageItem>();
            // On the first page nothing moves, but the list is still recentred.
            if (temp != null && temp.PageInfo.PageIndex > 0)
            {
                MailListListBox.ChangeItemPosition(temp.PageInfo.PageIndex - 1, Global.CurrentPlayerInfo.GetMessagePageCount());
            }
            CurrentCoc.Recenter();
            UpdateCurrentPage();
        }
    }

    public void OnRightButton()
    {
        CurrentCocObj = CurrentCoc.centeredObject;
        if(CurrentCocObj != null)
        {
            UMailListPageItem temp = CurrentCocObj.GetComponent<UMailListPageItem>();
            if (temp != null && temp.PageInfo.PageIndex < Global.CurrentPlayerInfo.GetMessagePageCount() - 1)
            {
                MailListListBox.ChangeItemPosition(temp.PageInfo.PageIndex + 1, Global.CurrentPlayerInfo.GetMessagePageCount());
            }
            CurrentCoc.Recenter();
            UpdateCurrentPage();
        }
    }

    void SetPageButton()
    {
        // Hides the left arrow on the first page and the right arrow on the last one. With a
        // single page, index 0 equals count minus 1, so both are hidden.
        CurrentCocObj = CurrentCoc.centeredObject;
        if (CurrentCocObj != null)
        {
            UMailListPageItem temp = CurrentCocObj.GetComponent<UMailListPageItem>();
            if (temp != null && temp.PageInfo != null)
            {
                if (temp.PageInfo.PageIndex == 0)
                {
                    NGUITools.SetActive(LeftButtonObject, false);
                }
                else
                {
                    NGUITools.SetActive(LeftButtonObject, true);
                }

                if (temp.PageInfo.PageIndex == Global.CurrentPlayerInfo.GetMessagePageCount() - 1)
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

    public void OnAllRecv()
    {

        PlayerInfo pr = Global.CurrentPlayerInfo;

        List<MessageData> data = Global.CurrentPlayerInfo.messageList;
        // Messages whose MsgType is 300 are left out, and the ids of the rest replace
        // g_RecvMessageIndex on the player info.
        List<MessageData> filter = data.FindAll(d => d.MsgType != 300);
        pr.g_RecvMessageIndex = filter.Select(d => d.Id).ToList();

        if (Global.CurrentPlayerInfo.g_RecvMessageIndex != null && Global.CurrentPlayerInfo.g_RecvMessageIndex.Count > 0)
        {
            WaitNetworkManager.Instance.Show();
            // Only the first id is passed, with false; the full list stays in g_RecvMessageIndex.
            // The wait indicator is shown before sending.
            GameNetSendWrapperManager.Instance.SendMessageAcceptAll(Global.CurrentPlayerInfo.g_RecvMessageIndex[0], false);
        }
    }
    #endregion
}

public class UMailListGridHelper
{
    public delegate bool UpdateItemFunc(int index, GameObject itemObject);

    UpdateItemFunc m_UpdateItemFunc;

    GameObject m_Scroll;
    GameObject m_Content;
    GameObject m_ItemPrefab;

    UIGrid m_Grid;
    UIPanel m_Panel;
    UICenterOnChild m_COC;

    float m_fCellWidth;

    int m_nDrawCount;
    /// <summary>
    /// Index range drawn on the previous pass, or -1 before the first pass.
    /// </summary>
    int m_nFirstDraw = -1;
    int m_nLastDraw = -1;

    /// <summary>
    /// The first pass has no previous range to free, so it only allocates.
    /// </summary>
    bool m_bFristDraw = true;
    /// <summary>
    /// Starts true so the first Update draws, and ChangePosition sets it again.
    /// </summary>
    bool m_bUpdate = true;

    Vector4 m_Region;

    Vector3 m_ScrollFirstPosition;

    Vector2 m_Vec2ClipOffsetOrg;

    UObjectPool m_Pool = new UObjectPool();

    /// <summary>
    /// Maps each drawn page index to the pooled object that shows it.
    /// </summary>
    Dictionary<int, GameObject> m_DrawContainer = new Dictionary<int, GameObject>();

    public void Init(GameObject scroll, GameObject content, GameObject prefab, UpdateItemFunc func)
    {
        m_UpdateItemFunc = func;
        m_Scroll = scroll;
        m_Content = content;
        m_ItemPrefab = prefab;

        m_Grid = m_Content.GetComponent<UIGrid>();
        m_Panel = m_Scroll.GetComponent<UIPanel>();
        m_COC = m_Content.GetComponent<UICenterOnChild>();

        m_fCellWidth = m_Grid.cellWidth;
        m_Region = m_Panel.finalClipRegion;

        // Number of whole cells across the clip width, truncated. A width of 600 with 200-wide
        // cells gives 3, and a width of 500 gives 2.
        m_nDrawCount = (int)(m_Region.z / m_fCellWidth);
        m_ScrollFirstPosition = m_Scroll.transform.localPosition;

        m_Pool.Init(m_Content, m_ItemPrefab, 1);

        // Kept so ChangePosition can restore the clip offset after moving the panel.
        m_Vec2ClipOffsetOrg = m_Panel.clipOffset;
    }
    public void Clear()
    {
        if (m_Pool != null)
        {
            m_Pool.DeactiveAll();
        }
    }

    public void Update()
    {
        if (m_bUpdate == true)
        {
            UpdateGridPosition();
            m_bUpdate = false;
        }
    }
    public void UpdateGridPosition()
    {
        if (m_Scroll == null)
        {
            return;
        }

        float scrollPosX = m_Panel.finalClipRegion.x;
        // The centre x of the clip region divided by the cell width gives the base index. With x =
        // 450, a cell width of 200 and a draw count of 3, the result is 2 and the window runs from
        // 1 to 6. The last index is not limited to the page count, and UpdateItem rejects indices
        // beyond the data.
        int result = (int)(scrollPosX / m_fCellWidth);
        int redundancy = 1;

        int FirstIndex = result - redundancy;
        int LastIndex = result + m_nDrawCount + redundancy;

        if (FirstIndex < 0)
        {
            FirstIndex = 0;
        }

        List<int> punchKeys = new List<int>();
        List<int> punchIndex = new List<int>();

        if (m_bFristDraw == true)
        {
            m_bFristDraw = false;
            for (int i = FirstIndex; i <= LastIndex; i++)
            {
                punchIndex.Add(i);
            }
        }
        else
        {
            for (int i = FirstIndex; i <= LastIndex; i++)
            {
                punchIndex.Add(i);
            }

            // Indices drawn before that fall outside the new window go back to the pool.
            for (int i = m_nFirstDraw; i <= m_nLastDraw; i++)
            {
                if (i < FirstIndex || i > LastIndex)
                {
                    punchKeys.Add(i);
                }
            }
        }

        for (int i = 0; i < punchKeys.Count; ++i)
        {
            int key = punchKeys[i];

            if (!m_DrawContainer.ContainsKey(key))
            {
                continue;
            }

            m_Pool.FreeItem(m_DrawContainer[key]);

            m_DrawContainer.Remove(key);
        }

        for (int i = 0; i < punchIndex.Count; ++i)
        {
            int newIndex = punchIndex[i];
            GameObject itemObject = null;
            // An index that is still visible keeps its object; any other index gets one from the
            // pool.
            if (!m_DrawContainer.TryGetValue(newIndex, out itemObject))
            {
                itemObject = m_Pool.AllocItem();
            }

            if (itemObject == null)
            {
                continue;
            }

            if (m_UpdateItemFunc != null)
            {
                // When the fill callback rejects the index, its object is released and the index
                // is dropped, so it is not positioned or kept.
                if (!m_UpdateItemFunc(newIndex, itemObject))
                {
                    m_Pool.FreeItem(itemObject);
                    if (m_DrawContainer.ContainsKey(newIndex))
                    {
                        m_DrawContainer.Remove(newIndex);
                    }
                    continue;
                }
                else
                {
                    if (!NGUITools.GetActive(itemObject))
                    {
                        m_Pool.ReallocItem(itemObject);
                    }
                }
            }

            // Cells sit side by side, so index 3 with a width of 200 is placed at x 600.
            itemObject.transform.localPosition = new Vector3(m_fCellWidth * newIndex, 0, 0);

            if (!m_DrawContainer.ContainsKey(newIndex))
            {
                m_DrawContainer.Add(newIndex, itemObject);
            }
        }

        m_nFirstDraw = FirstIndex;
        m_nLastDraw = LastIndex;

        // Centres on a child when none is centred yet, for example after the first draw.
        if (m_COC.centeredObject == null)
        {
            m_COC.Recenter();
        }
    }

    public Dictionary<int, GameObject> GetDrawContainer()
    {
        return m_DrawContainer;
    }

    /// <summary>
    /// Refills every drawn index with current data and frees each object whose index no longer has
    /// data. It then checks whether the centred page is still in range.
    /// </summary>
    public void RefreshAll()
    {
        List<int> keys = new List<int>(m_DrawContainer.Keys);
        foreach(int key in keys)
        {
            if(m_UpdateItemFunc != null && m_UpdateItemFunc(key, m_DrawContainer[key]) == false)
            {
                m_Pool.FreeItem(m_DrawContainer[key]);
                if(m_DrawContainer.ContainsKey(key) == true)
                    m_DrawContainer.Remove(key);
            } 
        }

        if(m_COC.centeredObject != null)
        {
            UMailListPageItem centeredItem = m_COC.centeredObject.GetComponent<UMailListPageItem>();
            // Jumps back to the new last page when the centred page index lies past it, for example
            // after mail is claimed and the page count drops.
            if(centeredItem != null && Global.CurrentPlayerInfo.GetMessagePageCount() > 0 && centeredItem.PageInfo.PageIndex >= 0 && centeredItem.PageInfo.PageIndex > Global.CurrentPlayerInfo.GetMessagePageCount() - 1)
            {
                ChangePosition(Global.CurrentPlayerInfo.GetMessagePageCount() - 1, Global.CurrentPlayerInfo.GetMessagePageCount());
            }
        }
        
    }

    public void ChangePosition(int index, int maxItemCount)
    {
        if(m_Panel == null)
        {
            return;
        }

        int minIndex = index;
        int maxIndex = maxItemCount;
        if(minIndex > maxIndex)
        {
            maxIndex = minIndex;
        }
		
        // The minimum is index and the maximum is at least index, so the clamp always returns
        // index. Index 5 with count 3 gives bounds 5 and 5, and index 1 with count 3 gives 1.
        int tempResult = Mathf.Clamp(index, minIndex, maxIndex);

        float x = m_fCellWidth * tempResult;

        // Shifting the clip centre right by x while moving the panel left by x from its start
        // keeps the view on the cell at x. For index 2 with 200-wide cells, region.x is 400 and
        // the panel sits 400 left of its start.
        Vector4 region = m_Panel.finalClipRegion;
        region.x = x;
        region.y = 0;
        m_Panel.baseClipRegion = region;
        m_Panel.clipOffset = new Vector2(m_Vec2ClipOffsetOrg.x, m_Vec2ClipOffsetOrg.y);

        Vector3 pos = m_Scroll.transform.localPosition;
        pos.x = m_ScrollFirstPosition.x - x;
        pos.y = m_ScrollFirstPosition.y;
        m_Scroll.transform.localPosition = pos;

        m_COC.Recenter();
        // The helper redraws for the new position on its next Update.
        m_bUpdate = true;
    }
}
