/*
 * Drives the weapon inventory screen: on Awake it finds its named child labels, sprites and
 * buttons, fills the fixed texts, shows the two summon prices and sets the summon buttons for the
 * tutorial state, then registers a per-page fill callback on WeaponInvenListBox. Start sizes that
 * list from the player's page count. Each Update asks the list to refresh its grid and redraws the
 * page-dot label when the centred page changes. Weapon picks are forwarded to the UWeapon
 * component on WeaponPanel. Init must run before SetInfo, UpdateCurrentPage and
 * SetTutorialButtonCheck, since they read the fields it fills.
 */
using System.Linq;
using UnityEngine;

public class UWeaponInven : MonoBehaviour
{
#region property ▦▦▦▦▦▦▦▦▦▦▦▦▦▦▦▦▦▦▦▦▦▦▦▦▦▦▦
    /// <summary>
    /// Every branch of SetTutorialButtonCheck deactivates this object.
    /// </summary>
    public GameObject Tutorial;
#endregion property ▦▦▦▦▦▦▦▦▦▦▦▦▦▦▦▦▦▦▦▦▦▦▦▦▦

#region inspector
    public GameObject WeaponPanel;                          // 뽑기창
    public UWeaponInvenListBox WeaponInvenListBox;         // 무기창 리스트
#endregion inspector 

#region private ▦▦▦▦▦▦▦▦▦▦▦▦▦▦▦▦▦▦▦▦▦▦▦▦▦▦
    /// <summary>
    /// Taken from WeaponPanel in Init; it stays null if WeaponPanel is unset, and OnSelectWeapon
    /// and Reset then do nothing.
    /// </summary>
    private UWeapon _uWeapon = null;
    /// <summary>
    /// Page object seen at the centre on the last check, so UpdateCurrentPage can tell when the
    /// centred page changes.
    /// </summary>
    private GameObject _centerObject = null;
    private UICenterOnChild _uiCenterOnChild = null;
    private UILabel _uiLabelCurrentPage = null;
    private UILabel _uiLabelAdvancedPrice = null;
    private UILabel _uiLabelWeaponPrice = null;
    private UISprite _uiSpriteAdvancedItem = null;
    private UISprite _uiSpriteWeaponItem = null;
    /// <summary>
    /// Looked up by GameObject name in Init; null if no child button has that exact name.
    /// </summary>
    private UIButton _uiButtonAdvancedRundom = null;
    private UIButton _uiButtonRundom = null;
#endregion private

    void Awake()
    {
        // Init runs in Awake so the cached widgets exist before Start builds the list and before
        // the first Update reads them.
        Init();
        WeaponInvenListBox.OnUpdate(OnUpdateWeaponInvenItem);
    }

    void Start()
    {
        // Builds the list from page 0 with one entry per inventory page.
        WeaponInvenListBox.Init(0, Global.CurrentPlayerInfo.GetWeaponInvenPageCount());
    }

    void Update()
    {
        WeaponInvenListBox.UpdateGrid();
        UpdateCurrentPage();
    }

    void Init()
    {
        // Passing true includes inactive children, so widgets under hidden objects are found too;
        // a name with no match leaves its field null.
        UILabel[] _uiLabels = this.GetComponentsInChildren<UILabel>(true);
        for (int i = 0; i < _uiLabels.Length; i++)
        {
            switch (_uiLabels[i].name)
            {
                case "AdvancedWeaponRecallLabel":
                    _uiLabels[i].text = Global.GetUIText(Type_UIText.WEAPON_BUTTON_05);
                    break;
                case "WeaponSummonLabel":
                    _uiLabels[i].text = Global.GetUIText(Type_UIText.WEAPON_BUTTON_04);
                    break;

                // Shares WEAPON_BUTTON_04 with WeaponSummonLabel.
                case "TitleLabel":
                    _uiLabels[i].text = Global.GetUIText(Type_UIText.WEAPON_BUTTON_04);
                    break;

                case "WeaponEnchantButtonLabel":
                    _uiLabels[i].text = Global.GetUIText(Type_UIText.WEAPON_BUTTON_06);
                    break;

                case "NoticeDescLabel":
                    _uiLabels[i].text = Global.GetUIText(Type_UIText.UI_TEXT_97);
                    break;

                case "AdvancedPriceLabel":
                    _uiLabelAdvancedPrice = _uiLabels[i];
                    break;

                case "WeaponPriceLabel":
                    _uiLabelWeaponPrice = _uiLabels[i];
                    break;
                
                case "CurrentPageLabel":
                    _uiLabelCurrentPage = _uiLabels[i];                                                                                          
                    break;
            }
        }

        UISprite[] _uiSprites = this.GetComponentsInChildren<UISprite>(true);
        for (int i = 0; i < _uiSprites.Length; i++)
        {
		    switch(_uiSprites[i].name)
            {
                case "AdvancedWeaponItemSprite":
                    _uiSpriteAdvancedItem = _uiSprites[i];
                    break;
                case "WeaponRecallItemSprite":
                    _uiSpriteWeaponItem = _uiSprites[i];
                    break;
            }
        }

	    UIButton[] _uiButtons = this.GetComponentsInChildren<UIButton>(true);
        for (int i = 0; i < _uiButtons.Length; i++)
	    {
		    switch(_uiButtons[i].name)
		    {
		    case "AdvancedWeaponlRecallButton":
			    _uiButtonAdvancedRundom = _uiButtons[i];
			    break;
		    case "WeaponRecallButton":
			    _uiButtonRundom = _uiButtons[i];
			    break;
		    }
	    }

        if (WeaponPanel != null)
            _uWeapon = WeaponPanel.GetComponent<UWeapon>();

        // Must follow the lookups above, because SetInfo writes into the cached price labels and
        // sprites and SetTutorialButtonCheck toggles the cached buttons.
        SetInfo();
        SetTutorialButtonCheck();
        // UpdateCurrentPage reads this every frame.
        _uiCenterOnChild = WeaponInvenListBox.ScrollGrid.GetComponent<UICenterOnChild>();
    }

    /// <summary>
    /// Chooses each summon button's cost display by ticket count: with tickets held, price row 8
    /// (normal) or 10 (rare) supplies the icon and the label shows the count, e.g. 3 tickets gives
    /// "x3"; with none, row 7 or 9 supplies the icon and the label shows its Price. A missing price
    /// row leaves that button's icon and label as they were; a missing item row skips only the
    /// icon.
    /// </summary>
    public void SetInfo()
    {
        if (Global.CurrentPlayerInfo.user.NormalWeaponTicket > 0)
        {
            var _priceInfo = DBC_Lottery_Price.GetById(8);
            if (_priceInfo != null)
            {
                var _item = DBC_Item.GetById(_priceInfo.PriceType);
                if (_item != null)
                {
                    Global.SetSpriteName(_uiSpriteWeaponItem, _item.Icon);
                }

                string _price = string.Format("x{0}", Global.CurrentPlayerInfo.user.NormalWeaponTicket);
                Global.SetLabelText(_uiLabelWeaponPrice, _price);
            }
        }
        else
        {
            var _priceInfo = DBC_Lottery_Price.GetById(7);
            if (_priceInfo != null)
            {
                var _item = DBC_Item.GetById(_priceInfo.PriceType);
                if (_item != null)
                {
                    Global.SetSpriteName(_uiSpriteWeaponItem, _item.Icon);
                }
                Global.SetLabelText(_uiLabelWeaponPrice, _priceInfo.Price.ToString());
            }
        }

        if (Global.CurrentPlayerInfo.user.RareWeaponTicket > 0)
        {
            var _priceInfo = DBC_Lottery_Price.GetById(10);
            if (_priceInfo != null)
            {
                var _item = DBC_Item.GetById(_priceInfo.PriceType);
                if (_item != null)
                {
                    Global.SetSpriteName(_uiSpriteAdvancedItem, _item.Icon);
                }
                string _price = string.Format("x{0}", Global.CurrentPlayerInfo.user.RareWeaponTicket);
                Global.SetLabelText(_uiLabelAdvancedPrice, _price);
            }
        }
        else
        {
            var _priceInfo = DBC_Lottery_Price.GetById(9);
            if (_priceInfo != null)
            {
                var _item = DBC_Item.GetById(_priceInfo.PriceType);
                if (_item != null)
                {
                    Global.SetSpriteName(_uiSpriteAdvancedItem, _item.Icon);
                }
                Global.SetLabelText(_uiLabelAdvancedPrice, _priceInfo.Price.ToString());
            }
        }
    }

    /// <summary>
    /// Rebuilds the indicator only when the centred object differs from the cached one, so calling
    /// it every frame costs little. The old page's selection is cleared first, then one dot per
    /// page is written, filled at CurrentPageInfo.Page: with 4 pages and page 1 centred the label
    /// reads ○●○○. If nothing is centred, or the object has no page info, the label stays empty.
    /// </summary>
    void UpdateCurrentPage()
    {
        if (_centerObject != _uiCenterOnChild.centeredObject)
        {
            if (_centerObject != null)
            {
                var _uiWInvenPageItem = _centerObject.GetComponent<UWeaponInvenPageItem>();
                if (_uiWInvenPageItem != null)
                {
                    _uiWInvenPageItem.ResetSelect(null);
                }
            }

            _uiLabelCurrentPage.text = string.Empty;
            _centerObject = _uiCenterOnChild.centeredObject;

            if (_centerObject != null)
            {
                //----- 현재, 중앙에 있는 게임오브젝트를 통해 들어온 데이터를 가져와서 해당 인덱스에 색칠.
                var _uiWInvenPageItem = _centerObject.GetComponent<UWeaponInvenPageItem>();
                if (_uiWInvenPageItem != null && _uiWInvenPageItem.CurrentPageInfo != null)
                {
                    for (int i = 0; i < Global.CurrentPlayerInfo.GetWeaponInvenPageCount(); i++)
                    {
                        if (i == _uiWInvenPageItem.CurrentPageInfo.Page)
                        {
                            _uiLabelCurrentPage.text += "●";
                        }
                        else
                        {
                            _uiLabelCurrentPage.text += "○";
                        }
                    }
                }
            }
        }
    }    

    /// <summary>
    /// Has the shape of UWeaponInvenGridHelper.UpdateItemFunc. Returns false when the player has no
    /// page at index or the slot object has no UWeaponInvenPageItem; otherwise hands this screen,
    /// the page data and forceUpdate to the page item and returns true.
    /// </summary>
    bool OnUpdateWeaponInvenItem(int index, GameObject itemObject, bool forceUpdate)
    {
        // 아이템의 인덱스를 이용해 인벤토리 정보를 가져온다.
        var _pageInfo = Global.CurrentPlayerInfo.GetWeaponInvenPageData(index);
        if (_pageInfo == null)
        {
                return false;
        }

		var _uiWInvenPageItem = itemObject.GetComponent<UWeaponInvenPageItem>();
        if (_uiWInvenPageItem == null)
        {
            return false;
        }

		_uiWInvenPageItem.SetInfo(this, _pageInfo, forceUpdate);
        return true;
    }

    public void OnClose()
    {
        NGUITools.SetActive(this.gameObject, false);
    }

    /// <summary>
    /// Does nothing when WeaponPanel had no UWeapon at Init.
    /// </summary>
    public void OnSelectWeapon(ClientWeaponData weapon, Vector3 position)
    {
        if (_uWeapon == null)
        {
            return;
        }
        _uWeapon.SelectWeaponInfo(weapon, position);
    }

	public void Reset() 
	{
	    if( _uWeapon != null )
		{
			_uWeapon.Reset();
		}
	}

    public void UpdateDefaultWeaponList()
    {
        // The page list is rebuilt before the list box is resized from it, so the new page count
        // is used; the list restarts at page 0.
        Global.CurrentPlayerInfo.InitWeaponInvenPageList();
        if (WeaponInvenListBox != null)
        {
            WeaponInvenListBox.Init(0, Global.CurrentPlayerInfo.GetWeaponInvenPageCount());
        }
    }

    /// <summary>
    /// Both summon buttons are enabled outside the tutorial and in every tutorial state except
    /// WEAPON_ITEM_SELECT, where they are disabled. A button that was not found is skipped.
    /// </summary>
    public void SetTutorialButtonCheck()
    {
        if (GameWeaponTutorial.Instance.IsPlayingWeaponTutorial() == false)
        {
            if (_uiButtonAdvancedRundom != null)
                _uiButtonAdvancedRundom.enabled = true;

            if (_uiButtonRundom != null)
                _uiButtonRundom.enabled = true;
            NGUITools.SetActive(Tutorial, false);
            return;
        }

        if (GameWeaponTutorial.Instance.CurrentState == eWeaponTutorialState.WEAPON_ITEM_SELECT)
        {
            if (_uiButtonAdvancedRundom != null)
                _uiButtonAdvancedRundom.enabled = false;

            if (_uiButtonRundom != null)
                _uiButtonRundom.enabled = false;
            NGUITools.SetActive(Tutorial, false);
        }
        else
        {
            if (_uiButtonAdvancedRundom != null)
                _uiButtonAdvancedRundom.enabled = true;

            if (_uiButtonRundom != null)
                _uiButtonRundom.enabled = true;

            NGUITools.SetActive(Tutorial, false);
        }
    }
}
