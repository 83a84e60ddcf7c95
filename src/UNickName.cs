/*
 * Nickname entry dialog. Init sets the dialog's fixed texts and finds the input label, and OnOK
 * checks the entered name locally before sending it to the server, showing the same error box for
 * every rejection.
 */
using UnityEngine;
using System.Text.RegularExpressions;

/// <summary>
/// 닉네임 변경 창
/// </summary>
public class UNickName : MonoBehaviour 
{
    UILabel NickNameInput = null;

    /// <summary>
    /// Forbidden-name checker, created and initialized in Init and created again in OnOK if
    /// missing.
    /// </summary>
    ForbidName m_ForbidName = null;

	void Awake()
    {        
        Init();        
	}	
	
	void Start()
    {
        
	}
	
	void Update () 
    {	        
	}
    void Init()
    {
        // Includes inactive children, so labels are found even when hidden at startup.
        Component[] coms = GetComponentsInChildren(typeof(UILabel), true);
        for (int i = 0; i < coms.Length; i++)
        {
            switch (coms[i].name)
            {                
                case "DescLabel":
                    {
                        ((UILabel)coms[i]).text = Global.GetUIText(Type_UIText.UI_TEXT_24);
                    }
                    break;
                case "OKButtonLabel":
                    {
                        ((UILabel)coms[i]).text = Global.GetUIText(Type_UIText.UI_TEXT_25);
                    }
                    break;
                case "NickTitleLabel":
                    {
                        ((UILabel)coms[i]).text = Global.GetUIText(Type_UIText.UI_TEXT_26);
                    }
                    break;
                case "InputLabel":
                    {
                        NickNameInput = (UILabel)coms[i];
                    }
                    break; 
            }
        }
        
        m_ForbidName = new ForbidName();
        m_ForbidName.Initialize();
    }

    /// <summary>
    ///  Nickname 확정
    /// </summary>
    public void OnOK()
    {      
        // Allows only ASCII letters, digits and precomposed Hangul syllables. The * also matches
        // an empty string, which the length check then rejects. Example: "ab!" fails here.
        bool isMatch = Regex.IsMatch(NickNameInput.text, @"^[a-zA-Z0-9가-힣]*$");

       if(isMatch == true)
       {        
            // Accepts 2 to 12 characters: "a" is rejected, a 12-character name passes, and 13
            // characters are rejected.
            if (NickNameInput.text.Length > 1 && NickNameInput.text.Length <= 12)
            {
                if (m_ForbidName == null)
                {
                    m_ForbidName = new ForbidName();
                    m_ForbidName.Initialize();
                }

				// A blacklisted name shows the same error text as an invalid one; a name is sent
				// only when it passes all three checks.
				if (m_ForbidName.IsBlackListNickname(NickNameInput.text))
                {
                    UCommonMessageBoxTypeA.Instance.SendMsg(Global.GetUIText(Type_UIText.UI_TEXT_27),
                          UCommonMessageBoxTypeA.eMessageType.Message_OK, null);
                }
                else
                {
					GameNetSendWrapperManager.Instance.SendNick(NickNameInput.text);
                }
            }
            else
            {
                UCommonMessageBoxTypeA.Instance.SendMsg(Global.GetUIText(Type_UIText.UI_TEXT_27),
                UCommonMessageBoxTypeA.eMessageType.Message_OK, null);
            }
        }
        else
        {
            UCommonMessageBoxTypeA.Instance.SendMsg(Global.GetUIText(Type_UIText.UI_TEXT_27),
                UCommonMessageBoxTypeA.eMessageType.Message_OK, null);
        }
    }    
}
