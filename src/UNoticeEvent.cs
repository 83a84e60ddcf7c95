/*
 * Event notice popup. ShowPopup puts the notice text in the label, shows the popup and can record
 * the date it was shown, and both buttons only hide it.
 */
using UnityEngine;
/// <summary>
/// 이벤트 안내창
/// </summary>
public class UNoticeEvent : UNoticePopup
{    
    
    UILabel NoticeLable = null;   
    //NoticeLabel

    void Awake()
    {
        Init();
    }

    void Start()
    {        
    }

    void Update()
    {       
    }


    public void ShowPopup(Protocol.NoticeInfo Info, bool SaveInfo)
    {
        Global.SetLabelText(NoticeLable, Info.Message);
        NGUITools.SetActive(gameObject, true);

        if (SaveInfo == true)
        {
            // "{0:d}" formats today's date with the current culture's short date pattern. The date
            // is saved under "NoticeEventPopup" plus the notice ID, e.g. ID 7 gives the key
            // NoticeEventPopup7.
            string timeString = string.Format("{0:d}", System.DateTime.Now);

            GameDataSerializeManager.SetString("NoticeEventPopup" + Info.ID, timeString);
        }
    }

    void Init()
    {
        Component[] coms = GetComponentsInChildren(typeof(UILabel), true);
        for (int i = 0; i < coms.Length; i++)
        {
            switch (coms[i].name)
            {                
                case "NoticeLabel": NoticeLable = (UILabel)coms[i]; break;
                // Button and title labels get fixed texts; only NoticeLabel is kept for ShowPopup.
                case "CloseButtonLabel": ((UILabel)coms[i]).text = Global.GetUIText(Type_UIText.NOTICE_EVNET_BUTTON_01); break;
                case "OkButtonLabel": ((UILabel)coms[i]).text = Global.GetUIText(Type_UIText.NOTICE_EVNET_BUTTON_02); break;
                case "TitleLabel": ((UILabel)coms[i]).text = Global.GetUIText(Type_UIText.NOTICE_EVNET_TEXT_01); break;
            }
        }
    }

    public void OnClose()
    {
        NGUITools.SetActive(gameObject, false);
    }

    /// <summary>
    /// OK does the same as close here.
    /// </summary>
    public void OnOK()
    {
        NGUITools.SetActive(gameObject, false);
    }
}
