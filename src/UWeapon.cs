/*
 * Runs a weapon panel. Awake takes the equip, inventory and detail components from the inspector
 * panels and fills button and description labels with Global.GetUIText strings. It then shows the
 * equip and inventory panels and hides the detail panel and event banner. Each enable refreshes
 * the daily-event banner, and each frame cycles the description label through three texts. The two
 * summon handlers pick a lottery price row by ticket count and check currency before opening lobby
 * dialogs; the normal summon sends its purchase only after its message box answers yes.
 */
using UnityEngine;

public class UWeapon : MonoBehaviour
{
	public GameObject WeaponEquipPanel;
	public GameObject WeaponInvenPanel;
	public GameObject WeaponDetailPanel;
	public GameObject DayEventObject;

	private UILabel WeaponDescLabel = null;
	private UILabel EventDayLabel = null;

	private UIButton EquipButton = null;
	private UIButton InfoButton = null;

	/// <summary>
	/// Seconds since the last description change, and the switch case UpdateTextChange runs next.
	/// </summary>
	private float ChangeDescTime = 0.0f;
	private int ChangeDescCounter = 0;

	private UWeaponEquip mWeaponEquip;
	private UWeaponInven mWeaponInven;
	private UWeaponDetail mWeaponDetail;

	public UWeaponEquip WeaponEquip
	{
		get { return mWeaponEquip; }
		set { mWeaponEquip = value; }
	}

	public UWeaponInven WeaponInven
	{
		get { return mWeaponInven; }
		set { mWeaponInven = value; }
	}

	public UWeaponDetail WeaponDetail
	{
		get { return mWeaponDetail; }
		set { mWeaponDetail = value; }
	}

	void Awake()
	{
		// Unity calls Awake before the first OnEnable, so EventDayLabel is already found when
		// UpdateDailyEvnet first runs.
		Init();
	}

	void Init()
	{
		if (WeaponEquipPanel != null) WeaponEquip = WeaponEquipPanel.GetComponent<UWeaponEquip>();
		if (WeaponInvenPanel != null) WeaponInven = WeaponInvenPanel.GetComponent<UWeaponInven>();
		if (WeaponDetailPanel != null) WeaponDetail = WeaponDetailPanel.GetComponent<UWeaponDetail>();

		// Passing true also finds labels under inactive children; if two share a name, the last
		// one found is kept.
		UILabel[] label_list = GetComponentsInChildren<UILabel>(true);
		for( int i = 0 ; i < label_list.Length ; ++i )
		{
			string strName = label_list[i].name;
			if( strName == "EquipButtonLabel" ) label_list[i].text = Global.GetUIText( Type_UIText.WEAPON_BUTTON_02 );
			else if( strName == "InfoButtonLabel" ) label_list[i].text = Global.GetUIText( Type_UIText.WEAPON_BUTTON_03 );
			else if( strName == "SelectWeaponDescLabel" ) 
			{ 	
				label_list[i].text = Global.GetUIText( Type_UIText.UI_TEXT_88 );
				WeaponDescLabel = label_list[i];
			}else if( strName == "DayEventLabel")
			{
				EventDayLabel = label_list[i];
			}
		}

		UIButton[] button_list = GetComponentsInChildren<UIButton>(true);
		for( int i = 0 ; i < button_list.Length ; ++i )
		{
			string strName = button_list[i].name;
			if( strName == "EquipButton" ) EquipButton = button_list[i];
			else if( strName == "InfoButton" ) InfoButton = button_list[i];
		}

		// The detail panel stays hidden until SelectWeaponInfo opens it.
		NGUITools.SetActive( WeaponEquipPanel, true);
		NGUITools.SetActive( WeaponInvenPanel, true );
		NGUITools.SetActive( WeaponDetailPanel, false);
		NGUITools.SetActive( DayEventObject, false);

		// Runs after the button search, since it toggles the buttons found there.
		SetTutorialButtonCheck();
	}

	public void SelectWeaponInfo( ClientWeaponData weapon, Vector3 position )
	{
		NGUITools.SetActive( WeaponDetailPanel, true);
		WeaponDetail.SetInfo(weapon, position);		
	}
	
	void OnEnable()
	{
		Reset();
		UpdateDailyEvnet();
	}

	/// <summary>
	/// The banner shows only outside the tutorial, on LotteryDay, and when a DBC_Message_Event row
	/// exists for that event id; every other case hides it.
	/// </summary>
	public void UpdateDailyEvnet()
	{
		if(!Global.IsTutorial)
		{
			if(Global.DailyEventType == Type_DailyEvent.LotteryDay )
			{
				DBC_Message_Event message = DBC_Message_Event.GetById((int)Global.DailyEventType);
				if(message != null)
				{
					NGUITools.SetActive(DayEventObject, true);
					Global.SetLabelText(EventDayLabel, message.WeaponListScript_Eng );
				}else
				{
					NGUITools.SetActive( DayEventObject, false);
				}
			}else
			{
				NGUITools.SetActive( DayEventObject, false);
			}
		}else
		{
			NGUITools.SetActive( DayEventObject, false);
		}
	}

	void OnDisable()
	{
	}

	
	void Start()
	{
	}	
	
	// Update is called once per frame
	void Update()
	{		
		UpdateTextChange();
	}

	public void UpdateTextChange()
	{
		// Example: after Awake shows UI_TEXT_88, the first change past two seconds shows
		// UI_TEXT_48, then UI_TEXT_87, then UI_TEXT_88 again, and the cycle repeats.
		if( ChangeDescTime > 2.0f)
		{
			switch(ChangeDescCounter)
			{
				case 0:
					Global.SetLabelText( WeaponDescLabel , Global.GetUIText(Type_UIText.UI_TEXT_48));
					ChangeDescCounter++;
					break;
				case 1:
					Global.SetLabelText( WeaponDescLabel , Global.GetUIText(Type_UIText.UI_TEXT_87));
					ChangeDescCounter++;
					break;
				case 2:
					Global.SetLabelText( WeaponDescLabel , Global.GetUIText(Type_UIText.UI_TEXT_88));
					ChangeDescCounter = 0;
					break;
				default:
					// An out-of-range counter changes no text; the next change shows UI_TEXT_87.
					ChangeDescCounter = 1;
					break;
			}
			// Time only accumulates in the else branch, so each gap is slightly over two seconds.
			ChangeDescTime = 0.0f;
		}else
		{
			ChangeDescTime += Time.deltaTime;
		}
	}

	public void Reset()
	{
	}

	public void OnMolderWeaponDlgOpen()
	{
		SceneLobby Scene = Global.FindLobbyScene();
		if( Scene != null )
		{
			NGUITools.SetActive( Scene.ObjUIWeaponEnchantDlg , true );
		}
	}

	public void OnAdvancedWeaponRecall()
	{
		DBC_Lottery_Price summonPrice = null;

		// A rare ticket selects price row 10, otherwise row 9; the row's PriceType is the item id
		// checked against Price.
		if(Global.CurrentPlayerInfo.user.RareWeaponTicket > 0) {
			summonPrice = DBC_Lottery_Price.GetById(10);
		} else {
			summonPrice = DBC_Lottery_Price.GetById(9);
		}

		if( summonPrice != null ) 
		{
			DBC_Item item = DBC_Item.GetById( summonPrice.PriceType );
			if( item != null )
			{
				if( Global.HasEnoughCurrency( item, summonPrice.Price ) )
				{
					SceneLobby Scene = Global.FindLobbyScene();
					if( Scene != null )
					{
				    	// This path only opens the recall-type dialog for confirmation; no request
				    	// is sent here.
				    	NGUITools.SetActive( Scene.ObjUIWeaponRecallTypeSelect, true );
						Scene.UIWeaponRecallTypeSelect.ShowDlg_AdvancedConfirm();
					}
				}else
				{
					Global.ShowNotEnoughCurrencyMessage( item );
				}
			}
		}
	}

	public void OnWeaponRecall()
	{
		DBC_Lottery_Price summonPrice = null;

		// A normal ticket selects price row 8, otherwise row 7.
		if(Global.CurrentPlayerInfo.user.NormalWeaponTicket > 0) {
			summonPrice = DBC_Lottery_Price.GetById(8);
		} else {
			summonPrice = DBC_Lottery_Price.GetById(7);
		}
		
		if( summonPrice != null )
		{
			DBC_Item item = DBC_Item.GetById( summonPrice.PriceType );
			if( Global.HasEnoughCurrency( item, summonPrice.Price ) )
			{
				SceneLobby Scene = Global.FindLobbyScene();
				if( Scene != null )
				{
					// The callback looks up the lobby scene again when the box closes.
					UCommonMessageBoxTypeA.Instance.SendMsg( Global.GetUIText(Type_UIText.WEAPON_NORMALSUMMON_TEXT_01),
						UCommonMessageBoxTypeA.eMessageType.Message_OK_NO,
						OnMsgBoxResultWeaponRecall
					);
				}
			}else
			{
				Global.ShowNotEnoughCurrencyMessage( item );
			}
		}
	}

	private void OnMsgBoxResultWeaponRecall(bool result)
	{
		if(result)
		{
			SceneLobby Scene = Global.FindLobbyScene();
			if( Scene != null )
			{
				NGUITools.SetActive( Scene.ObjUIWeaponRecallResultDlg, true );
				if( Scene.UIWeaponRecallResultDlg != null )
				{
					// Ticket count is read again here, so the id sent follows the same 8-or-7 rule
					// as OnWeaponRecall at answer time; nothing is sent if the result dialog
					// component is null.
					Scene.UIWeaponRecallResultDlg.InitResult(eWeaponRecallType.TYPE_SYMBOLRECALL);
					if(Global.CurrentPlayerInfo.user.NormalWeaponTicket > 0) {
						GameNetSendWrapperManager.Instance.SendBuyNewWeapon(0, 8);
					} else {
						GameNetSendWrapperManager.Instance.SendBuyNewWeapon(0, 7);
					}
				}
			}
		}
	}

	public void SetTutorialButtonCheck()
	{	
		// While the weapon tutorial is active both buttons are disabled, otherwise enabled; Init
		// calls this once, so later tutorial changes need another call.
		if( !GameWeaponTutorial.Instance.IsWeaponTutorialActive() )
		{
			if(EquipButton != null)
			{
				EquipButton.enabled = true;
			}

			if(InfoButton != null)
			{
				InfoButton.enabled = true;
			}
		}else
		{
			if(EquipButton != null)
			{
				EquipButton.enabled = false;
			}
			
			if(InfoButton != null)
				InfoButton.enabled = false;
		}
	}	

}
