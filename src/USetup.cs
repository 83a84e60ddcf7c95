/*
 * Runs the settings dialog. On each enable it loads the saved sound, push, full-screen and
 * vibration flags into Global, then sets each On/Off toggle pair to match. The toggle handlers
 * keep each pair mutually exclusive and write the new flag back to storage. The push and close
 * handlers also send the options to the server. Update rotates a random creator message every two
 * seconds. Other handlers cover logout, account removal, the help page and clearing saved tutorial
 * progress.
 */
using UnityEngine;
using System.Text;
using System;

public class USetup : MonoBehaviour 
{
    /// <summary>
    /// Each container holds an On/Off toggle pair; the toggles are told apart by "On" or "Off" in
    /// their object names.
    /// </summary>
    public GameObject BGM_obj;
    public GameObject Effect_Sound_obj;
    public GameObject Push_obj;
	public GameObject Screen_obj;
    public GameObject CouponButtonObject;
	public GameObject Vibration_Obj;

    /// <summary>
    /// Found by name in Init and filled in later; they stay null if no child matches.
    /// </summary>
    UILabel AppCenterIDLabel;
    UILabel VersionLabel;
    UILabel CreatorDescLabel;

    /// <summary>
    /// Seconds since the creator message last changed; nRandInt holds the last ID picked.
    /// </summary>
    float fmessageTick = 0.0f;
    int nRandInt = 0;

    void Awake()
	{
	
	}
	
	void Start()
	{

    }

    void Update()
    {
        UpdateTextChange();
    }
    /// <summary>
    /// Adds frame time until more than 2 seconds have passed, then shows a random message and
    /// resets the timer. With 0.5-second frames, the fifth frame sees 2.0, which is not over the
    /// limit, so the message changes on the sixth frame.
    /// </summary>
    public void UpdateTextChange()
    {
        if (fmessageTick > 2.0f)
        {
            // The integer Range excludes its upper bound, so IDs 1 to 9 can be picked and ID 10
            // never is.
            nRandInt = UnityEngine.Random.Range(1, 10);
            DBC_Type_MessageCreatorText message = DBC_Type_MessageCreatorText.GetById(nRandInt);

            // If no message has the picked ID, the label keeps its old text until the next tick.
            if (null != message)
            {
                Global.SetLabelText(CreatorDescLabel, message.Text_Eng);
            }
            fmessageTick = 0.0f;
        }
        else
        {
            fmessageTick += Time.deltaTime;
        }
    }

    /// <summary>
    /// Sets the localized label texts, caches the three labels filled in later, and brings each
    /// toggle pair in line with its stored flag.
    /// </summary>
    void Init()
    {
        UILabel[] labels;

        // Passing true includes inactive children, so labels inside hidden sections are also
        // localized.
        labels = this.GetComponentsInChildren<UILabel>(true);
        for (int i = 0; i < labels.Length; i++)
        {
            string name = labels[i].name;

            if (name != null)
            {
                if (name == "SetupTitleLabel")
                {
                    labels[i].text = Global.GetUIText(Type_UIText.OPTION_TITLE_01);
                }
                else if (name == "CouponButtonLabel")
                {
                    labels[i].text = Global.GetUIText(Type_UIText.OPTION_BUTTON_05);
                }
                else if (name == "GameHelpButtonLabel")
                {
                    labels[i].text = Global.GetUIText(Type_UIText.OPTION_BUTTON_04);
                }
                else if (name == "LogOutLabel")
                {
                    labels[i].text = Global.GetUIText(Type_UIText.OPTION_BUTTON_07);
                }
                else if (name == "SecessionLabel")
                {
                    labels[i].text = Global.GetUIText(Type_UIText.OPTION_TEXT_16);
                }
                else if (name == "BackgroundMusicLabel")
                {
                    labels[i].text = Global.GetUIText(Type_UIText.OPTION_TEXT_09);
                }
                else if (name == "EffectSoundLabel")
                {
                    labels[i].text = Global.GetUIText(Type_UIText.OPTION_TEXT_10);
                }
                else if (name == "PushRecvRecvLabel")
                {
                    labels[i].text = Global.GetUIText(Type_UIText.OPTION_TEXT_12);
                }
                else if (name == "ScreenRatioLabel")
                {
                    labels[i].text = Global.GetUIText(Type_UIText.OPTION_TEXT_13);
                }
                else if (name == "OffToggleLabel")
                {
					labels[i].text = Global.GetUIText(Type_UIText.OPTION_BUTTON_03);
                }
                else if (name == "OnToggleLabel")
                {
					labels[i].text = Global.GetUIText(Type_UIText.OPTION_BUTTON_02);
                }
                else if (name == "TutorialButtonLabel")
                {
                    labels[i].text = Global.GetUIText(Type_UIText.UI_TEXT_175);
                }
                else if (name == "AppCenterIDLabel")
                {
                    AppCenterIDLabel = labels[i];
                }
                else if (name == "VersionLabel")
                {
					VersionLabel = labels[i];
                }
                else if (name == "CreatorDescLabel")
                {
                    CreatorDescLabel = labels[i];
                }
				else if (name == "vibrationLabel")
				{
					labels[i].text = Global.GetUIText(Type_UIText.UI_TEXT_281);
				}
				else if (name == "UnregisterLabel")
				{
					labels[i].text = Global.GetUIText(Type_UIText.UI_TEXT_282);
				}
			}
        }

        // Defaults used when nothing is stored yet: BGM on, effect sound on, push on, full screen
        // off, vibration on.
        Global.IsPlayBGM = GameDataSerializeManager.GetBool("BGM", true);
        UIToggle[] BGM_toggles = BGM_obj.GetComponentsInChildren<UIToggle>(true);
        foreach (UIToggle toggle in BGM_toggles)
        {
            // Any toggle without "Off" in its name gets the flag and any "Off" toggle gets its
            // inverse, so exactly one toggle of the pair shows as selected.
            if (false == toggle.name.Contains("Off"))
            {
                toggle.value = Global.IsPlayBGM;
            }
            else
            {
                toggle.value = !Global.IsPlayBGM;
            }
        }

        Global.IsPlayEffectSound = GameDataSerializeManager.GetBool("EFFECT_SOUND", true);
        UIToggle[] effectSound_toggles = Effect_Sound_obj.GetComponentsInChildren<UIToggle>(true);
        foreach (UIToggle toggle in effectSound_toggles)
        {
            if (false == toggle.name.Contains("Off"))
            {
                toggle.value = Global.IsPlayEffectSound;
            }
            else
            {
                toggle.value = !Global.IsPlayEffectSound;
            }
        }

		bool bAbleRecvHeart = false;
		if (NetConfig.eSERVER_DIVISION.REAL == Global.CurrentPlayerInfo.CurrentServerDivision)
		{
			bAbleRecvHeart = false;
		}
		else
		{
			bAbleRecvHeart = Global.CurrentPlayerInfo.option.ReceiveHeart;
		}

        // The value read from storage goes into Global.bPushAllow, which OnPushAllow later
        // compares against to detect changes.
        Global.bPushAllow = GameDataSerializeManager.GetBool("PUSH_ALLOW", true);
        UIToggle[] push_toggles = Push_obj.GetComponentsInChildren<UIToggle>(true);
        foreach (UIToggle toggle in push_toggles)
        {
            if (false == toggle.name.Contains("Off"))
            {
                toggle.value = Global.bPushAllow;
            }
            else
            {
                toggle.value = !Global.bPushAllow;
            }
        }

        Global.bScreenFullFlag = GameDataSerializeManager.GetBool("FULL_SCREEN", false);
        UIToggle[] screen = Screen_obj.GetComponentsInChildren<UIToggle>(true);
        foreach (UIToggle toggle in screen)
        {
            if (false == toggle.name.Contains("Off"))
            {
                toggle.value = Global.bScreenFullFlag;
            }
            else
            {
                toggle.value = !Global.bScreenFullFlag;
            }
        }

		Global.bVibration = GameDataSerializeManager.GetBool("VIBRATION", true);
		UIToggle[] vibration = Vibration_Obj.GetComponentsInChildren<UIToggle>(true);
		foreach (UIToggle toggle in vibration)
		{
			if (false == toggle.name.Contains("Off"))
			{
				toggle.value = Global.bVibration;
			}
			else
			{
				toggle.value = !Global.bVibration;
			}
		}

		// The localized template receives the client version as its first format argument.
		string version = string.Format(Global.GetUIText(Type_UIText.OPTION_TEXT_14), GameManager.Instance.GetClientVersion());
		Global.SetLabelText(VersionLabel, version);

		// Shows the coupon button only while Global.NetWorkCouponEnable is true.
		if (false == Global.NetWorkCouponEnable)
		{
			NGUITools.SetActive(CouponButtonObject, false);
		}
		else
		{
			NGUITools.SetActive(CouponButtonObject, true);
		}

    }

    /// <summary>
    /// Init runs on every enable, not just once, so toggles match storage each time the dialog
    /// opens. A message is also shown at once instead of after the first two-second tick.
    /// </summary>
    void OnEnable()
    {
        Init();

        nRandInt = UnityEngine.Random.Range(1, 10);
        DBC_Type_MessageCreatorText message = DBC_Type_MessageCreatorText.GetById(nRandInt);

        if (null != message)
        {
            Global.SetLabelText(CreatorDescLabel, message.Text_Eng);
        }
	}

    public void OnTween()
    {
    }
	
	/// <summary>
	/// Sends the current options to the server before hiding.
	/// </summary>
	public void OnClose()
	{
        GameNetSendWrapperManager.Instance.SendOption();

        NGUITools.SetActive(this.gameObject, false);
    }

    public void OnLogout()
    {
        // Opens an OK/NO box; the answer is passed to OnLogoutResult.
        UCommonMessageBoxTypeA.Instance.SendMsg(Global.GetUIText(Type_UIText.UI_TEXT_104), UCommonMessageBoxTypeA.eMessageType.Message_OK_NO, OnLogoutResult);
    }

    public void OnLogoutResult(bool result)
    {
        // Declining leaves the session as it is.
        if (true == result)
        {
            Global.ClearLoginAndReturn();
        }
    }

    public void OnUnregister()
    {
        // Asks for confirmation; only OK sends the leave request, from OnUnregisterResult.
        UCommonMessageBoxTypeA.Instance.SendMsg(Global.GetUIText(Type_UIText.OPTION_TEXT_18), UCommonMessageBoxTypeA.eMessageType.Message_OK_NO, OnUnregisterResult);
    }
    public void OnUnregisterResult(bool result)
    {
        if(true == result)
        {
            GameNetSendWrapperManager.Instance.SendLeave();
        }
    }

	/// <summary>
	/// Builds a support request address whose query fields carry the player's ID, the client
	/// version, the device model and the operating system, then opens it with Application.OpenURL.
	/// </summary>
	public void OnHelpButton()
	{
        string url = "https://support.example/hc/ko/requests/new?request";	

        url += string.Format("_custom_fields_21642545={0}", Global.CurrentPlayerInfo.kakaoID);
        url += string.Format("&request_custom_fields_21642565={0}", GameManager.Instance.GetClientVersion());
        url += string.Format("&request_custom_fields_21595079={0}", SystemInfo.deviceModel);
        url += string.Format("&request_custom_fields_21642575={0}", SystemInfo.operatingSystem);

        Application.OpenURL(url);
    }

    /// <summary>
    /// Clears the stored keys named after Type_Tutorial values 1 to 36; the loop bound of 37 is
    /// exclusive.
    /// </summary>
    public void ResetTutorial()
    {
        for (int i = 1; i < 37; ++i)
        {
            Type_Tutorial tuto = (Type_Tutorial)i;
            GameDataSerializeManager.ClearData(tuto.ToString());
        }
    }

    /// <summary>
    /// Handler for the BGM pair. Every toggle other than the clicked one is set to the opposite of
    /// its value, and the flag is then read from the toggle whose name contains "On". For example,
    /// if "Off" is clicked and becomes true, "On" is set false and IsPlayBGM becomes false.
    /// </summary>
    public void OnBGM(GameObject obj)
    {
        UIToggle myToggle = obj.GetComponent<UIToggle>();

        UIToggle[] BGM_toggles = BGM_obj.GetComponentsInChildren<UIToggle>(true);
        foreach (UIToggle toggle in BGM_toggles)
        {
            if (toggle.gameObject != obj)
            {
                // If the clicked object has no UIToggle, the other toggles are left alone and the
                // flag is read from their current state.
                if (null != myToggle)
                {
                    if (true == myToggle.value)
                    {
                        toggle.value = false;
                    }
                    else
                    {
                        toggle.value = true;
                    }

                }

            }
        }

        // "Off" does not contain "On" under the default case-sensitive comparison, so only the On
        // toggle sets the flag.
        foreach (UIToggle toggle in BGM_toggles)
        {
            if (true == toggle.name.Contains("On"))
            {
                Global.IsPlayBGM = toggle.value;
            }

        }

        GameDataSerializeManager.SetBool("BGM", Global.IsPlayBGM);

        // Music only starts or stops right away when a lobby scene is found; otherwise only the
        // stored value changes.
        SceneLobby lobby = Global.FindLobbyScene();
        if (null != lobby)
		{
			if (true == Global.IsPlayBGM)
			{
                lobby.StartBGM();
            }
            else
            {
                lobby.StopBGM();
            }

		}
    }

    /// <summary>
    /// Works the same way as OnBGM but only stores the effect-sound flag, with no immediate
    /// playback change.
    /// </summary>
    public void OnEffectSound(GameObject obj)
    {
        UIToggle myToggle = obj.GetComponent<UIToggle>();

        UIToggle[] toggles = Effect_Sound_obj.GetComponentsInChildren<UIToggle>(true);
        foreach (UIToggle toggle in toggles)
        {
            if (toggle.gameObject != obj)
            {
                if (null != myToggle)
                {
                    if (true == myToggle.value)
                    {
                        toggle.value = false;
                    }
                    else
                    {
                        toggle.value = true;
                    }

                }

            }
        }

        foreach (UIToggle toggle in toggles)
        {
            if (true == toggle.name.Contains("On"))
            {
                Global.IsPlayEffectSound = toggle.value;
            }

        }

        GameDataSerializeManager.SetBool("EFFECT_SOUND", Global.IsPlayEffectSound);
    }

    /// <summary>
    /// Works the same way as OnBGM, but it saves the push flag and sends the options only when the
    /// flag actually changed.
    /// </summary>
    public void OnPushAllow(GameObject obj)
    {
        UIToggle myToggle = obj.GetComponent<UIToggle>();

        UIToggle[] push_toggles = Push_obj.GetComponentsInChildren<UIToggle>(true);
        foreach (UIToggle toggle in push_toggles)
        {
            if (toggle.gameObject != obj)
            {
                if (null != myToggle)
                {
                    if (true == myToggle.value)
                    {
                        toggle.value = false;
                    }
                    else
                    {
                        toggle.value = true;
                    }

                }

            }
        }

		// Kept so that a click that leaves the flag unchanged causes no write and no network
		// message.
		bool before = Global.bPushAllow;

		foreach (UIToggle toggle in push_toggles)
        {
            if (true == toggle.name.Contains("On"))
            {
                Global.bPushAllow = toggle.value;
            }

        }

		if (before != Global.bPushAllow)
		{
			GameDataSerializeManager.SetBool("PUSH_ALLOW", Global.bPushAllow);
			GameNetSendWrapperManager.Instance.SendOption();
		}
    }

    /// <summary>
    /// Works the same way as OnBGM, then saves the full-screen flag and applies the saved
    /// resolution.
    /// </summary>
    public void OnFullScreen(GameObject obj)
    {
        UIToggle myToggle = obj.GetComponent<UIToggle>();

        UIToggle[] toggles = Screen_obj.GetComponentsInChildren<UIToggle>(true);
        foreach (UIToggle toggle in toggles)
        {
            if (toggle.gameObject != obj)
            {
                if (null != myToggle)
                {
                    if (true == myToggle.value)
                    {
                        toggle.value = false;
                    }
                    else
                    {
                        toggle.value = true;
                    }

                }

            }
        }

        foreach (UIToggle toggle in toggles)
        {
            if (true == toggle.name.Contains("On"))
            {
                Global.bScreenFullFlag = toggle.value;
            }
        }

        GameDataSerializeManager.SetBool("FULL_SCREEN", Global.bScreenFullFlag);

		// Runs after SetBool so it sees the value just stored.
		Global.ApplySavedResolution();
    }

	/// <summary>
	/// Works the same way as OnEffectSound for the vibration pair, storing the value under
	/// "VIBRATION".
	/// </summary>
	public void OnVibration(GameObject obj)
	{
		UIToggle myToggle = obj.GetComponent<UIToggle>();

		UIToggle[] toggles = Vibration_Obj.GetComponentsInChildren<UIToggle>(true);
		foreach ( UIToggle toggle in toggles )
		{
			if (toggle.gameObject != obj)
			{
				if ( null != myToggle )
				{
					if( true == myToggle.value )
					{
						toggle.value = false;
					}
					else
					{
						toggle.value = true;
					}
					
				}
				
			}

		}

		foreach( UIToggle toggle in toggles )
		{
			if( true == toggle.name.Contains("On") )
			{
                Global.bVibration = toggle.value;
            }

		}

		GameDataSerializeManager.SetBool("VIBRATION", Global.bVibration);
	}

    /// <summary>
    /// Clears the same 36 Type_Tutorial keys as ResetTutorial, plus two more separate tutorial
    /// keys.
    /// </summary>
    public void OnResetTutorial()
    {
        for (int i = 1; i < 37; ++i)
        {
            Type_Tutorial tuto = (Type_Tutorial)i;
            GameDataSerializeManager.ClearData(tuto.ToString());
        }
        GameDataSerializeManager.ClearData("Tuto_CharInForce");
		GameDataSerializeManager.ClearData("Tuto_Weapon");
    }
}
