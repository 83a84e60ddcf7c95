using UnityEngine;
using System;

/// <summary>
/// One messenger friend, with dates, recommend values and a profile image that is freed again after
/// a delay.
/// </summary>
public class ClientFriendData
{
    /*
        이미지가 다운로드 되었는지를 체크 합니다. 
    */
    public eImageDownloadState mImageDownloadState;
    /// <summary>
    /// Seconds counted since the image finished while the entry is chosen; reset on each check and
    /// after unloading.
    /// </summary>
    float m3Timer;
    
    string mKaKaoHello;
    string mKakaoID;
    int mFriendIndex;
    bool mFriend;

    UnityEngine.Texture2D mImageData;

    string mServerID;

    int mRemindTimer;
    int mRemindCount;

    System.DateTime mRemindDate;
    System.DateTime mLastAccessDate;

    System.DateTime mAddFriendDate;
    System.DateTime mUpdateDate;

    int mWeaponLoss;
    int mPetLoss;
    int mWeaponRecommend;
    int mPetRecommend;

    /*
        페트의 인덱스를 저장합니다. 
    */
    int mPetRecommandIndex;

    /*
        무기의 인덱스를 저장합니다. 
    */
    int mWeaponRecommandIndex;

    bool mIsChoice;
    bool mFriendLoad;
    /// <summary>
    /// Seconds an image may stay loaded; with 20, about 20 s of Update calls after End frees it.
    /// </summary>
    float mDestroyTime = 20f;

    
    /// <summary>
    /// Both weapon and pet start at loss 1101 and recommend 4171 until server values arrive.
    /// </summary>
    public ClientFriendData()
    {
        mIsChoice = false;
        // FriendLoad starts true, while Friend and IsChoice start false.
        mFriendLoad = true;
        mFriend = false;
        mWeaponLoss = 1101;
        mWeaponRecommend = 4171;
        mPetLoss = 1101;
        mPetRecommend = 4171;
        mPetRecommandIndex = 0;
    }

    public string KakaoHello
    {
        get { return mKaKaoHello; }
        set { mKaKaoHello = value; }
    }
    /*
        카카오 아이디를 가져오거나 세팅합니다. 
    */
    public string KakaoID
    {
        get { return mKakaoID; }
        set { mKakaoID = value; }
    }
    /*
        서버의 펫 추천 인덱스
    */
    public int PetRecommandIndex
    {
        get { return mPetRecommandIndex; }
        set { mPetRecommandIndex = value; } 
    }
    /*
        서버에 있는 아이디를 가져 옵니다. 
    */
    public string ServerID
    {
        get { return mServerID; }
        set { mServerID = value; }
    }
    /*
        이미지 아이콘을 가져 옵니다. 
    */
    public UnityEngine.Texture2D ImageData
    {
        get { return mImageData; }
        set { mImageData = value; }
    }
    /*
        친구 리스트에서의 인덱스
    */
    public int FriendIndex
    {
        get { return mFriendIndex; }
        set { mFriendIndex = value; }
    }
    /*
        리마인드 날짜입니다.
    */
    public System.DateTime RemindDate
    {
        get { return mRemindDate; }
        set { mRemindDate = value; }
    }
    /*
        친구가 마지막 접속한 시간입니다.
    */
    public System.DateTime LastAccessDate
    {
        get { return mLastAccessDate; }
        set { mLastAccessDate = value; }
    }
    /*
        친구가 추가된 시간 입니다.
    */
    public System.DateTime AddFriendDate
    {
        get { return mAddFriendDate; }
        set { mAddFriendDate = value; }
    }
    /*
        친구 관계 업데이트가 들어온 시간 입니다.
    */
    public System.DateTime UpdateDate
    {
        get { return mUpdateDate; }
        set { mUpdateDate = value; }
    }
    
    public int PetLoss
    {
        get { return mPetLoss; }
        set { mPetLoss = value; }
    }

    public int PetRecommend
    {
        get { return mPetRecommend; }
        set { mPetRecommend = value; }
    }

    public int WeaponLoss
    {
        get { return mWeaponLoss; }
        set { mWeaponLoss = value; }
    }

    public int WeaponRecommend
    {
        get { return mWeaponRecommend; }
        set { mWeaponRecommend = value; }
    }
    /*
        서버의 무기 추천 인덱스
    */
    public int WeaponRecommandIndex
    {
        get { return mWeaponRecommandIndex; }
        set { mWeaponRecommandIndex = value; }
    }
    /*
        리마인드 타이머 갯수
    */
    public int RemindTimer
    {
        get { return mRemindTimer; }
        set { mRemindTimer = value; }
    }

    public int RemindCount
    {
        get { return mRemindCount; }
        set { mRemindCount = value; }
    }

    public bool Friend
    {
        get { return mFriend; }
        set { mFriend = value; }
    }

    public bool IsChoice
    {
        get { return mIsChoice; }
        set { mIsChoice = value; }
    }

    public bool FriendLoad
    {
        get { return mFriendLoad;}
        set { mFriendLoad = value; }
    }
    /// <summary>
    /// Display name; the ranking reply and the friend lists fill it.
    /// </summary>
    public string NickName { get; set; }
    /// <summary>
    /// Address of the profile picture that GameImageDownloadManager loads into ImageData.
    /// </summary>
    public string ProfilURL { get; set; }
    /// <summary>
    /// 1-based place in the friend ranking, set when the list is sorted.
    /// </summary>
    public int Rank { get; set; }
    /// <summary>
    /// The friend's score on the selected stage, from the stage rank reply; 0 when the friend is not in it.
    /// </summary>
    public int StageRank { get; set; }
    /// <summary>
    /// The stage level the friend has reached; the stage map shows a friend's photo on the stage before it.
    /// </summary>
    public int Lv { get; set; }
    public int Character_ID { get; set; }
    public int best_grade_level { get; set; }
    public int grade_level { get; set; }
    public int Avatar_ID { get; set; }
    public int Avatar_Skin_ID { get; set; }
    public int WorldID { get; set; }
    public int nCurrentStageID { get; set; }
    public Protocol.UserInfo data { get; set; }
    /// <summary>
    /// When a heart (or invite, for an invite-list entry) was last sent; nextHeartFlag is the wait
    /// in seconds before the next one.
    /// </summary>
    public System.DateTime SentHeartDate { get; set; }
    public int nextHeartFlag { get; set; }
    /// <summary>
    /// True once the friend cannot be sent more (already sent or refused); the send buttons stay
    /// hidden.
    /// </summary>
    public bool mResSendHeart { get; set; }
    /// <summary>
    /// True for a friend who plays the game and so can receive hearts and gifts.
    /// </summary>
    public bool isConnected { get; set; }
    public bool isKakaoEnable { get; set; }
    public bool bIntrudeMultyplay { get; set; }

    /// <summary>The friend's score in the ranking the result screen shows (0 when not ranked).</summary>
    public int nScore
    {
        get
        {
            ClientScoreData score = Global.CurrentPlayerInfo.clientScoreList.Find(d => d.KakaoID == KakaoID);
            return score != null ? score.Score : 0;
        }
    }

    /*
        이미지 다운로드가 끝났는지 확인합니다.
    */
    public bool checkImageDataType()
    {
        m3Timer = 0f;
        if (mImageDownloadState == eImageDownloadState.End)
        {
            return true;
        }

        if (mImageDownloadState == eImageDownloadState.Download)
        {
            return false;
        }

        if (mImageDownloadState == eImageDownloadState.Start)
        {
            return false;
        }

        return false;
    }

    /// <summary>
    /// Call once per frame; it uses Time.deltaTime, so the countdown only runs while it is called.
    /// </summary>
    public void Update()
    {
        // Only chosen entries with a finished image count down; others keep their texture.
        if(mIsChoice == true)
        {
            if(mImageDownloadState == eImageDownloadState.End)
            {
                m3Timer += Time.deltaTime;
                if(m3Timer > mDestroyTime)
                {
                    // The texture is destroyed before the reference is cleared, and the state goes
                    // back to Start so a later download can run again.
                    UnityEngine.GameObject.Destroy(mImageData);
                    mImageData = null;
                    mImageDownloadState = eImageDownloadState.Start;
                    m3Timer = 0;
                    UnityEngine.Debug.Log("KakaoImage UnLoad");
                }
            }
        }
    }
}
