/*
 * Links a ranking position to a score record and a friend record; both ID methods read through
 * mClientFriendData, so it must be set first.
 */
using UnityEngine;


public class ClientUserScoreInfo
{

    public int mRanking;
    public ClientScoreData mClientScoreData;
    public ClientFriendData mClientFriendData;

    public ClientUserScoreInfo()
    {
       
    }

    public string fnGetKakaoID()
    {
        return mClientFriendData.KakaoHello;
    }

    public bool fnCheckUserScoreInfo()
    {
        // Uses plain string equality, so two null values also count as a match.
        if(fnGetKakaoID() == Global.CurrentPlayerInfo.kakaoID)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    public string GetKakaoID()
    {
        return fnGetKakaoID();
    }
}
