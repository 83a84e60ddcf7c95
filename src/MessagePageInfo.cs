/*
 * One page of messages: a page index and a list of received ID strings, which starts empty rather
 * than null.
 */
using System.Collections.Generic;

public class MessagePageInfo
{
    int m_iIndex;
    List<string> m_sKakaoIDlist;

    public MessagePageInfo()
    {
        m_sKakaoIDlist = new List<string>();
    }

    public int PageIndex
    {
        get { return m_iIndex; }
        set { m_iIndex = value; }
    }

    public List<string> RevicedIDver
    {
        get { return m_sKakaoIDlist; }
        set { m_sKakaoIDlist = value; }
    }
}
