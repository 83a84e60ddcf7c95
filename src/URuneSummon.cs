/*
 * Runs the rune box dialog: it shows the player's rune ticket count, chooses which lottery price
 * entry an opening will use, and hands that entry to the lobby's result dialog. Awake binds child
 * widgets by name and applies the tutorial lock. SetInfo must run before OnReunBoxOpen, because
 * lotteryPrice is set only there and a null entry makes the open button do nothing. Outside the
 * character tutorial, opening goes through an OK/NO message box whose answer arrives in
 * ResultRunBoxOpen; inside it, the box opens without confirmation.
 */
using UnityEngine;

public class URuneSummon : MonoBehaviour {

	public GameObject Tutorial_Open;
	public GameObject Tutorial_Close;

	UILabel Label_openPriceCount;
	UILabel Label_ticketCount;
	UILabel Label_boxOpenInfo;
	UISprite Price_openItemSprite;

	DBC_Lottery_Price lotteryPrice;
	UIButton closeButton;
	UIButton Button_boxOpen;

	void Awake()
	{
		Init();
	}

	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	}

	void Init()
	{
		UILabel[] uilabels = GetComponentsInChildren<UILabel>(true);
		
		for (int i = 0; i < uilabels.Length; i++){
			switch(uilabels[i].name)
			{
			case "RuneSummonTitleLabel":
				uilabels[i].text = Global.GetUIText(Type_UIText.RUNE_TITLE_01);
				break;
			
			case "RuneBoxOpenLabel":
				uilabels[i].text = Global.GetUIText(Type_UIText.RUNE_BUTTON_03);
				break;
			
			case "RuneBoxOpenDescLabel":
				Label_boxOpenInfo = uilabels[i];
				break;
			
			case "PriceCountLabel":
				Label_openPriceCount = uilabels[i];
				break;
			
			case "KeyCountLabel":
				Label_ticketCount = uilabels[i];
				break;
			}
		}
		
		UISprite[] uisprites = GetComponentsInChildren<UISprite>(true);
		
		for (int i = 0; i < uisprites.Length; i++){
			switch(uisprites[i].name)
			{
			case "PriceItemSprite":
				Price_openItemSprite = uisprites[i];
				break;
			}
		}

		UIButton[] uibuttons = GetComponentsInChildren<UIButton>(true);

		for (int i = 0; i < uibuttons.Length; ++i)
		{
			switch(uibuttons[i].name)
			{
			case "CloseButton":
				closeButton = uibuttons[i];
				break;
			
			case "RuneBoxOpenButton":
				Button_boxOpen = uibuttons[i];
				break;
			}
		}

		SetTutorialButtonCheck();
	}

	public void SetInfo()
	{
		Global.SetLabelText(Label_ticketCount, Global.CurrentPlayerInfo.user.RuneTicket.ToString());

		// With tickets, entry 6 is tried first, and entry 5 is used when the ticket count is below
		// entry 6's Price. For example, if entry 6 cost 3 and the player held 2 tickets, entry 5
		// would be chosen. The description label keeps the RUNE_TEXT_22 text in both cases.
		if (Global.CurrentPlayerInfo.user.RuneTicket > 0)
		{
			Global.SetLabelText(Label_boxOpenInfo, Global.GetUIText(Type_UIText.RUNE_TEXT_22));

			lotteryPrice = DBC_Lottery_Price.GetById(6);

			if (Global.CurrentPlayerInfo.user.RuneTicket < lotteryPrice.Price)
			{
				lotteryPrice = DBC_Lottery_Price.GetById(5);
			}
		}
		else
		{
			// Without tickets, entry 5 is used and its Price is inserted into the RUNE_TEXT_23
			// description.
			lotteryPrice = DBC_Lottery_Price.GetById(5);
			if (lotteryPrice != null)
			{
				Global.SetLabelText(Label_boxOpenInfo, string.Format(Global.GetUIText(Type_UIText.RUNE_TEXT_23), lotteryPrice.Price));
			}
		}

		if(lotteryPrice != null)
		{
			// PriceType is used as an item ID; that item's icon and the entry's Price make up the
			// cost display.
			DBC_Item dbcItem = DBC_Item.GetById(lotteryPrice.PriceType);
			
			if (dbcItem != null)
			{
				Global.SetSpriteName(Price_openItemSprite, dbcItem.Icon);
			}
			
			Global.SetLabelText(Label_openPriceCount, lotteryPrice.Price.ToString());
		}
	}

	public void OnReunBoxOpen()
	{
		string useRuneAppMsg = Global.GetUIText(Type_UIText.RUNE_TEXT_01);

		if (lotteryPrice != null)
		{
			// Entry 6 skips the currency check, while any other entry must pass HasEnoughCurrency
			// first.
			if (lotteryPrice.ID == 6)
			{            
				// During the character tutorial the confirmation is skipped. The lobby's
				// Tutorial_blind is shown, the result dialog gets the entry and this dialog hides,
				// the same steps ResultRunBoxOpen takes on OK.
				if (GameCharacterTutorial.Instance.IsTutorial())
				{            
					SceneLobby lobby = Global.FindLobbyScene() as SceneLobby;

					if (null != lobby)
					{
						NGUITools.SetActive(lobby.Tutorial_blind, true);				
						lobby.UIRuneSummonResultDlg.SetInfo(lotteryPrice);				
						NGUITools.SetActive(gameObject, false);
					}
				}
				else
				{
					UCommonMessageBoxTypeA.Instance.SendMsg( useRuneAppMsg,
					                                    UCommonMessageBoxTypeA.eMessageType.Message_OK_NO, ResultRunBoxOpen ); 
				}
			}
			else
			{


				DBC_Item dbcItem = DBC_Item.GetById(lotteryPrice.PriceType);
				
				if (dbcItem != null)
				{
					if (Global.HasEnoughCurrency(dbcItem, lotteryPrice.Price))
					{
						if (GameCharacterTutorial.Instance.IsTutorial())
						{            
							SceneLobby lobby = Global.FindLobbyScene() as SceneLobby;
							
							if (null != lobby)
							{
								NGUITools.SetActive(lobby.Tutorial_blind, true);				
								lobby.UIRuneSummonResultDlg.SetInfo(lotteryPrice);				
								NGUITools.SetActive(gameObject, false);
							}
						}
						else
						{
							UCommonMessageBoxTypeA.Instance.SendMsg( useRuneAppMsg,
							                                    UCommonMessageBoxTypeA.eMessageType.Message_OK_NO, ResultRunBoxOpen ); 
						}
					}
					else
					{
						// Lacking currency shows the message and closes this dialog; an entry
						// whose PriceType has no item does nothing.
						Global.ShowNotEnoughCurrencyMessage(dbcItem);
						NGUITools.SetActive(gameObject, false);
					}
				}
			}
		}
	}

	public void ResultRunBoxOpen( bool result )
	{
		// A false answer leaves this dialog open with its state unchanged.
		if (result)
		{
			SceneLobby lobby = Global.FindLobbyScene() as SceneLobby;

			if (null != lobby)
			{
				NGUITools.SetActive(lobby.Tutorial_blind, true);				
				lobby.UIRuneSummonResultDlg.SetInfo(lotteryPrice);				
				NGUITools.SetActive(gameObject, false);
			}
		}
	}

	public void OnClose()
	{
		NGUITools.SetActive(gameObject, false);
	}

	public void SetTutorialButtonCheck()
	{
		if (GameCharacterTutorial.Instance.IsTutorial() == false)
		{	
			if (null != closeButton)
				closeButton.enabled = true;

			if (null != Button_boxOpen)
				Button_boxOpen.enabled = true;

			NGUITools.SetActive(Tutorial_Open, false);
			NGUITools.SetActive(Tutorial_Close, false);

		}
		else
		{
			// Only the RUNE_DLG_OPEN step disables the close button and shows Tutorial_Open; the
			// box-open button is enabled in every branch.
			if (eCharTutorialState.RUNE_DLG_OPEN == GameCharacterTutorial.Instance.TutorialState)
			{
				if (null != closeButton)
					closeButton.enabled = false;

				if (null != Button_boxOpen)
					Button_boxOpen.enabled = true;

				NGUITools.SetActive(Tutorial_Open, true);
				NGUITools.SetActive(Tutorial_Close, false);
			}
			else
			{
				if (null != closeButton)
					closeButton.enabled = true;

				if (null != Button_boxOpen)
					Button_boxOpen.enabled = true;					

				NGUITools.SetActive(Tutorial_Open, false);
				NGUITools.SetActive(Tutorial_Close, false);
			}
		}
	}
}
