/*
 * One page of friends: a page index and a list of ID strings, which starts empty rather than null.
 */
using System.Collections.Generic;

public class FriendPageInfo
{
    int m_iIndex;
    List<string> m_sKakaoIDlist;

    public FriendPageInfo()
    {
        m_sKakaoIDlist = new List<string>();
    }

    public int PageIndex
    {
        get { return m_iIndex; }
        set { m_iIndex = value; }
    }

    public List<string> SendIDver
    {
        get { return m_sKakaoIDlist; }
        set { m_sKakaoIDlist = value; }
    }
}
