/*
 * Holds one score record keyed by KakaoID; ClientFriendData.nScore searches a list of these by
 * KakaoID to find a friend's score.
 */
using UnityEngine;


public class ClientScoreData
{

    string mKakaoID;
    int mScore;

    public ClientScoreData()
    {

    }

    public string KakaoID
    {
        get { return mKakaoID; }
        set { mKakaoID = value; }
    }

    public string NickName { get; set; }
    public int RecordKillNum { get; set; }

    public int Score
    {
        get { return mScore; }
        set { mScore = value; }
    }

    
}
