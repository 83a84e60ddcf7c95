/*
 * Runs the symbol screen. It holds the shared selection state (open panel, slot index and chosen
 * artifact) exposed through the public properties, shows a daily event banner, and routes the
 * equip, molder and recall buttons to lobby dialogs. Awake caches the description and event labels
 * and the two panel scripts, and each OnEnable clears the selection and re-checks the banner. Both
 * recall flows pick a price row from ticket ownership, check currency and ask for confirmation.
 * Only the confirmation callback opens the result dialog and sends the buy request.
 */
using UnityEngine;

public class USymbol : MonoBehaviour
{
    public GameObject SymbolEquipPanel = null;
    public GameObject SymbolInvenPanel = null;

    // 심볼장착 설명
    private UILabel m_SymbolDescLabel = null;

    // 심볼 사용 설명
    public GameObject DayEventObject = null;
    private UILabel m_DayEventLabel = null;

    private eSymbolPanel m_SelectedPanel = eSymbolPanel.SYMBOLPANEL_NONE;

    //현재 선택 버튼 index
    private int m_SelectedButton = 0;

    //인벤토리에서 선택한 심볼
    private ClientArtifactData m_SelectedSymbolData = null;
   
    private USymbolEquip m_UISymbolEquip = null;
    private USymbolInven m_UISymbolInven = null;


    public eSymbolPanel OpenTabPanel
    {
        get { return m_SelectedPanel; }
        set { m_SelectedPanel = value; }
    }

    public int SelectSlotIndex
    {
        get { return m_SelectedButton; }
        set { m_SelectedButton = value; }
    }

    /// <summary>
    /// The setter stores the value without touching the description label; SetSelectSymbol is the
    /// path that also updates the label.
    /// </summary>
    public ClientArtifactData ChoiceItemData
    {
        get { return m_SelectedSymbolData; }
        set { m_SelectedSymbolData = value; }
    }

    /// <summary>
    /// Init overwrites these with the components found on the assigned panels. A panel without the
    /// component leaves the field null.
    /// </summary>
    public USymbolEquip UISymbolEquip
    {
        get { return m_UISymbolEquip; }
        set { m_UISymbolEquip=value; }
    }

    public USymbolInven UISymbolInven
    {
        get { return m_UISymbolInven;}
        set { m_UISymbolInven=value; }
    }

    void Awake()
    {
        Init();
    }

    //초기화
    void Init()
    {
        // Inactive children are included, so labels under hidden objects are still found. The
        // description label starts with the default text, which SetSelectSymbol restores when
        // nothing is chosen.
        UILabel[] alllabels = GetComponentsInChildren<UILabel>( true );
        for (int i = 0; i < alllabels.Length; ++i)
        {
            string name = alllabels[i].name;
            switch (name)
            {
                case "SymbolDescLabel":
                    m_SymbolDescLabel = alllabels[i];
                    alllabels[i].text = Global.GetUIText(Type_UIText.ARTIFACT_TEXT_20);
                    break;

                case "DayEventLabel":
                    m_DayEventLabel = alllabels[i];
                    break;
            }
        }

        m_SelectedPanel = eSymbolPanel.SYMBOLPANEL_NONE;

        if (SymbolEquipPanel != null)
        {
            m_UISymbolEquip = SymbolEquipPanel.GetComponent<USymbolEquip>();
        }

        if (SymbolInvenPanel != null)
        {
            m_UISymbolInven = SymbolInvenPanel.GetComponent<USymbolInven>();
        }

        // 기본적으로 SymbolEquipPanel를 보이게 해준다
        NGUITools.SetActive(SymbolEquipPanel, true);
        // Both the equip and inventory panels are activated. The event banner starts hidden until
        // UpdateDailyEvnet decides.
        NGUITools.SetActive(SymbolInvenPanel, true);
        NGUITools.SetActive(DayEventObject, false);
    }

    // 오픈시
    void OnEnable()
    {
        // Awake runs before the first OnEnable, so the labels are cached by the time the banner
        // text is set. The selection is cleared each time the screen is shown.
        Reset();
        UpdateDailyEvnet();
    }

    void Start()
    {

    }

    // 매프레임 호출
    void Update()
    {

    }

    // 이벤트 확인
	public void UpdateDailyEvnet()
	{
        // The banner shows only outside the hunting dungeon, only on the lottery or composition
        // day, and only when a message row exists whose id equals the event type's integer value.
        // Every other case hides it.
        if( false == Global.m_bPlayingHuntingDungeon )
        {
			if( Global.DailyEventType == Type_DailyEvent.LotteryDay )
			{
				DBC_Message_Event dbcData = DBC_Message_Event.GetById( (int)Global.DailyEventType );
				if( dbcData != null )
				{
					NGUITools.SetActive( DayEventObject, true );
					// The symbol screen is the artifact list, so both days use its artifact-list text.
					Global.SetLabelText( m_DayEventLabel, dbcData.ArtifactListScript_Eng );
				}
				else
				{
					NGUITools.SetActive( DayEventObject, false );
				}
			}
			else if( Global.DailyEventType == Type_DailyEvent.CompositionDay )
			{                
                DBC_Message_Event dbcData = DBC_Message_Event.GetById((int)Global.DailyEventType);
                if (dbcData != null)
                {
                    NGUITools.SetActive(DayEventObject, true);
                    Global.SetLabelText(m_DayEventLabel, dbcData.ArtifactListScript_Eng);
                }
                else
                {
                    NGUITools.SetActive(DayEventObject, false);
                }
			}
			else
			{
				NGUITools.SetActive( DayEventObject, false );
			}
        }
        else
        {
			NGUITools.SetActive( DayEventObject, false );
        }
    }

    // 리셋
    public void Reset()
    {
        // The description label keeps its current text; only SetSelectSymbol(null) restores the
        // default.
        m_SelectedPanel = eSymbolPanel.SYMBOLPANEL_NONE;
        m_SelectedButton = 0;
        m_SelectedSymbolData = null;
    }

    // A chosen symbol that is no longer owned (its count dropped to 0) stops being the choice.
    public void CheckSymbol()
    {
        // A symbol whose ArtifactData is null is cleared too. Clearing goes through
        // SetSelectSymbol, so the default description text returns.
        if (m_SelectedSymbolData != null && (m_SelectedSymbolData.ArtifactData == null || m_SelectedSymbolData.ArtifactData.Count <= 0))
        {
            SetSelectSymbol(null);
        }
    }

    // 선택한 심볼 변경
    public void SetSelectSymbol(ClientArtifactData symbolData)
    {
        m_SelectedSymbolData = symbolData;

        if (m_SelectedSymbolData != null)
        {
            // A non-null symbol must carry ArtifactAttribute, because its balloon text is read
            // without a check.
            Global.SetLabelText(m_SymbolDescLabel, m_SelectedSymbolData.ArtifactAttribute.Balloon_script_Eng);
        }
        else
        {
            Global.SetLabelText(m_SymbolDescLabel, Global.GetUIText(Type_UIText.ARTIFACT_TEXT_20));
        }
    }

    // 심볼 장착
    public void OnEquipSymbol()
    {
        // Equipping needs a chosen symbol with attribute data and a count above zero. The slot
        // dialog opens only if the lobby is found, and a failed check shows the ARTIFACT_TEXT_21
        // message instead.
        if( m_SelectedSymbolData != null 
            && m_SelectedSymbolData.ArtifactAttribute != null 
            && m_SelectedSymbolData.ArtifactData != null
            && m_SelectedSymbolData.ArtifactData.Count > 0 )
        {            
            SceneLobby scene = Global.FindLobbyScene();
            if (scene != null)
            {
                NGUITools.SetActive(scene.ObjUISymbolChangeSlotDlg, true);
            }
        }
		else
		{
			UCommonMessageBoxTypeA.Instance.SendMsg(Global.GetUIText(Type_UIText.ARTIFACT_TEXT_21), UCommonMessageBoxTypeA.eMessageType.Message_OK);
		}
    }

    // 특수 심볼 소환 버튼
    public void OnMolderSymbolDlgOpen()
    {
        // Once the lobby is found there are three outcomes. With no selection, or one without
        // ArtifactData, the molder dialog opens empty. With a symbol the player holds, it opens
        // with that symbol in slot one. With a symbol the player does not hold, the
        // ARTIFACT_TEXT_44 message shows instead.
        SceneLobby scene = Global.FindLobbyScene();
        if (scene != null)
        {
            // 선택확인창
            if (m_SelectedSymbolData != null 
                && m_SelectedSymbolData.ArtifactData != null )
            {
                if(Global.CurrentPlayerInfo.isContainSymbol( m_SelectedSymbolData ) == true)
                {
                    NGUITools.SetActive(scene.ObjUISymbolMolderDlg, true);
                    if (m_SelectedSymbolData != null && scene.UISymbolMolderDlg != null)
                    {
                        // 소켓1에장착
                        scene.UISymbolMolderDlg.OnSelectSymbol(m_SelectedSymbolData, eSymbolSlot.SYMBOLSLOT_ONE);
                    }
                }
                // 장착할수있는 레벨
                else
                {
                    UCommonMessageBoxTypeA.Instance.SendMsg(Global.GetUIText(Type_UIText.ARTIFACT_TEXT_44), UCommonMessageBoxTypeA.eMessageType.Message_OK);
                }
            }
            else
            {
                NGUITools.SetActive(scene.ObjUISymbolMolderDlg, true);
            }
        }
    }

    public void OnAdvancedSymbolRecall()
	{
        DBC_Lottery_Price priceData = null;

		// Price row 4 is used while the player has at least one rare ticket, and row 3 otherwise.
		// The confirmation box appears only if the row exists, the currency suffices and the lobby
		// is found; a missing row makes the press do nothing.
		if (Global.CurrentPlayerInfo.user.RareArtifactTicket > 0)
		{
            priceData = DBC_Lottery_Price.GetById(4);
        }
        else
		{

            priceData = DBC_Lottery_Price.GetById(3);
        }

        if (priceData != null)
        {
            DBC_Item priceItem = DBC_Item.GetById(priceData.PriceType);
            if (Global.HasEnoughCurrency(priceItem, priceData.Price) == true)
            {
                SceneLobby scene = Global.FindLobbyScene();
                if (scene != null)
                {
                    UCommonMessageBoxTypeA.Instance.SendMsg(Global.GetUIText(Type_UIText.ARTIFACT_EXPERTSUMMON_TEXT_01), UCommonMessageBoxTypeA.eMessageType.Message_OK_NO, OnMsgBoxResultAdvancedSymbolRecall);
                }
            }
            else
            {
                Global.ShowNotEnoughCurrencyMessage(priceItem);
            }
        }
	}

	private void OnMsgBoxResultAdvancedSymbolRecall( bool result )
	{
		if( result )
		{
			SceneLobby scene = Global.FindLobbyScene();
			if (scene != null)
			{
				NGUITools.SetActive(scene.ObjUISymbolRecallResultDlg, true);
				scene.UISymbolRecallResultDlg.SetInfo( eSymbolRecallType.TYPE_ADVANCEDSYMBOLRECALL );
			}

            // The ticket count is read again at confirmation, and the work type follows the same
            // choice as the price row. For example, RareArtifactTicket 2 sends 4 and 0 sends 3.
            // The result dialog opens before the request is sent.
            int workType = 0;                                                               
			if( Global.CurrentPlayerInfo.user.RareArtifactTicket <= 0 )
			{
				workType = 3;
			}
			else
			{
				workType = 4;
			}
            GameNetSendWrapperManager.Instance.SendBuyArtifact(workType);
		}
	}

    public void OnSymbolRecall()
    {
        DBC_Lottery_Price priceData = null;

		// The same flow as the advanced recall, using the normal ticket: price row 2 while a
		// ticket is held, row 1 otherwise.
		if (Global.CurrentPlayerInfo.user.NormalArtifactTicket > 0)
		{
            priceData = DBC_Lottery_Price.GetById(2);
        }
        else
		{
            priceData = DBC_Lottery_Price.GetById(1);
        }

        if (priceData != null)
        {
            DBC_Item priceItem = DBC_Item.GetById(priceData.PriceType);
            if (Global.HasEnoughCurrency(priceItem, priceData.Price) == true)
            {
                SceneLobby scene = Global.FindLobbyScene();
                if (scene != null)
                {
                    UCommonMessageBoxTypeA.Instance.SendMsg(Global.GetUIText(Type_UIText.ARTIFACT_NORMALSUMMON_TEXT_01), UCommonMessageBoxTypeA.eMessageType.Message_OK_NO, OnMsgBoxResultSymbolRecall);
                }
            }
            else
            {
                Global.ShowNotEnoughCurrencyMessage(priceItem);
            }
        }
    }

	private void OnMsgBoxResultSymbolRecall( bool result )
	{
		if( result )
		{
			SceneLobby scene = Global.FindLobbyScene();
			if (scene != null)
			{
				NGUITools.SetActive(scene.ObjUISymbolRecallResultDlg, true);
				scene.UISymbolRecallResultDlg.SetInfo( eSymbolRecallType.TYPE_SYMBOLRECALL );
			}

			
			// As in the advanced callback, the work type follows the ticket count at confirmation:
			// 2 with a normal ticket, 1 without.
			int workType = 0;

			if( Global.CurrentPlayerInfo.user.NormalArtifactTicket <= 0 )
			{
				workType = 1;
			}
			else
			{
				workType = 2;
			}
			GameNetSendWrapperManager.Instance.SendBuyArtifact(workType);
		}
	}
}
