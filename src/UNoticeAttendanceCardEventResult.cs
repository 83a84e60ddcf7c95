/*
 * Shows the result of a daily check-in card. SetInfo picks one of two card kinds from the result
 * code, looks up that day's reward row, fills the reward icons and counts, and starts a timed
 * sequence. The panel fades in from transparent, an effect object is spawned at 1.7 seconds and
 * destroyed three seconds later, and at 3.0 seconds the effect group is hidden and the result
 * group shown. EffectOpenCard carries the chosen card sprite name to OnTween, which applies it to
 * the effect card.
 */
using UnityEngine;

public class UNoticeAttendanceCardEventResult : MonoBehaviour
{
    /// <summary>
    /// Init replaces these serialized references with children that have matching names.
    /// </summary>
    [SerializeField] UILabel Title = null;
    [SerializeField] UILabel Description = null;
    [SerializeField] UILabel ItemCount01 = null;
    [SerializeField] UILabel ItemCount02 = null;
    [SerializeField] UILabel ItemCount03 = null;
    [SerializeField] UILabel ItemDescLabel01 = null;
    [SerializeField] UILabel ItemDescLabel02 = null;
    [SerializeField] UILabel DayLabel = null;    
    [SerializeField] UISprite ItemIcon01 = null;
    [SerializeField] UISprite ItemIcon02 = null;   
    [SerializeField] UISprite ItemIcon03 = null;

    /// <summary>
    /// CardSprite gets the chosen card as soon as SetInfo runs; EffectCardSprite gets it only when
    /// OnTween runs.
    /// </summary>
    public UISprite CardSprite;
    public UISprite EffectCardSprite;

    UIPanel m_Panel = null;

    public GameObject ResultObject;
    public GameObject ResultEffectObject;
    public GameObject UIEffectObject;
    public GameObject GoldObject;
    public GameObject ItemObject;


    /// <summary>
    /// Sprite name of the card chosen by SetInfo. It is empty until then, so OnTween called earlier
    /// sets an empty sprite name.
    /// </summary>
    string EffectOpenCard = string.Empty;

    void Awake()
    {
        Init();
    }

    void Start()
    {
    }

    void Enable()
    {
        m_Panel = GetComponent<UIPanel>();
        m_Panel.alpha = 0f;
    }

    /// <summary>
    /// Fades the panel in by deltaTime each frame, so a full fade from 0 takes about one second;
    /// the else branch snaps any overshoot back to exactly 1.
    /// </summary>
    void Update()
    {
        if (m_Panel != null)
        {
            if (m_Panel.alpha < 1f)
            {
                m_Panel.alpha += Time.deltaTime;
            }
            else
            {
                m_Panel.alpha = 1f;
            }
        }
    }

    void Init()
    {
        // Expects a UIPanel on this object; alpha starts at 0 so Update can fade it in.
        m_Panel = GetComponent<UIPanel>();
        m_Panel.alpha = 0f;

        Component[] Labels = GetComponentsInChildren(typeof(UILabel), true);
        Component[] Sprites = GetComponentsInChildren(typeof(UISprite), true);

        for (int i = 0; i < Labels.Length; i++)
        {
            switch (Labels[i].name)
            {
                // The close button's text is set directly and not kept in a field.
                case "CloseLabel": ((UILabel)Labels[i]).text = Global.GetUIText(Type_UIText.ATTENDANCE_CARD_BUTTON); break;             
                case "AttendanceCardResultTitleLabel": Title = (UILabel)Labels[i]; break;
                case "DescLabel": Description = (UILabel)Labels[i]; break;
                case "ItemCount01": ItemCount01 = (UILabel)Labels[i]; break;
                case "ItemCount02": ItemCount02 = (UILabel)Labels[i]; break;
                case "ItemCount03": ItemCount03 = (UILabel)Labels[i]; break;
                case "ItemDescLabel01": ItemDescLabel01 = (UILabel)Labels[i]; break;
                case "ItemDescLabel02": ItemDescLabel02 = (UILabel)Labels[i]; break;
                case "DayLabel": DayLabel = (UILabel)Labels[i]; break;
            }
        }

        for (int i = 0; i < Sprites.Length; i++)
        {
            switch (Sprites[i].name)
            {
                case "ItemSprite01": ItemIcon01 = (UISprite)Sprites[i]; break;
                case "ItemSprite02": ItemIcon02 = (UISprite)Sprites[i]; break;
                case "ItemSprite03": ItemIcon03 = (UISprite)Sprites[i]; break;
            }
        }

        // Both groups start hidden; SetInfo shows the effect group first.
        NGUITools.SetActive(ResultObject, false);
        NGUITools.SetActive(ResultEffectObject, false);
    }

    public void OnClose()
    {
        NGUITools.SetActive(gameObject, false);
        // The check-in was shown from the lobby's popup queue; closing lets the next popup show.
        PopupManager.Instance.OnClose();
    }

    public void SetInfo(int checkInResult, int checkInKeep)
    {
        // Resetting alpha restarts the fade each time SetInfo is called.
        m_Panel = GetComponent<UIPanel>();
        m_Panel.alpha = 0f;

        // The effect group stays on and the result group off until ResultEffectDelay swaps them.
        NGUITools.SetActive(ResultEffectObject, true);
        NGUITools.SetActive(ResultObject, false);
        //오픈 이펙트 param에 이펙트 형태 체크 숫자 만큼            
        if (checkInResult == 1)
        {            
            // Result 1 selects the Cupid card (reward rows with CardType 2) and result 0 the Cat
            // card (CardType 1). Any other value fills nothing, but the timers below still run.
            OpenCardCupid(checkInKeep);
        }
        else if (checkInResult == 0)
        {           
            OpenCardCat(checkInKeep);
        }

        // Invoke finds methods by name, so renaming EffectSpawn or ResultEffectDelay breaks these
        // timers without a compile error.
        Invoke("EffectSpawn", 1.7f);
        Invoke("ResultEffectDelay", 3.0f);
        
    }

    void OpenCardCupid(int checkInKeep)
    {
        // Takes the reward row whose Daily_Count equals checkInKeep and whose CardType is 2. When
        // null comes back, the reward widgets keep their previous contents.
        DBC_Daily_Present Daily = DBC_Daily_Present.First(f => f.Daily_Count == checkInKeep && f.CardType == 2);

        Global.SetLabelText(Title, Global.GetUIText(Type_UIText.ATTENDANCE_CARDTITLE_01));
        
        //UI_CCEvent_Popup터치시 작은카드 3D 오픈 연출나올 Cupid/Cat 선행 획득카드 빅카드 판별데이터
        EffectOpenCard = "Card_Cupid";
        Global.SetSpriteName(CardSprite, EffectOpenCard);

        Global.SetLabelText(Description, Global.GetUIText(Type_UIText.ATTENDANCE_TEXT_04));
        Global.SetLabelText(ItemDescLabel01, Global.GetUIText(Type_UIText.ATTENDANCE_TEXT_05));
        Global.SetLabelText(ItemDescLabel02, Global.GetUIText(Type_UIText.ATTENDANCE_TEXT_06));

        if (Daily != null)
        {
            // ItemID01 and Count01 always go to slot 01.
            DBC_Item _KeepItem = DBC_Item.GetById(Daily.ItemID01);
            if (_KeepItem != null)
            {
                Global.SetSpriteName(ItemIcon01, _KeepItem.Icon);
                Global.SetLabelText(ItemCount01, string.Format(Global.GetUIText(Type_UIText.ATTENDANCE_TEXT_08), Daily.Count01));                
            }

            DBC_Item _DayItem = DBC_Item.GetById(Daily.ItemID02);
            if (_DayItem != null)
            {
                bool HeartType = false;
                // Item_Type 7 to 9 or 15 to 20 routes the second reward to slot 02 and shows
                // GoldObject; any other type uses slot 03 and shows ItemObject. Example: type 8
                // shows GoldObject, type 10 shows ItemObject.
                if( (_DayItem.Item_Type >= 7 && _DayItem.Item_Type <= 9) ||
                    (_DayItem.Item_Type >= 15 && _DayItem.Item_Type <= 20))
                {
                    HeartType = true;
                }

                if (HeartType == true)
                {
                    Global.SetSpriteName(ItemIcon02, _DayItem.Icon);
                    Global.SetLabelText(ItemCount02, string.Format(Global.GetUIText(Type_UIText.ATTENDANCE_TEXT_08), Daily.Count02));

                    NGUITools.SetActive(GoldObject, true);
                    NGUITools.SetActive(ItemObject, false);
                }
                else
                {
                    Global.SetSpriteName(ItemIcon03, _DayItem.Icon);
                    Global.SetLabelText(ItemCount03, string.Format(Global.GetUIText(Type_UIText.ATTENDANCE_TEXT_08), Daily.Count02));

                    NGUITools.SetActive(GoldObject, false);
                    NGUITools.SetActive(ItemObject, true);
                }
                
            }
        }
    }
    /// <summary>
    /// Matches OpenCardCupid except for CardType 1, its title, the Card_Cat sprite and the second
    /// description text; reward layout changes must be made in both methods.
    /// </summary>
    void OpenCardCat(int checkInKeep)
    {
        DBC_Daily_Present Daily = DBC_Daily_Present.First(f => f.Daily_Count == checkInKeep && f.CardType == 1);

        Global.SetLabelText(Title, Global.GetUIText(Type_UIText.ATTENDANCE_CARDTITLE_02));

        
        //UI_CCEvent_Popup터치시 작은카드 3D 오픈 연출나올 Cupid/Cat 선행 획득카드 빅카드 판별데이터
        EffectOpenCard = "Card_Cat";
        Global.SetSpriteName(CardSprite, EffectOpenCard);

        Global.SetLabelText(Description, Global.GetUIText(Type_UIText.ATTENDANCE_TEXT_04));
        Global.SetLabelText(ItemDescLabel01, Global.GetUIText(Type_UIText.ATTENDANCE_TEXT_05));
        Global.SetLabelText(ItemDescLabel02, Global.GetUIText(Type_UIText.ATTENDANCE_TEXT_07));

        if (Daily != null)
        {
            DBC_Item _KeepItem = DBC_Item.GetById(Daily.ItemID01);
            if (_KeepItem != null)
            {
                Global.SetSpriteName(ItemIcon01, _KeepItem.Icon);
                Global.SetLabelText(ItemCount01, string.Format(Global.GetUIText(Type_UIText.ATTENDANCE_TEXT_08), Daily.Count01));
            }

            DBC_Item _DayItem = DBC_Item.GetById(Daily.ItemID02);
            if (_DayItem != null)
            {
                bool HeartType = false;
                if ((_DayItem.Item_Type >= 7 && _DayItem.Item_Type <= 9) ||
                    (_DayItem.Item_Type >= 15 && _DayItem.Item_Type <= 20))
                {
                    HeartType = true;
                }

                if (HeartType == true)
                {
                    Global.SetSpriteName(ItemIcon02, _DayItem.Icon);
                    Global.SetLabelText(ItemCount02, string.Format(Global.GetUIText(Type_UIText.ATTENDANCE_TEXT_08), Daily.Count02));

                    NGUITools.SetActive(GoldObject, true);
                    NGUITools.SetActive(ItemObject, false);
                }
                else
                {                    
                    Global.SetSpriteName(ItemIcon03, _DayItem.Icon);
                    Global.SetLabelText(ItemCount03, string.Format(Global.GetUIText(Type_UIText.ATTENDANCE_TEXT_08), Daily.Count02));

                    NGUITools.SetActive(GoldObject, false);
                    NGUITools.SetActive(ItemObject, true);
                }
                
            }
        }
    }

    /// <summary>
    /// Runs 3.0 seconds after SetInfo and swaps the effect group for the result group.
    /// </summary>
    void ResultEffectDelay()
    {
        //결과창보여주기 // 이펙트 숨기기
        NGUITools.SetActive(ResultEffectObject, false);
        NGUITools.SetActive(ResultObject, true);
    }

    void EffectSpawn()
    {
        // The spawned child is destroyed 3 seconds after it is created.
        Destroy(NGUITools.AddChild(gameObject, UIEffectObject), 3.0f);
    }

    public void OnTween()
    {
       // Copies the card chosen in SetInfo onto the effect card sprite.
       Global.SetSpriteName(EffectCardSprite, EffectOpenCard);
    }

    
}
