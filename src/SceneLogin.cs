/*
 * Runs the login scene from start-up to the hand-off to the next frame. Awake sets frame and sleep
 * settings, loads the design table and checks reachability: it either sends a version request or
 * offers only a quit. It also initializes player info and hides every panel. StartGame then gates
 * login on saved terms acceptance, and CheckLogin picks a login path from the saved login_type.
 * The panel methods switch which panel is visible. The nickname and recommender confirmations
 * chain into SendAuth, and OnTouchSceen picks the promote frame when a web notice is due,
 * otherwise the lobby frame.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class SceneLogin : BaseScene 
{
    #region Public Member
    /// <summary>
    /// Opening tweens. Init disables each one so none starts on load, and OpenningStart plays every
    /// one forward.
    /// </summary>
    public List<TweenPosition> AniTweenAniList = new List<TweenPosition>();

    public GameObject BGMObject;

    public GameObject TermsPanel;
    public GameObject TouchPanel;
    public GameObject NickPanel;
    public GameObject RecommendationNamePanel;

    public GameObject LoginPCPanel;
    public GameObject LoginAndroidPanel;
    public GameObject LoginIOSPanel;

    public GameObject InitStateObject;
    #endregion

    #region Private Member
    /// <summary>
    /// UTerms component of TermsPanel, cached by Init. It stays null when TermsPanel is unassigned,
    /// and every use checks it.
    /// </summary>
    private UTerms TermsScript = null;

    private static Dictionary<string, int> bodiesAndHeadsData;
    private static Dictionary<string, int> runningManData;

    #endregion

    #region Public Property
    public bool DesignTableLoadComplete { get; set; }
    #endregion 
    
    #region MonoBehaviour Event Method
    // Use this for initialization
    void Awake () 
    {
        // vSync is turned off because Unity ignores targetFrameRate while vSyncCount is non-zero;
        // the cap then holds at 40 frames per second.
        QualitySettings.vSyncCount = 0;
        Application.targetFrameRate = 40;
        // -1 is Unity's SleepTimeout.NeverSleep value, which keeps the screen from dimming on this
        // scene.
        Screen.sleepTimeout = -1;
        // The database is opened before Init, because Init fills labels with Global.GetUIText.
        Global.LoadDesignTable();
        CheckNetwork();
        //Notice Init
        Global.CurrentPlayerInfo.Init();
        
        Init();

        // Only the start prompt is visible after Awake. The platform login panels stay hidden
        // until CheckLogin or an Active* method picks one.
        NGUITools.SetActive(InitStateObject, true);
        
        NGUITools.SetActive(LoginPCPanel,false);
        NGUITools.SetActive(LoginAndroidPanel,false);
        NGUITools.SetActive(LoginIOSPanel,false);
    }
    
    void Start () 
    {
        PlayBGM();
    }

    //처음화면 로그인 문구Active
    public void StartGame()
    {
        // Hides the start prompt, then goes on to the terms gate and login.
        NGUITools.SetActive(InitStateObject, false);
        StartLogin();
    }

    private void PlayBGM()
    {
        if (Global.IsPlayBGM)
        {
            GameObject tempGameObject = null;
            if( BGMObject != null)
            {
                // AddChild instantiates the BGM prefab under this scene object; its audio, when
                // present, is set to loop and started. Nothing plays while Global.IsPlayBGM is
                // false.
                tempGameObject = NGUITools.AddChild(gameObject,BGMObject);
            }
            
            if(tempGameObject != null && tempGameObject.audio != null)
            {
                tempGameObject.audio.loop = true;
                tempGameObject.audio.Play();
            }
        }
    }
    
    public void StartLogin()
    {
        // When the terms are not yet accepted, CheckTerms has already shown the terms panel, and
        // login resumes from OnTermsOK instead.
        if(CheckTerms())
        {
            SetInitLogin();
        }
    }

    public void ReadyLobby()
    {
        NGUITools.SetActive(TouchPanel, true);
        NGUITools.SetActive(TermsPanel, false);
        NGUITools.SetActive(NickPanel, false);
        NGUITools.SetActive(RecommendationNamePanel, false);
        NGUITools.SetActive(LoginPCPanel, false);
        NGUITools.SetActive(LoginAndroidPanel, false);
        NGUITools.SetActive(LoginIOSPanel, false);
        NGUITools.SetActive(InitStateObject, false);
    }

    public void OnTouchSceen()
    {
        // CheckNoticePromote runs first, and a true result skips the web link check. Either check
        // being true leads to the promote frame.
        if(CheckNoticePromote() || CheckWebLinkNotice() == true)
        {
            GameFrameManager.Instance.ChangeFrame(eFrame.FRAME_PROMOTE, eScene.SCENE_LOAD);
        }
        else
        {
            GameFrameManager.Instance.ChangeFrame(eFrame.FRAME_LOBBY, eScene.SCENE_LOAD);
        }
    }

    //웹 링크 버튼
    private bool CheckWebLinkNotice()
    {
        // With the one-day flag unset (default false), the link notice is always due. With the
        // flag set, it is due only once a whole day has passed since WebLinkNoticeCloseTime.
        // Example: closed at 20:00, then checked at 19:00 the next day, gives 23 hours, so Days is
        // 0 and it is not due.
        if (GameDataSerializeManager.GetBool("WebLinkNoticeOneDay", false) == true)
        {
            DateTime date = System.DateTime.Now;
            string lastTimeString = GameDataSerializeManager.GetString("WebLinkNoticeCloseTime");
            DateTime lastTime = DateTime.Parse(lastTimeString);
            TimeSpan diff = date - lastTime;
            if (diff.Days > 0)
            {
                return true;
            }
        }
        else
        {
            return true;
        }

        return false;
    }
    
    //서버 홍보 공지
    private bool CheckNoticePromote()
    {
        // A null list means no web notice; an empty list also falls through the loop to false.
        if (Global.CurrentPlayerInfo.storeNoticeTableList == null)
        {
            return false;
        }
        
        for (int i = 0; i < Global.CurrentPlayerInfo.storeNoticeTableList.Count; i++ )
        {
            // Only WebUrl entries count, and the first one whose show rule passes returns true.
            // The rules below use the same WebNotice plus ID keys and date span that ScenePromote
            // checks before showing a notice.
            if (Global.CurrentPlayerInfo.storeNoticeTableList[i].Type == Type_Notice.WebUrl)
            {
                Protocol.NoticeInfo Info = Global.CurrentPlayerInfo.storeNoticeTableList[i];
                switch (Info.Show)
                {
                    case Type_NoticeShow.EveryTime:
                        if (ShowEveryTimePopup(Info) == true)
                        {
                            return true;
                        }
                        break;

                    case Type_NoticeShow.OnceADay:
                        if (ShowOnceADayPopup(Info) == true)
                        {
                            return true;
                        }
                        break;

                    case Type_NoticeShow.OnlyOne:
                        if (ShowOnlyOnePopup(Info) == true)
                        {
                            return true;
                        }
                        break;
                }
            }
        }

        return false;
    }
    
    private bool ShowEveryTimePopup(Protocol.NoticeInfo Info)
    {
        // An EveryTime web notice always qualifies, so one such entry in the list always sends the
        // player to the promote frame.
        return true;
    }
    
    private bool ShowOnceADayPopup(Protocol.NoticeInfo Info)
    {
        // Due within the date span when no time is saved under WebNotice plus the ID, or when the
        // saved time is at least a whole day old.
        if(IsSpanDay(Info) == true )
        {
            if (GameDataSerializeManager.HasKey("WebNotice" + Info.ID) == false)
            {
                return true;
            }
            else
            {
                DateTime date = System.DateTime.Now;
                string lastTimeString = GameDataSerializeManager.GetString("WebNotice" + Info.ID);
                DateTime lastTime = DateTime.Parse(lastTimeString);
                TimeSpan diff = date - lastTime;
                if (diff.Days > 0)
                {
                    return true;
                }
            }
        }
            
        return false;
    }
    
    private bool ShowOnlyOnePopup(Protocol.NoticeInfo Info)
    {
        // Due within the date span only while no value exists under WebNotice plus the ID.
        if (IsSpanDay(Info) == true && (GameDataSerializeManager.HasKey("WebNotice" + Info.ID) == false))
        {
            return true;
        }
            
        return false;
    }

    private bool IsSpanDay(Protocol.NoticeInfo Info)
    {
        // Short-date formatting and parsing back strips the time of day. True when the start date
        // is today, or when today is after the start and before the end date. Example: a span from
        // the 1st to the 4th passes from the 1st to the 3rd and fails on the 4th.
        string nowDateeString = string.Format("{0:d}", System.DateTime.Now);
        string startEventDateString = string.Format("{0:d}", Info.StartTime);
        string endEventDateString = string.Format("{0:d}", Info.EndTime);

        DateTime nowDate = DateTime.Parse(nowDateeString);
        DateTime startDate = DateTime.Parse(startEventDateString);
        DateTime endDate = DateTime.Parse(endEventDateString);

        if(startDate.CompareTo(nowDate) == 0)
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
    void Update () 
    {

    }
    #endregion
    
    #region Private Method

    private bool CheckTerms()
    {
        // A missing TermsOK key reads as false, so a first launch shows the terms panel with its
        // web view and hides the touch, nickname and recommender panels.
        bool result = GameDataSerializeManager.GetBool("TermsOK", false);
        if (result == false)
        {
            NGUITools.SetActive(TermsPanel, true);
            NGUITools.SetActive(TouchPanel, false);
            NGUITools.SetActive(NickPanel, false);
            NGUITools.SetActive(RecommendationNamePanel, false);

            if (TermsScript != null)
            {
                TermsScript.ActivateWebView();
            }
        }

        return result;
    }

    //BackKey Deleaget
    private void OnGameQuitResult(bool result)
    {
        // Quits only when the confirmation box returns true; any other answer leaves the game
        // running.
        if (result == true)
        {
            GameQuit.Instance.GameQuitProcess();
        }
    }

    public void OnTermsOK()
    {
        if (TermsScript != null)
        {
            // Without confirmation, a message box asks again and the panel stays open. With
            // confirmation, TermsOK is saved so later launches pass CheckTerms, and login
            // continues. With a null TermsScript the button does nothing.
            if (TermsScript.IsConfirm() == false)
            {
                UCommonMessageBoxTypeA.Instance.SendMsg(Global.GetUIText(Type_UIText.CONTRACT_POPUP_02), UCommonMessageBoxTypeA.eMessageType.Message_OK, null);
            }
            else
            {
                GameDataSerializeManager.SetBool("TermsOK", true);
                NGUITools.SetActive(TermsPanel, false);
                SetInitLogin();
            }
        }        
    }

    //오프닝 연출 시작 시점이 명확치 않아
    //에니메이션이 플레이 되다보니 오프닝이 짤림.
    //BaseScene의 Awake()에서 Enable false 해서
    //씬이 로드된후 바로 시작하지 않음
    private void Init()
    {
        if(TermsPanel != null)
        {
            TermsScript = TermsPanel.GetComponent<UTerms>();
        }

		// Disabled here so that nothing moves until OpenningStart calls PlayForward.
		for(int i = 0; i < AniTweenAniList.Count; i++)
        {
            if(AniTweenAniList[i] != null)
            {
                AniTweenAniList[i].enabled = false;
            }
        }

        // Fills the prompt's InitStateLabel child with UI text. This needs InitStateObject to be
        // assigned, and the design table loaded before Init.
        UILabel[] Labels = InitStateObject.GetComponentsInChildren<UILabel>();
        for (int idx = 0; idx < Labels.Length; ++idx)
        {
            switch (Labels[idx].name)
            {
                case "InitStateLabel":
                    Labels[idx].text = Global.GetUIText(Type_UIText.UI_TEXT_19);
                break;
            }
        }

        NGUITools.SetActive(TermsPanel, false);
        NGUITools.SetActive(TouchPanel, false);
        NGUITools.SetActive(NickPanel, false);
        NGUITools.SetActive(RecommendationNamePanel, false);
    }
    
    public void SetInitLogin()
    {
        // Closes the terms web view before any login UI appears.
        if (TermsScript != null)
        {
            TermsScript.DeactivateWebView();
        }
        CheckLogin();
    }

    public void SetNickName()
    {
        NGUITools.SetActive(TermsPanel, false);
        NGUITools.SetActive(TouchPanel, false);
        NGUITools.SetActive(NickPanel, true);
        NGUITools.SetActive(RecommendationNamePanel, false);

        NGUITools.SetActive(LoginPCPanel, false);
        NGUITools.SetActive(LoginAndroidPanel, false);
        NGUITools.SetActive(LoginIOSPanel, false);
        NGUITools.SetActive(InitStateObject, false);
    }

    public void SetRecommendationName()
    {
        NGUITools.SetActive(TermsPanel, false);
        NGUITools.SetActive(TouchPanel, false);
        NGUITools.SetActive(NickPanel, false);
        NGUITools.SetActive(RecommendationNamePanel, true);

        NGUITools.SetActive(LoginPCPanel, false);
        NGUITools.SetActive(LoginAndroidPanel, false);
        NGUITools.SetActive(LoginIOSPanel, false);
        NGUITools.SetActive(InitStateObject, false);
    }

    /// <summary>
    /// Each Active* method shows exactly one platform login panel and hides the other two and the
    /// start prompt. The terms, touch, nickname and recommender panels are left as they are.
    /// </summary>
    public void ActiveLoginAndroid()
    {
        NGUITools.SetActive(LoginPCPanel, false);
        NGUITools.SetActive(LoginAndroidPanel, true);
        NGUITools.SetActive(LoginIOSPanel, false);
        NGUITools.SetActive(InitStateObject, false);
    }

    public void ActiveLoginIOS()
    {
        NGUITools.SetActive(LoginPCPanel, false);
        NGUITools.SetActive(LoginAndroidPanel, false);
        NGUITools.SetActive(LoginIOSPanel, true);
        NGUITools.SetActive(InitStateObject, false);
    }

    public void ActiveLoginPC()
    {
        NGUITools.SetActive(LoginPCPanel, true);
        NGUITools.SetActive(LoginAndroidPanel, false);
        NGUITools.SetActive(LoginIOSPanel, false);
        NGUITools.SetActive(InitStateObject, false);
    }

    public void SuccessNickName(string nickName)
    {
        // The nickname is stored on the player only when Global.GameClear is set. The message
        // places the nickname into the UI_TEXT_01 format, and closing the message opens the
        // recommender step.
        if(Global.GameClear)
        {
            Global.CurrentPlayerInfo.nickName = nickName;
        }
        string msg = string.Format(Global.GetUIText(Type_UIText.UI_TEXT_01), nickName);
        UCommonMessageBoxTypeA.Instance.SendMsg(msg, UCommonMessageBoxTypeA.eMessageType.Message_OK, OnResultNickName);

        NGUITools.SetActive(NickPanel, false);
    }
    
    public void SuccessRecommendationName()
    {
        // Closing this message calls OnResultRecommend, which sends Auth.
        UCommonMessageBoxTypeA.Instance.SendMsg(Global.GetUIText(Type_UIText.UI_TEXT_197), UCommonMessageBoxTypeA.eMessageType.Message_OK, OnResultRecommend);
        NGUITools.SetActive(RecommendationNamePanel, false);
    }
    
    /// <summary>
    /// Whatever the result of the message box, the nickname's confirmation opens the recommender step and the
    /// recommender's sends Auth.
    /// </summary>
    private void OnResultNickName(bool result)
    {
        SetRecommendationName();
    }
    
    private void OnResultRecommend(bool result)
    {
        GameNetSendWrapperManager.Instance.SendAuth();
    }

    public void OpenningStart()
    {
		for(int i = 0; i < AniTweenAniList.Count; i++)
        {
            AniTweenAniList[i].PlayForward();
        }
        
        // Finds the opening actors by object name and starts their OpennigManager; nothing happens
        // when either the object or the component is missing.
        GameObject OpenigActors = GameObject.Find("OpenigActors");
        if(OpenigActors != null)
        {
            OpennigManager openActros = OpenigActors.GetComponent<OpennigManager>();
            if(openActros != null)
            {
                openActros.OpenningStart();
            }
        }
    }

    void CheckNetwork()
    {
        // Both reachable cases send the version request. With no network, a message box is shown,
        // and its callback quits whatever the answer.
        switch (Application.internetReachability)
        {
            case NetworkReachability.ReachableViaCarrierDataNetwork:
            {
                GameNetSendWrapperManager.Instance.SendVersion();
            }
                break;
            case NetworkReachability.ReachableViaLocalAreaNetwork:
            {
                GameNetSendWrapperManager.Instance.SendVersion();
            }
                break;
            case NetworkReachability.NotReachable:
            {
                string msg = Global.GetUIText(Type_UIText.UI_TEXT_315);
                UCommonMessageBoxTypeA.Instance.SendMsg(msg, UCommonMessageBoxTypeA.eMessageType.Message_OK, ResultNetworkState);
            }
                break;
        }
    }

    void ResultNetworkState(bool result)
    {
        GameQuit.Instance.GameQuitProcess();
    }

    public void NewVersion()
    {
        string msg = string.Empty;
        msg = Global.GetUIText(Type_UIText.UI_TEXT_317);
        // Closing this box opens the store address held in UI_TEXT_319 and then quits.
        UCommonMessageBoxTypeA.Instance.SendMsg(msg, UCommonMessageBoxTypeA.eMessageType.Message_OK, OnNewVersion);
    }

    void OnNewVersion(bool result)
    {
        string StoreURL = Global.GetUIText(Type_UIText.UI_TEXT_319);
        Application.OpenURL(StoreURL);

        GameQuit.Instance.GameQuitProcess();
    }
    
    void CheckLogin()
    {
        const string KEY = "login_type";
        string result = GameDataSerializeManager.GetString(KEY, string.Empty);
        // No saved login type shows the Android login panel. A known type resumes that login
        // directly, and any other value leaves the panels unchanged.
        if(string.IsNullOrEmpty(result))
        {
            ActiveLoginAndroid();
        }
        else
        {
            switch (result)
            {
                case "login_type_pc":
                    LoginPC();
                    break;

                case "login_type_facebook":
                    LoginFacebook();
                    break;

                case "login_type_gogleplay":
                    LoginGooglePlay();
                    break;

                case "login_type_apple":
                    LoginApple();
                    break;

                default:                    
                    break;
            }
        }
    }

    void LoginFacebook()
    {
        // The network wait indicator is shown before the platform login call starts.
        WaitNetworkManager.Instance.Show();
        GameFacebookManager.Machine.Login();
    }

    void LoginGooglePlay()
    {
        WaitNetworkManager.Instance.Show();
        GameGooglePlayManager.Machine.Login();
    }
    
    void LoginPC()
    {
        // PC login makes no network call here; it only shows the PC panel.
        ActiveLoginPC();
    }
    
    void LoginApple()
    {
        WaitNetworkManager.Instance.Show();
        GameCenterManager.Instance.Login();
    }
    #endregion
}
