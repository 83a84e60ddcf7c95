/*
 * Shows due web-URL notices one at a time when the promote frame is entered, then changes to the
 * lobby frame. OnEnable starts the walk over the player's notice list, and NoticeIndex records the
 * position. Each Show*Popup call advances the index before deciding, and a skipped entry calls
 * ShowNoticePopup again at once. A shown notice pauses the walk until ShowNoticePopup is called
 * again. The due rules match SceneLogin's web-notice checks and use the same WebNotice plus ID
 * keys.
 */
using System;
using UnityEngine;

public class ScenePromote : MonoBehaviour
{
    /// <summary>
    /// Position of the next entry in storeNoticeTableList. It is never reset, so enabling the
    /// object again continues from where the walk stopped.
    /// </summary>
    int NoticeIndex = 0;
    public GameObject WebNoticePanel;
    WebNotification mWebNotice;
    
    private void Awake()
    {
        Global.LoadDesignTable();
        QualitySettings.vSyncCount = 0;
        Application.targetFrameRate = 40;
        Init();
        Global.BossGameMisssionCountReset();
        // -2 is Unity's SleepTimeout.SystemSetting value, which hands screen dimming back to the
        // device setting.
        Screen.sleepTimeout = -2;
    }
    
    // Use this for initialization
    private void Start()
    {
      
    }

    void OnEnable()
    {
        // OnEnable runs after Awake, so the panel is already hidden and cached when the walk
        // begins.
        ShowNoticePopup();
    }
    
    void OnGameQuitResult(bool result)
    {
        if (result == true)
        {
            GameQuit.Instance.GameQuitProcess();
        }
    }

    private void Init()
    {
        if (WebNoticePanel != null)
        {
            mWebNotice = WebNoticePanel.GetComponent<WebNotification>();
        }

        NGUITools.SetActive(WebNoticePanel, false);
    }
    
    public void ShowNoticePopup()
    {
        if (Global.CurrentPlayerInfo.storeNoticeTableList != null
            && Global.CurrentPlayerInfo.storeNoticeTableList.Count > 0
            && Global.CurrentPlayerInfo.storeNoticeTableList.Count > NoticeIndex)
        {
            // Only WebUrl entries are shown here; any other type is skipped by advancing the index
            // and recursing.
            if (Global.CurrentPlayerInfo.storeNoticeTableList[NoticeIndex].Type == Type_Notice.WebUrl)
            {
                Protocol.NoticeInfo Info = Global.CurrentPlayerInfo.storeNoticeTableList[NoticeIndex];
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
            // With the list null, empty or used up, control passes to the lobby frame.
            GameFrameManager.Instance.ChangeFrame(eFrame.FRAME_LOBBY, eScene.SCENE_LOAD);
        }
    }

    public void ShowEveryTimePopup(Protocol.NoticeInfo Info)
    {
        // Advanced first, so the next call looks at the following entry whether or not this one
        // shows. The panel gets the notice and its Message as URL content; a missing panel or
        // component skips to the next entry.
        NoticeIndex++;
        if (WebNoticePanel != null)
        {
            Global.SetActiveState(WebNoticePanel, true);
            WebNotification Web = WebNoticePanel.GetComponent<WebNotification>();
            if (Web != null)
            {
                Web.SetNotice(Info, true);
                Web.SetURLContent(Info.Message);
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
        NoticeIndex++;
        // Shown within the span when no time is saved under WebNotice plus the ID, or when the
        // saved time is at least a whole day old. Example: saved at 10:00 and checked at 09:59 the
        // next day gives Days 0, so the notice is skipped.
        if (IsSpanDay(Info) == true)
        {
            if (GameDataSerializeManager.HasKey("WebNotice" + Info.ID) == false)
            {
                if (WebNoticePanel != null)
                {
                    Global.SetActiveState(WebNoticePanel, true);
                    WebNotification Web = WebNoticePanel.GetComponent<WebNotification>();
                    if (Web != null)
                    {
                        Web.SetNotice(Info, true);
                        Web.SetURLContent(Info.Message);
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
                string lastTimeString = GameDataSerializeManager.GetString("WebNotice" + Info.ID);
                DateTime lastTime = DateTime.Parse(lastTimeString);
                TimeSpan diff = date - lastTime;
                if (diff.Days > 0)
                {
                    if (WebNoticePanel != null)
                    {
                        Global.SetActiveState(WebNoticePanel, true);
                        WebNotification Web = WebNoticePanel.GetComponent<WebNotification>();
                        if (Web != null)
                        {
                            Web.SetNotice(Info, true);
                            Web.SetURLContent(Info.Message);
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
        // Shown within the span only while no WebNotice key exists for this ID.
        if (IsSpanDay(Info) == true && GameDataSerializeManager.HasKey("WebNotice" + Info.ID) == false)
        {
            if (WebNoticePanel != null)
            {
                Global.SetActiveState(WebNoticePanel, true);
                WebNotification Web = WebNoticePanel.GetComponent<WebNotification>();
                if (Web != null)
                {
                    Web.SetNotice(Info, true);
                    Web.SetURLContent(Info.Message);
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

    private bool IsSpanDay(Protocol.NoticeInfo Info)
    {
        // Compares calendar dates only: a start of today passes; otherwise today must be after the
        // start and strictly before the end.
        string nowDateeString = string.Format("{0:d}", System.DateTime.Now);
        string startEventDateString = string.Format("{0:d}", Info.StartTime);
        string endEventDateString = string.Format("{0:d}", Info.EndTime);

        DateTime nowDate = DateTime.Parse(nowDateeString);
        DateTime startDate = DateTime.Parse(startEventDateString);
        DateTime endDate = DateTime.Parse(endEventDateString);

        if (startDate.CompareTo(nowDate) == 0)
        {
            return true;
        }
        else if (nowDate.CompareTo(startDate) == 1 && endDate.CompareTo(nowDate) == 1)
        {
            return true;
        }

        return false;
    }

    // Update is called once per frame
    private void Update()
    {
    
    }
}
