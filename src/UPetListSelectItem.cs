/*
 * Drives one entry of a pet selection list. Awake runs Init, which binds child labels, sprites and
 * the slider by GameObject name and fills the fixed button captions. ChangeInfo then takes a
 * ClientPetData, keeps it in thisInfo and picks one of three layouts: the current pet, an owned
 * pet or a pet not yet owned. The button handlers read thisInfo, so ChangeInfo must have run
 * before any of them is clicked. Buying checks the player's currency, asks for confirmation in a
 * message box and sends the request from the callback; selecting sends the pet ID directly.
 */
using System.Linq;
using UnityEngine;

public class UPetListSelectItem : MonoBehaviour
{
    public GameObject LoopSpriteObject;
    public GameObject ProgressForeground;

    public GameObject EventObject;

    private SceneLobby thisScene;

    private ClientPetData thisInfo;

    // 에셋 레퍼런스들
    private UISprite petIconSprite;
    private UISprite BuyItemIconSprite;
    private UISprite backGround;
    private UILabel buyPriceLabel;
    private UILabel unLockCharacterDescLabel;
    private UILabel nameLabel;
    private UILabel AttackLabel;
    private UILabel shotLabel;
    private UILabel levelLabel;
    private UILabel maxLevelDescLabel;
    private UILabel starCountLabel;
    private UISlider ReinforceProgressBar;

    /// <summary>
    /// True only while the shown pet's ID equals the player's current pet. It gates the loop
    /// rotation and the ChoiceCharacter layout.
    /// </summary>
    private bool isChoice = false;

    /// <summary>
    /// Degrees per second for the loop sprite, so one full turn takes 5 seconds.
    /// </summary>
    private float rotSpeed = 72f;

    public GameObject ReinforcementButton;
    public GameObject BuyButton;
    public GameObject SelectButton;
    public GameObject UnLockCharacter;
    public GameObject ChoiceCharacterObject;
    public GameObject InviteButton;
    public GameObject MaxLevelCharacter;

    public GameObject StarObject;

    /// <summary>
    /// Set only by NotOwnedOption for GiveType 1 pets. It decides whether OnBuyButton checks the
    /// ChangePrice pair or the Price pair, and it is sent with the buy request.
    /// </summary>
    private bool isBuyStarType;

    private void Awake()
    {
        this.Init();
    }

    private void Update()
    {
        this.EffectUpdate();
    }

    private void EffectUpdate()
    {
        if (this.isChoice)
        {
            if ((null == this.LoopSpriteObject))
            {
                return;
            }

            // Multiplying by Time.deltaTime keeps the speed independent of frame rate. At 60 fps
            // each frame turns 72/60 = 1.2 degrees.
            this.LoopSpriteObject.transform.Rotate(0, 0, -rotSpeed * Time.deltaTime);
        }
    }


    // 구매버튼 클릭
    public void OnBuyButton()
    {
        // Reads the level 1 attribute row of the pet's Class. This is the same row NotOwnedOption
        // used to show the price, so the amount checked matches the amount shown.
        int level = 1;
        int Class = this.thisInfo.Data.Class;
        DBC_Attribute_Pet dbAttribute =
            DBC_Attribute_Pet.First(d => d.Level == level && d.Class == Class);

        // Star-type purchases are checked against ChangePriceType and ChangePrice, others against
        // PriceType and Price. The confirmation box only opens when the player can afford it, and
        // its answer arrives in OnBuyResult. If the currency item is not found, the click does
        // nothing.
        if (this.isBuyStarType == true)
        {
            DBC_Item dBC_Item = DBC_Item.GetById(dbAttribute.ChangePriceType);
            if (dBC_Item != null)
            {
                if (Global.HasEnoughCurrency(dBC_Item, dbAttribute.ChangePrice))
                {
                    UCommonMessageBoxTypeA.Instance.SendMsg(thisInfo.Data.Message_Script1_Eng,
                        UCommonMessageBoxTypeA.eMessageType.Message_OK_NO, this.OnBuyResult);
                }
                else
                {
                    Global.ShowNotEnoughCurrencyMessage(dBC_Item); // 재화부족
                }
            }
        }
        else
        {
            DBC_Item dBC_Item = DBC_Item.GetById(dbAttribute.PriceType);
            if (dBC_Item != null)
            {
                if (Global.HasEnoughCurrency(dBC_Item, dbAttribute.Price))
                {
                    UCommonMessageBoxTypeA.Instance.SendMsg(thisInfo.Data.Message_Script1_Eng,
                        UCommonMessageBoxTypeA.eMessageType.Message_OK_NO, this.OnBuyResult);
                }
                else
                {
                    Global.ShowNotEnoughCurrencyMessage(dBC_Item); // 재화부족
                }
            }
        }
    }
    // 이벤트 챙기러가기 버튼 클릭
    public void OnInviteButton()
    {
        // Looks the lobby up at click time instead of using the cached thisScene, and does nothing
        // if none is found.
        SceneLobby sceneLobby = Global.FindLobbyScene();

        if (sceneLobby != null)
        {
            sceneLobby.OnFriendInviteOpen();
        }
    }
    // 강화 버튼 클릭
    public void OnReinforcementButton()
    {
        // Both the lobby reference from Init and data from ChangeInfo are needed. Without either,
        // the click is ignored.
        if (null != this.thisScene && null != this.thisInfo)
        {
            this.thisScene.OpenPetUpgrade (this.thisInfo);
        }
    }

    private void OnBuyResult(bool result)
    {
        if (result == true)
        {
            // The purchasable item is the one whose RefID is the pet ID plus one and whose
            // Item_Type is 2. For example, pet ID 1005 looks for RefID 1006.
            int id = this.thisInfo.Data.ID + 1;
            DBC_Item dBC_Item = DBC_Item.First(d => d.RefID == id && d.Item_Type == 2);
            if (dBC_Item != null)
            {
                // The flag sent here is the same isBuyStarType that chose which price OnBuyButton
                // checked.
                GameNetSendWrapperManager.Instance.SendBuyPet(dBC_Item.ID, isBuyStarType);
            }
              
        }

    }
    // 서버에게 이 pet을 선택했다고 알린다.
    public void OnSelectButton()
    {
        // Sends only the shown pet's ID. This method changes nothing in the entry itself.
        GameNetSendWrapperManager.Instance.SendSelectPet(this.thisInfo.Data.ID);
    }

    /// <summary>
    /// Passes the same object without forcing. As CheckChangeInfo shows, the redraw only happens
    /// when ParsePetBranch has been set on that data since it was last shown.
    /// </summary>
    public void Refresh()
    {
        this.ChangeInfo(this.thisInfo, false);
    }

    /// <summary>
    /// Returns false, meaning skip the redraw, only when forceUpdate is off, ParsePetBranch is
    /// clear and the very same object is already shown. The object casts compare references even if
    /// ClientPetData overloads ==.
    /// </summary>
    private bool CheckChangeInfo(ClientPetData data, bool forceUpdate)
    {
        if (false == forceUpdate && false == data.ParsePetBranch && (object)this.thisInfo == (object)data)
        {
            return false;
        }
        return true;
    }

    public void ChangeInfo(ClientPetData data, bool forceUpdate)
    {
        if (data == null)
            return;

        if (false == this.CheckChangeInfo(data, forceUpdate))
        {
            return;
        }    
        // Clearing the flag once the data is accepted means later calls with the same unchanged
        // object are skipped again.
        data.ParsePetBranch = false;

        this.thisInfo = data;
        this.isChoice = false;
        
        Global.SetLabelText(this.nameLabel, thisInfo.Data.English_Name);
        Global.SetSpriteName(this.petIconSprite, thisInfo.Data.Icon);

        // With no current pet, the loop sprite is hidden and isChoice keeps the false value set
        // just above.
        ClientPetData choicePetdata = Global.CurrentPlayerInfo.GetCurrentPet();
        if (choicePetdata != null)
        {
            if (choicePetdata.Data.ID == this.thisInfo.Data.ID)
            {
                NGUITools.SetActive(this.LoopSpriteObject, true);
                this.isChoice = true;
                // The selected entry's background is dimmed to 30 percent brightness; other
                // entries use full white.
                this.backGround.color = new Color(0.3f, 0.3f, 0.3f, 1f);
            }
            else
            {
                NGUITools.SetActive(this.LoopSpriteObject, false);
                this.isChoice = false;
                this.backGround.color = new Color(1f, 1f, 1f, 1f);
            }
        }
        else
        {
            NGUITools.SetActive(this.LoopSpriteObject, false);
            this.backGround.color = new Color(1f, 1f, 1f, 1f);
        }

        // Layout precedence: current pet first, then pets found in the player's bestiary data
        // (owned), then everything else.
        if (this.isChoice)
        {
            this.ChoiceCharacter(this.thisInfo);
        }
        else if (Global.CurrentPlayerInfo.GetIsbestiaryData(this.thisInfo.Data.ID))
        {
            this.OwnedOption(this.thisInfo);
        }
        else
        {
            this.NotOwnedOption(this.thisInfo);
        }

    }

    /// <summary>
    /// Marks the entry as chosen and hides every buy, unlock, select, invite, event and star
    /// element. Below level 10 it shows reinforcement progress; at level 10 or more it shows the
    /// max-level panel instead.
    /// </summary>
    private void ChoiceCharacter(ClientPetData data)
    {
        NGUITools.SetActive(this.ChoiceCharacterObject, true);
        NGUITools.SetActive(this.BuyButton, false);
        NGUITools.SetActive(this.UnLockCharacter, false);
        NGUITools.SetActive(this.SelectButton, false);
        NGUITools.SetActive(this.InviteButton, false);
        NGUITools.SetActive(this.EventObject, false);
        NGUITools.SetActive(this.StarObject, false);

        // Level 10 is the threshold where the reinforcement button gives way to the max-level
        // description.
        if (data.Data.Level < 10)
        {
            NGUITools.SetActive(this.MaxLevelCharacter, false);
            NGUITools.SetActive(this.ReinforcementButton, true);

            // 펫 강화점수를 슬라이드바로 연출한다.
            if (data.PacketPetData != null &&
                data.PacketPetData.RunePoint > 0)
            {
                // Fill ratio of rune points to the upgrade requirement. For example, RunePoint 30
                // with Upgrade_Point 120 gives 0.25, a quarter-filled bar.
                float t = (float)(data.PacketPetData.RunePoint) / (float)(data.Data.Upgrade_Point);
                Global.SetSliderProgress(this.ReinforceProgressBar, t, 0);
                NGUITools.SetActive(this.ProgressForeground, true);
            }
            else
            {
                // With no packet data or zero points, the bar is reset to empty and its foreground
                // hidden.
                Global.SetSliderProgress(this.ReinforceProgressBar, 0f, 0);
                NGUITools.SetActive(this.ProgressForeground, false);
            }

            //강화 정보
            Global.SetLabelText(this.levelLabel, string.Format("Lv{0}", data.Data.Level));
            // UI_TEXT_29 is used as a format string with the pet's Dmg as its first argument.
            Global.SetLabelText(this.AttackLabel, string.Format(Global.GetUIText(Type_UIText.UI_TEXT_29), data.Data.Dmg));
            Global.SetLabelText(this.shotLabel, data.Data.Script_Shot_Eng);
        }
        else
        {
            NGUITools.SetActive(this.MaxLevelCharacter, true);
            NGUITools.SetActive(this.ReinforcementButton, false);
            // The max-level text is UI_TEXT_96 formatted with the pet's current level.
            Global.SetLabelText(this.maxLevelDescLabel, string.Format(Global.GetUIText(Type_UIText.UI_TEXT_96), data.Data.Level));
            Global.SetLabelText(this.AttackLabel, string.Format(Global.GetUIText(Type_UIText.UI_TEXT_29), data.Data.Dmg));
            Global.SetLabelText(this.shotLabel, data.Data.Script_Shot_Eng);
        }
    }

    /// <summary>
    /// Layout for pets the player lacks. Everything comes from the level 1 attribute row of the
    /// pet's Class, not from data.Data. GiveType 1 offers a purchase, 2 shows the invite button and
    /// 3 shows the event marker.
    /// </summary>
    private void NotOwnedOption(ClientPetData data)
    {
        // 보유하지 않은 캐릭터는 impact가 나오지 않는다.
        NGUITools.SetActive(this.ChoiceCharacterObject, false);
        NGUITools.SetActive(this.ReinforcementButton, false);
        NGUITools.SetActive(this.SelectButton, false);
        NGUITools.SetActive(this.InviteButton, false);
        NGUITools.SetActive(this.MaxLevelCharacter, false);
        NGUITools.SetActive(this.EventObject, false);
        NGUITools.SetActive(this.StarObject, false);

        int level = 1;
        int Class = data.Data.Class;
        DBC_Attribute_Pet dbAttribute =
            DBC_Attribute_Pet.First(d => d.Level == level && d.Class == Class);

        if (dbAttribute != null)
        {
            // 유니크 캐릭터 해금 이전에는 해금 조건이 표시되고 해금되면 해금 조건이 사라진다.
            if (!(string.IsNullOrEmpty(dbAttribute.Acq_Condition)))
            {
                NGUITools.SetActive(this.UnLockCharacter, true);
                Global.SetLabelText(this.unLockCharacterDescLabel, dbAttribute.Acq_Condition_ENG);
            }
            else
            {
                NGUITools.SetActive(this.UnLockCharacter, false);
            }


            // 구매 가능한 character는 가격이 표시된다.
            if (dbAttribute.GiveType == 1)
            {
                // When IsCanBuy is true, the star price replaces the normal price and the unlock
                // condition shown above is hidden again.
                this.isBuyStarType = GamePetConditionBuyManager.Instance.IsCanBuy(dbAttribute);
                if (this.isBuyStarType)
                {
                    NGUITools.SetActive(this.UnLockCharacter, false);
                    NGUITools.SetActive(this.BuyButton, true);
                    NGUITools.SetActive(this.InviteButton, false);

                    DBC_Item dBC_Item = DBC_Item.GetById(dbAttribute.ChangePriceType);
                    if (dBC_Item != null)
                    {
                        Global.SetLabelText(this.buyPriceLabel, dbAttribute.ChangePrice.ToString());
                        Global.SetSpriteName(this.BuyItemIconSprite, dBC_Item.Icon);
                    }

                }
                else
                {
                    // If the normal price's currency item is not found, the entry falls back to
                    // the invite button instead of a buy button.
                    DBC_Item dBC_Item = DBC_Item.GetById(dbAttribute.PriceType);
                    if ( dBC_Item != null)
                    {
                        NGUITools.SetActive(this.BuyButton, true);
                        NGUITools.SetActive(this.InviteButton, false);
                        Global.SetLabelText(this.buyPriceLabel, dbAttribute.Price.ToString());
                        Global.SetSpriteName(this.BuyItemIconSprite, dBC_Item.Icon);
                    }
                    else
                    {
                        NGUITools.SetActive(this.BuyButton, false);
                        NGUITools.SetActive(this.InviteButton, true);
                    }

                }

                // Condition type 3 shows the star counter, filled with the player's cleared star
                // count.
                if (dbAttribute.PriceChange_ConditionType == 3)// true면 별
                {
                    Global.SetLabelText(this.starCountLabel, Global.CurrentPlayerInfo.GetMagicFortressClearStarCount().ToString());
                    NGUITools.SetActive(this.StarObject, true);
                }
                else
                {
                    NGUITools.SetActive(this.StarObject, false);
                }


            }
            else if (dbAttribute.GiveType == 2)  // 일반 캐릭터
            {
                NGUITools.SetActive(this.BuyButton, false);
                NGUITools.SetActive(this.InviteButton, true);

            }
            else if (dbAttribute.GiveType == 3)  //  이벤트 캐릭터
            {
                NGUITools.SetActive(this.BuyButton, false);
                NGUITools.SetActive(this.InviteButton, false);
                NGUITools.SetActive(this.EventObject, true);
            }

            //강화 정보
            Global.SetLabelText(this.levelLabel, string.Format("Lv{0}",dbAttribute.Level));
            Global.SetLabelText(this.AttackLabel, string.Format(Global.GetUIText(Type_UIText.UI_TEXT_29), dbAttribute.Dmg));
            Global.SetLabelText(this.shotLabel, dbAttribute.Script_Shot_Eng);
        }
        else
        {
            // Without a matching attribute row, both buy and invite stay hidden and no stats are
            // written.
            NGUITools.SetActive(this.BuyButton, false);
            NGUITools.SetActive(this.InviteButton, false);
        }
    }

    /// <summary>
    /// Same level split as ChoiceCharacter, but the select button is shown and the chosen marker
    /// hidden.
    /// </summary>
    private void OwnedOption(ClientPetData data)
    {

        NGUITools.SetActive(this.ChoiceCharacterObject, false);
        NGUITools.SetActive(this.BuyButton, false);
        NGUITools.SetActive(this.UnLockCharacter, false);
        NGUITools.SetActive(this.SelectButton, true);
        NGUITools.SetActive(this.InviteButton, false);
        NGUITools.SetActive(this.EventObject, false);
        NGUITools.SetActive(this.StarObject, false);

        if (data.Data.Level < 10)
        {
            NGUITools.SetActive(this.MaxLevelCharacter, false);
            NGUITools.SetActive(this.ReinforcementButton, true);

            // 펫 강화점수를 슬라이드바로 연출한다.
            if (data.PacketPetData.RunePoint > 0)
            {
                float t = (float)(data.PacketPetData.RunePoint) / (float)(data.Data.Upgrade_Point);
                Global.SetSliderProgress(this.ReinforceProgressBar, t, 0);
                NGUITools.SetActive(this.ProgressForeground, true);
            }
            else
            {
                Global.SetSliderProgress(this.ReinforceProgressBar, 0f, 0);
                NGUITools.SetActive(this.ProgressForeground, false);
            }

            //강화 정보
            Global.SetLabelText(this.levelLabel, string.Format("Lv{0}", data.Data.Level));
            Global.SetLabelText(this.AttackLabel, string.Format(Global.GetUIText(Type_UIText.UI_TEXT_29), data.Data.Dmg));
            Global.SetLabelText(this.shotLabel, data.Data.Script_Shot_Eng);
        }
        else
        {
            NGUITools.SetActive(this.MaxLevelCharacter, true);
            NGUITools.SetActive(this.ReinforcementButton, false);
            Global.SetLabelText(this.maxLevelDescLabel, string.Format(Global.GetUIText(Type_UIText.UI_TEXT_96), data.Data.Level));
            Global.SetLabelText(this.AttackLabel, string.Format(Global.GetUIText(Type_UIText.UI_TEXT_29), data.Data.Dmg));
            Global.SetLabelText(this.shotLabel, data.Data.Script_Shot_Eng);
        }
    }

    /// <summary>
    /// Returns the data last accepted by ChangeInfo, or null before the first call.
    /// </summary>
    public ClientPetData GetInfo()
    {
        return this.thisInfo;
    }

    /// <summary>
    /// Binds fields by exact child GameObject name. The true argument includes inactive children,
    /// so hidden panels are found too. A name with no match leaves its field null, and if two
    /// children share a name the later one wins. Caption labels are localized once here, not per
    /// refresh.
    /// </summary>
    private void Init()
    {
        UILabel[] labels = this.GetComponentsInChildren<UILabel>(true);

        for (int i = 0; i < labels.Length; i++)
        {
            switch (labels[i].name)
            {
                case "BuyButtonLable":
                    labels[i].text = Global.GetUIText(Type_UIText.PET_BUTTON_04);
                    break;
                case "ReinforcementButtonLable":
                    labels[i].text = Global.GetUIText(Type_UIText.PET_BUTTON_02);
                    break;
                case "UseRuneEquipLabel":
                    labels[i].text = Global.GetUIText(Type_UIText.PET_TEXT_03);
                    break;
                case "SelectButtonLabel":
                    labels[i].text = Global.GetUIText(Type_UIText.PET_BUTTON_03);
                    break;
                case "InvateButtonLabel":
                    labels[i].text = Global.GetUIText(Type_UIText.UI_TEXT_30);
                    break;
                case "EventLabel":
                    labels[i].text = Global.GetUIText(Type_UIText.UI_TEXT_231);
                    break;
                case "ChoiceCharacterLabel":
                    labels[i].text = Global.GetUIText(Type_UIText.UI_TEXT_283);
                    break;

                case "BuyPriceLabel":
                    this.buyPriceLabel = labels[i];
                    break;
                case "UnLockCharacterDescLabel":
                    this.unLockCharacterDescLabel = labels[i];
                    break;
                case "NameLabel":
                    this.nameLabel = labels[i];
                    break;
                case "AttackLabel":
                    this.AttackLabel = labels[i];
                    break;
                case "ShotLabel":
                    this.shotLabel = labels[i];
                    break;
                case "LevelLabel":
                    this.levelLabel = labels[i];
                    break;
                case "MaxLevelDescLabel":
                    this.maxLevelDescLabel = labels[i];
                    break;
                case "StarCountLabel":
                    this.starCountLabel = labels[i];
                    break;
            }
        }

        UISprite[] sprites = this.GetComponentsInChildren<UISprite>(true);

        for (int i = 0; i < sprites.Length; i++)
        {
            switch (sprites[i].name)
            {
                case "PetSprite":
                    this.petIconSprite = sprites[i];
                    break;
                case "BuyItemSprite":
                    this.BuyItemIconSprite = sprites[i];
                    break;
                case "BackGround":
                    this.backGround = sprites[i];
                    break;
            }
        }

        UISlider[] sliders = this.GetComponentsInChildren<UISlider>(true);

        for (int i = 0; i < sliders.Length; i++)
        {
            switch (sliders[i].name)
            {
                case "ReinforcementProgressBar":
                    this.ReinforceProgressBar = sliders[i];
                    break;
            }
        }


        // The lobby is found by the GameObject name "SceneLobby". If it is absent, thisScene stays
        // null and OnReinforcementButton does nothing.
        GameObject foundSceneLobby = GameObject.Find("SceneLobby");
        if (null != foundSceneLobby)
        {
            this.thisScene = foundSceneLobby.GetComponent<SceneLobby>();
        }

        // All state panels start hidden until ChangeInfo picks a layout.
        NGUITools.SetActive(this.ChoiceCharacterObject, false);
        NGUITools.SetActive(this.BuyButton, false);
        NGUITools.SetActive(this.UnLockCharacter, false);
        NGUITools.SetActive(this.SelectButton, false);
        NGUITools.SetActive(this.InviteButton, false);
        NGUITools.SetActive(this.EventObject, false);
    }
}
