/*
 * One page of the invite list: a page index and a list of ID strings, created empty through the
 * SendIDver setter.
 */
using System.Collections.Generic;

public class InviteFriendPageInfo
{
    int m_iIndex;
    List<string> m_sKakaoIDlist;

    public InviteFriendPageInfo()
    {
        SendIDver = new List<string>();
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
