/*
 * Runs the lobby's shared pop-ups and store refreshes. Awake caches the optional pop-up components
 * and the lobby scene. Start then either walks the server notice list, or, when the current frame
 * is the game frame, shows the tutorial result or reopens a store. The walk keeps its place in
 * NoticeIndex: each Show*Popup call advances it first, a skipped entry calls ShowNoticePopup again
 * at once, and a shown pop-up pauses the walk until ShowNoticePopup is called again. The remaining
 * methods rebuild player store lists, refresh the top bar and open pop-ups for server responses.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class SceneLobbyCommon : BaseScene 
{
    public GameObject TextNoticeObject;		
    public GameObject TopInfoObject;		
    public GameObject AttendanceObject;		
    public GameObject InviteObject;			
    public GameObject SurpriseObject;		
    public GameObject CouponEventObject;

   	/// <summary>
   	/// Position of the next entry to examine in storeNoticeTableList. It is private and only ever
   	/// incremented, so each entry is looked at once per instance of this component.
   	/// </summary>
   	private int NoticeIndex = 0;
   	/// <summary>
   	/// Lobby scene found in Init. The two store-update methods reach the lobby's store UIs through
   	/// it and check it for null first.
   	/// </summary>
   	private SceneLobby lobby = null;

    /// <summary>
    /// Set by Init from the matching GameObject fields; each stays null when its object is not
    /// assigned.
    /// </summary>
    public UTopInfo mTopInfo { get; protected set; }
    public UNoticeAttendanceCardEventResult mNoticeAttendanceCardEvent { get; protected set; }
    public UNoticeEventInvite mNoticeEventInvite { get; protected set; }
    public UNoticeText mUNoticeText { get; protected set; }
    public UNoticeEvent mUNoticeEvent { get; protected set; }
    public UCouponEvent mUCouponEvent { get; protected set; }

    #region MonoBehaviour Event Method
    // Use this for initialization
    void Awake () 
    {
        Init();
    }
    
    void Start () 
    {
        PopupManager.Instance.ShowPopup();
        
        // Coming from any frame other than the game frame starts the notice walk. Coming back from
        // the game instead shows the tutorial result event, or opens the store whose ID the lobby
        // holds in m_curStoreId.
        if(GameFrameManager.Instance.GetFrameIndex() != eFrame.FRAME_GAME)
        {
            ShowNoticePopup();
        }
        else
        {
            if(Global.IsTutorial)
                lobby.ShowGameResultEvent();
            else
            {
                // Looks the lobby up again here, and skips opening the store when none is found.
                SceneLobby lobby = Global.FindLobbyScene();
                if(null != lobby)
                    Global.OpenStore(lobby.m_curStoreId);
            }
        }
    }	
    
    // Update is called once per frame
    void Update () 
    {
        
    }
    #endregion
    
    #region Private Method
    void Init()
    {
        // Each object is optional: a missing one leaves its property null, and the methods below
        // that use a property check it before calling into it.
        if(TopInfoObject != null)
        {
            mTopInfo = TopInfoObject.GetComponent<UTopInfo>();
        }

        if(AttendanceObject != null)
        {
            mNoticeAttendanceCardEvent = AttendanceObject.GetComponent<UNoticeAttendanceCardEventResult>();
        }

        if(TextNoticeObject != null)
        {
            mUNoticeText = TextNoticeObject.GetComponent<UNoticeText>();
        }

        if(InviteObject != null)
        {
            mNoticeEventInvite = InviteObject.GetComponent<UNoticeEventInvite>();
        }

        if(SurpriseObject != null)
        {
            mUNoticeEvent = SurpriseObject.GetComponent<UNoticeEvent>();
        }

        if(CouponEventObject != null)
        {
            mUCouponEvent = CouponEventObject.GetComponent<UCouponEvent>();
        }

        lobby = Global.FindLobbyScene();
    }

    private bool StationSpanCheck(Protocol.NoticeInfo Info)
    {
        // Formatting each time with the short-date pattern and parsing it back drops the time of
        // day, so the comparisons below work on calendar days only.
        string nowDateString = string.Format("{0:d}", System.DateTime.Now);
        string startEventDateString = string.Format("{0:d}", Info.StartTime);
        string endEventDateString = string.Format("{0:d}", Info.EndTime);

        DateTime nowDate = DateTime.Parse(nowDateString);
        DateTime startDate = DateTime.Parse(startEventDateString);
        DateTime endDate = DateTime.Parse(endEventDateString);

        // True when the event starts today, or when today is after the start and strictly before
        // the end. Example: with a start on the 3rd and an end on the 10th, the 3rd, 5th and 9th
        // pass. The 2nd fails, and so does the 10th, because the end date itself must still lie in
        // the future.
        if(startDate.CompareTo(nowDate) == 0)
        {
            return true;
        }
        else if(nowDate.CompareTo(startDate) == 1 && endDate.CompareTo(nowDate) == 1)
        {
            return true;
        }

        return false;
    }
    #endregion

    #region Public Method
    /// <summary>
    /// Update TopInfo
    /// </summary>
    public void UpdateTopInfo()
    {
        if(mTopInfo != null)
        {
            mTopInfo.UpdateGoldUI();
        }
    }
        
    // The top bar's currencies and its event icon.
    public void RefreshAll()
    {
        UpdateTopInfo();
        UpdateTopEventCheck();
    }

    //Check Top Event Button
    public void UpdateTopEventCheck()
    {
        if(mTopInfo != null)
        {
            mTopInfo.CheckEventIcon();
        }
    }

    //Making Random Package
    public void UpdateEventStore()
    {
        // Cleared first, so repeated calls rebuild the list instead of appending duplicates. With
        // a null ID list the list stays empty, and the flag below becomes false.
        Global.CurrentPlayerInfo.StoreListSurprise.Clear();
        if(Global.CurrentPlayerInfo.goldStoreItemIDList != null)
        {
            for( int i = 0; i < Global.CurrentPlayerInfo.goldStoreItemIDList.Count; i++)
            {
                int packageID = Global.CurrentPlayerInfo.goldStoreItemIDList[i];	
                DBC_Store_List packageData = DBC_Store_List.GetById(packageID);
                const int OS = 1;					
                // Keeps only IDs that resolve to a store row marked as a surprise package whose OS
                // field equals the constant above. IDs with no row are skipped.
                if(packageData != null && packageData.SurpriseFlag == true && packageData.OS == OS)
                {
                    Global.CurrentPlayerInfo.StoreListSurprise.Add(packageData);	
                }
            }
        }
        // The lobby offers the event store while the store list holds a surprise package.
        Global.CurrentPlayerInfo.m_bIsEventStore = Global.CurrentPlayerInfo.StoreListSurprise.Count > 0;

        if(null != lobby && lobby.UIEventStore != null)
        {
            lobby.UIEventStore.SetInfo();
        }
    }
  
  	//Making Assault PakageList
	public void UpdateBeginerSetStore()
	{
		// Rebuilt from scratch, the list holds just the one row looked up by StepID, whether or
		// not that ID appears in goldStoreItemIDList. When the ID list is null, the list stays
		// empty and isShowBeginerSetItems keeps its previous value.
		Global.CurrentPlayerInfo.StoreListBeginner.Clear();
		if(Global.CurrentPlayerInfo.goldStoreItemIDList != null)
		{
			const int StepID = 52;			//초보자 패키지 StepID 등록된게 해당 StoreID밖에 없음..
			DBC_Store_List packageData = DBC_Store_List.GetById(StepID);
			Global.CurrentPlayerInfo.StoreListBeginner.Add(packageData);	
			// The lobby offers the beginner package while the store list holds it.
			Global.CurrentPlayerInfo.isShowBeginerSetItems = Global.CurrentPlayerInfo.goldStoreItemIDList.Contains(StepID);
		}
        
        if(null != lobby && lobby.UIBeginerSetStore != null)
        {
            lobby.UIBeginerSetStore.SetInfo();
        }
	}
    
    //서버 넘버링 순서대로 공지 팝업 출력
    public void ShowNoticePopup()
    {
        // Guards against a null or empty list and marks the end of the walk: once NoticeIndex
        // reaches Count, the else branch runs the tutorial check instead.
        if(Global.CurrentPlayerInfo.storeNoticeTableList != null
            && Global.CurrentPlayerInfo.storeNoticeTableList.Count > 0
            && Global.CurrentPlayerInfo.storeNoticeTableList.Count > NoticeIndex)
        {
            // Only Notice and Event entries are shown here. Other types are skipped by advancing
            // the index and recursing, so a run of skipped entries recurses once per entry.
            if(Global.CurrentPlayerInfo.storeNoticeTableList[NoticeIndex].Type == Type_Notice.Notice
                || Global.CurrentPlayerInfo.storeNoticeTableList[NoticeIndex].Type == Type_Notice.Event)
            {
                Protocol.NoticeInfo Info = Global.CurrentPlayerInfo.storeNoticeTableList[NoticeIndex];
                Debug.Log(Info.Message);
                switch (Info.Show)
                {
                    case Type_NoticeShow.EveryTime:
                        ShowEveryTimePopup(Info);
                        break;
                        
                    case Type_NoticeShow.OnceADay:
                        ShowOnceADayPopup(Info);
                        break;
                        
                    case Type_NoticeShow.OnlyOne:
                        ShowOnlyOnePopup(Info);
                        break;
                }
            }
            else
            {
                NoticeIndex++;
                ShowNoticePopup();
            }
        }
        else 
        {
            // With no saved step, the default 0 is below 2, so the tutorial starts.
            if(GameDataSerializeManager.GetInt("TutorialStateStep", 0) < 2)
            {
                GameStartTutorial.Instance.StartTutorial();
            }
        }
    }
    
    //Notice
    public void ShowEveryTimePopup(Protocol.NoticeInfo Info)
    {
        // The index is advanced before anything is shown, so the next ShowNoticePopup call looks
        // at the following entry whichever path runs. A missing panel or UNoticeText component
        // moves straight on to that entry.
        NoticeIndex++;
        if(TextNoticeObject != null)
        {
            Global.SetActiveState(TextNoticeObject, true);
            UNoticeText text = TextNoticeObject.GetComponent<UNoticeText>();
            
            if(text != null)
            {
                text.ShowPopup(Info, true);
            }
            else
            {
                ShowNoticePopup();
            }
        }
        else
        {
            ShowNoticePopup();
        }
    }
    
    public void ShowOnceADayPopup(Protocol.NoticeInfo Info)
    {
        // A OnceADay notice shows only within its date span, and then only when no time is saved
        // under NoticeTextPopup plus the notice ID, or when the saved time is at least a whole day
        // old.
        NoticeIndex++;
        if(StationSpanCheck(Info) == true)
        {
            if(GameDataSerializeManager.HasKey("NoticeTextPopup"+Info.ID)==false)
            {
                if(TextNoticeObject != null)
                {
                    Global.SetActiveState(TextNoticeObject, true);
                    UNoticeText text = TextNoticeObject.GetComponent<UNoticeText>();
                    if(text != null)
                    {
                        text.ShowPopup(Info, true);
                    }
                    else
                    {
                        ShowNoticePopup();
                    }
                }
                else
                {
                    ShowNoticePopup();
                }
            }
            else
            {
                DateTime date = System.DateTime.Now;
                string lastTimeString = GameDataSerializeManager.GetString("NoticeTextPopup"+Info.ID);
                DateTime lastTime = DateTime.Parse(lastTimeString);
                TimeSpan diff = date - lastTime;
                // TimeSpan.Days counts whole days only. Example: a time saved at 09:00 yesterday,
                // checked now at 08:30, gives 23.5 hours, so Days is 0 and the notice is skipped.
                // From 09:00 onward Days is 1 and the notice shows.
                if(diff.Days > 0)
                {
                    if(TextNoticeObject != null)
                    {
                        Global.SetActiveState(TextNoticeObject, true);
                        UNoticeText text = TextNoticeObject.GetComponent<UNoticeText>();

                        if(text != null)
                        {
                            text.ShowPopup(Info, true);
                        }
                        else
                        {
                            ShowNoticePopup();
                        }
                    }
                    else
                    {
                        ShowNoticePopup();
                    }
                }
                else
                {
                    ShowNoticePopup();
                }
            }
        }
        else
        {
            ShowNoticePopup();
        }
    }
    
    public void ShowOnlyOnePopup(Protocol.NoticeInfo Info)
    {
        NoticeIndex++;
        // An OnlyOne notice shows within its date span while no value is saved under
        // NoticeTextPopup plus the ID; once that key exists, the notice is skipped.
        if(StationSpanCheck(Info) == true && GameDataSerializeManager.HasKey("NoticeTextPopup"+Info.ID)==false)
        {
            if(TextNoticeObject != null)
            {
                Global.SetActiveState(TextNoticeObject, true);
                UNoticeText text = TextNoticeObject.GetComponent<UNoticeText>();
                if(text != null)
                {
                    text.ShowPopup(Info, true);
                }
                else
                {
                    ShowNoticePopup();
                }
            }
            else
            {
                ShowNoticePopup();
            }
        }
        else
        {
            ShowNoticePopup();
        }
    }
    
    //출석 결과
    public void ServerResultCheckIn(Protocol.RES_CheckIn res_checkin)
    {
        // The attendance object is activated even when its component is missing. CheckInResult and
        // CheckInKeep reach the card only when the component exists.
        Global.SetActiveState(AttendanceObject, true);
        if(mNoticeAttendanceCardEvent != null)
        {
            mNoticeAttendanceCardEvent.SetInfo(res_checkin.CheckInResult, res_checkin.CheckInKeep);
        }
    }
    
    public void ServerResultInvite(Protocol.RES_Invite res_invite)
    {
        // Finds the first reward row whose Invitation_Count equals the server's invite count. Only
        // that row opens the invite pop-up and sends the check request; when no row matches,
        // nothing is shown and nothing is sent.
        List<DBC_Invitation_Reward> invite_reward = DBC_Invitation_Reward.Select();
        foreach(DBC_Invitation_Reward obj in invite_reward)
        {
            if(obj.Invitation_Count == res_invite.InviteCount)
            {
                Global.SetActiveState(InviteObject, true);
                if(mNoticeEventInvite != null)
                {
                    mNoticeEventInvite.SetInfo(obj, res_invite.InviteCount);
                }
                
                GameNetSendWrapperManager.Instance.SendCheck();
                break;
            }
        }
    }

    public void OpenCouponEvent()
    {
        Global.SetActiveState(CouponEventObject, true);
    }
    #endregion
}
