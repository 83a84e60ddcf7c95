/*
 * Shows a shared popup message: either the timed kind without buttons, which hides itself after
 * MaxTime seconds, or a box with an OK button or an OK and cancel pair. SendMsg opens it, picks
 * the box panel, sets the type (which picks the buttons), writes the text and stores the caller's
 * handler. A button click then reaches Receive, which calls that handler once with the result.
 */
using UnityEngine;

public class UCommonMessageBoxTypeA : MonoBehaviour
{
    public delegate void OnDelegateEvenHandler(bool isOk);
    /// <summary>
    /// Handler stored by SendMsg and cleared after Receive calls it.
    /// </summary>
    private OnDelegateEvenHandler OnDelegateEven;

    public GameObject BackPanel;
    public GameObject MBOkButton;
    public GameObject MBCancelButton;
    public GameObject OkButton;

    public GameObject MBMessageBox;
    public GameObject EmptyMessageBox;

    public enum eMessageType
    {
        Message_NON = 0,
        Message_OK,
        Message_OK_NO,
        Message_INPUT_OK_NO,
    };

    eMessageType _MsgType;

    public eMessageType MsgType
    {
        get
        {
            return _MsgType;
        }
        set
        {
            _MsgType = value;
            ResetButtonPosition();//버튼위치를 결정한다.
        }
    }

    private float m_fOpenTimer;
    /// <summary>
    /// Cached by Instance after the first successful lookup.
    /// </summary>
    private static UCommonMessageBoxTypeA _sMessageBoxTypeA;
    private void init()
    {
    }

    /// <summary>
    /// Looked up lazily under the UICommonAnchor object, which GameObject.Find only finds while
    /// active; returns null until that lookup succeeds, and retries on the next call.
    /// </summary>
    public static UCommonMessageBoxTypeA Instance
    {
        get
        {
            if (null == _sMessageBoxTypeA)
            {
                GameObject ParentAnchor = GameObject.Find("UICommonAnchor");
                if (null != ParentAnchor)
                {
                    GameObject assetObj = Global.FindChild(ParentAnchor, "CommonMsgBoxTypeA");
                    _sMessageBoxTypeA = assetObj.GetComponent<UCommonMessageBoxTypeA>();
                }
            }
            return _sMessageBoxTypeA;
        }
    }

    /// <summary>
    /// Seconds a timed box stays open; 0 keeps it open.
    /// </summary>
    public float MaxTime = 2f;

    void Awake()
    {
        Init();
    }

    void Start()
    {
        
    }

    void Init()
    {
        // 다국어처리
        UILabel[] labels = GetComponentsInChildren<UILabel>(true);
        for (int i = 0; i < labels.Length; i++)
        {
            string strName = labels[i].name;
            switch (strName)
            {
                case "EmptyMessageBoxTitle":
                case "MessageBoxTitle":
                    labels[i].text = Global.GetUIText(Type_UIText.UI_TEXT_323);
                    break;

                case "MBCancelButtonLabel":
                    labels[i].text = Global.GetUIText(Type_UIText.UI_TEXT_15);
                    break;
                case "MBOKButtonLabel":
                case "OKButtonLabel":
                    labels[i].text = Global.GetUIText(Type_UIText.UI_TEXT_25);
                    break;
            }

        }

        //해당 배경은 클릭된 스크린 삭제용
        NGUITools.SetActive(BackPanel, false);

        //기본상태에서 꺼준다
        NGUITools.SetActive(MBMessageBox, false);

        // Both box panels, the backdrop and all buttons start hidden; SendMsg shows what each
        // message needs.
        NGUITools.SetActive(EmptyMessageBox, false);

        NGUITools.SetActive(MBOkButton, false);
        NGUITools.SetActive(MBCancelButton, false);
        NGUITools.SetActive(OkButton, false);
    }

    /// <summary>
    /// 시간 지나면 없어짐
    /// </summary>
    void Update()
    {
        if (MsgType != eMessageType.Message_NON)
            return;

        if (MaxTime == 0)
            return;

        // Opened at 10.0 with MaxTime 2, the box hides on the first frame after 12.0.
        if ((Time.time - m_fOpenTimer) > MaxTime)
        {
            NGUITools.SetActive(gameObject, false);
        }
    }

    public void SendMsg(string strText, eMessageType type = eMessageType.Message_NON, System.Action<bool> handler = null)
    {
        NGUITools.SetActive(BackPanel, true);

        //액티비처리를 해준다
        NGUITools.SetActive(gameObject, true);
        // Activating an inactive box runs OnEnable, which also restarts the timer; setting it here
        // keeps it fresh when the box was already open.
        m_fOpenTimer = Time.time;

        //Ok없음 갯수지정
        GameObject ActiveMsgBoxObjc = null;
        GameObject InVisibleMsgBoxObjc = null;
        // The timed type uses the plain panel; every type with buttons uses the button panel.
        switch (type)
        {
            case eMessageType.Message_NON:
                ActiveMsgBoxObjc = EmptyMessageBox;
                InVisibleMsgBoxObjc = MBMessageBox;
                break;
            case eMessageType.Message_OK:
            case eMessageType.Message_OK_NO:
            case eMessageType.Message_INPUT_OK_NO:
                ActiveMsgBoxObjc = MBMessageBox;
                InVisibleMsgBoxObjc = EmptyMessageBox;
                break;
        }

        NGUITools.SetActive(ActiveMsgBoxObjc, true);
        NGUITools.SetActive(InVisibleMsgBoxObjc, false);

        
        // Set after activation: OnEnable's button setup used the old type, and this setter redraws
        // the buttons for the new one.
        MsgType = type;
        //텍스트 설정
        UILabel label = ActiveMsgBoxObjc.transform.FindChild("Message").GetComponent<UILabel>();
        Global.SetLabelText(label, strText);

        // A null handler leaves an earlier stored one in place.
        if (handler != null)
        {
            OnDelegateEven = new OnDelegateEvenHandler(handler);
        }

        return;
    }

    public void Receive(bool isOk)
    {
        // The handler is copied first and cleared only if unchanged. If it opened another box
        // through SendMsg with a new handler, that new handler stays for the next click.
        OnDelegateEvenHandler evenHandler = OnDelegateEven;
        if (OnDelegateEven != null)
        {
            OnDelegateEven(isOk);
        }

        if (evenHandler == OnDelegateEven)
        {
            OnDelegateEven = null;
        }

        
    }



    void ResetButtonPosition()
    {
        // Timed boxes leave the buttons untouched.
        if (MsgType == eMessageType.Message_NON)
            return;

        bool isButton1 = false;
        bool isButton2 = false;

        // OK alone shows OkButton; both two-choice types show the MBOk and MBCancel pair.
        switch (_MsgType)
        {
            case eMessageType.Message_OK:
                isButton2 = true;
                break;
            case eMessageType.Message_OK_NO:
                isButton1 = true;
                break;
            case eMessageType.Message_INPUT_OK_NO:
                isButton1 = true;
                break;
            default:
                break;
        }

        if (MBOkButton != null)
        {
            NGUITools.SetActive(MBOkButton, isButton1);
        }

        if (MBCancelButton != null)
        {
            NGUITools.SetActive(MBCancelButton, isButton1);
        }

        if (OkButton != null)
        {
            NGUITools.SetActive(OkButton, isButton2);
        }
    }

    /// <summary>
    /// Restarts the timeout and redraws the buttons for the current type each time the box is
    /// shown.
    /// </summary>
    void OnEnable()
    {
        m_fOpenTimer = Time.time;
        ResetButtonPosition();
    }

    


}
