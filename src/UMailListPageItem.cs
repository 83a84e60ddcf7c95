/*
 * Fills one page of mail rows from the page's list of received message IDs. It uses a fixed set of
 * row objects whose UMailListItem components Init caches in the same order.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 리스트 창 1개의 정보
/// </summary>
public class UMailListPageItem : MonoBehaviour 
{    
    public List<GameObject> MailListObject = null;


    MessagePageInfo m_PageInfo = null;

    public MessagePageInfo PageInfo
    {
        set { m_PageInfo = value; }
        get { return m_PageInfo; }
    }

    List<UMailListItem> m_UMailListItems = new List<UMailListItem>();

    void Awake()
    {
        Init();
    }    

    void Start()
    {
    }

    void Update()
    {
    }

    public void ChangeInfo(MessagePageInfo data)
    {
        if (data == null || PageInfo == data)
            return;

        PageInfo = data;
        // Rows beyond the ID count are hidden, and IDs beyond the row count are ignored. Example:
        // 5 rows and 3 IDs show rows 0 to 2 and hide rows 3 and 4.
        for (int i = 0; i < MailListObject.Count; i++)
        {
            if (i < PageInfo.RevicedIDver.Count)
            {
                NGUITools.SetActive(MailListObject[i], true);
                Protocol.MessageData tdata = Global.CurrentPlayerInfo.GetMessageData(PageInfo.RevicedIDver[i]);
                if (tdata != null)
                {
                    m_UMailListItems[i].ChangeInfo(tdata);
                }
            }
            else
            {
                NGUITools.SetActive(MailListObject[i], false);
            }
        }
    }    

    void Init()
    {
        for (int i = 0; i < MailListObject.Count; i++)
        {
            // Index i here matches MailListObject[i], which ChangeInfo relies on when it indexes
            // both lists together.
            m_UMailListItems.Add(MailListObject[i].GetComponent<UMailListItem>());
        }      
    }
}
