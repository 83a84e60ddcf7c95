/*
 * Drives the character upgrade panel: it shows a character's current and next level, a gauge of
 * rune points toward the next level, and the stock of two upgrade stones, each with its own hold
 * button. SetInfo stores the character and clears the hold state. UpdateInfo then reloads that
 * character's slot from the player's list and redraws everything. While a rune button is held,
 * Update spends stones from that rune's stock into the gauge every frame, at a rate that grows
 * with hold time. On release, the stones spent are sent to the server in one upgrade request, and
 * the tutorial step decides which buttons respond.
 */
using UnityEngine;

public partial class UCharacterUpgradeDlg : MonoBehaviour
{
    /// <summary>
    /// Pointer shown over the left rune button during the CHAR_UPGRADE tutorial step;
    /// Tutorial_Close is the pointer shown during CLOSE_WND.
    /// </summary>
    public GameObject Tutorial_LeftRune;
    public GameObject Tutorial_Close;


    /// <summary>
    /// Character shown by the panel; SetInfo sets it and UpdateInfo replaces it with the matching
    /// slot from the player's list. The rune and progress methods read its CharacterData directly,
    /// so SetInfo must have run before a hold starts.
    /// </summary>
    ClientCharacterData m_ClientCharData = null;

    /// <summary>
    /// Child widgets found by name in Init; each stays null when no child has that name.
    /// </summary>
    UILabel _labelProgress = null;
    UILabel _labelCurrentRuneLv = null;
    UILabel _labelNextRuneLv = null;
    UILabel _labelLeftCurrentRuneLv = null;
    UILabel _labelRightCurrentRuneLv = null;
    UILabel _labelBasicAttack= null;
    UILabel _labelSpecialAttack = null;
    UILabel _labelPrice = null;
    UILabel _labelBuyDesc01 = null;
    UILabel _labelBuyDesc02 = null;

    UILabel _labelCurOption01 = null;
    UILabel _labelCurOption02 = null;
    UILabel _labelCurOption03 = null;
    UILabel _labelCurrentHP = null;
    UILabel _labelNextOption01 = null;
    UILabel _labelNextOption02 = null;
    UILabel _labelNextOption03 = null;
    UILabel _labelNextHP = null;
    UILabel _labelItemName = null;
    UILabel _labelLastUpgrade = null;
    UISlider _sliderEnhanceSlideBar = null;
    UISprite _spriteCharShot = null;
    UISprite _spriteLeftCurrentRune = null;
    UISprite _spriteRightCurrentRune = null;
    UISprite _spritePriceItem = null;
    UISprite _spriteCurrentBaseItem = null;
    UISprite _spriteRuneImg = null;
    UISprite _spriteNextBaseItem = null;
    UISprite _spriteItemBG = null;
    UISprite _spriteItemImg = null;
    private UIButton _btnBuyButton = null;
    private UIButton _btnMiddleClose = null;
    private UIButton _btnLeftUseRuneBetBT = null;
    private UIButton _btnRightUseRuneBuLTN = null;
    #region 버튼 확인

    /// <summary>
    /// Spinner turned by EffectUpdate while stones are being spent.
    /// </summary>
    public GameObject LoopSpriteObject;
    /// <summary>
    /// Upgrade holds the rune controls and is shown only for an owned character below the top
    /// level; BuyOption01 is shown for one not owned, and BuyOption02 is always hidden by
    /// UpdateInfo.
    /// </summary>
    public GameObject BuyOption01;
    public GameObject BuyOption02;
    public GameObject Upgrade;
    public GameObject NextSprite;
    public GameObject ClearSpriteObject;

    //증가포인트
    int gainLv = 0;
    /// <summary>
    /// Character ID and rune item ID of the last upgrade request, set just before each send.
    /// </summary>
    int selCharID = 0;
    int selRuneType = 0;

    /// <summary>
    /// Which rune button is held; the press handlers let only one be true at a time, and Update
    /// spends stones only for that one.
    /// </summary>
    bool isUpgradeLeftRune = false;
    bool isUpgradeRightRune = false;

    /// <summary>
    /// Stones of each rune still in stock for this panel: loaded from the inventory in UpdateInfo
    /// and counted down locally as a hold spends them, so the labels drop before the server
    /// replies. gainLv above is the point total on the gauge: the server's RunePoint plus what
    /// holds have added since.
    /// </summary>
    int leftUsingItemGain = 0;
    int RightUsingItemGain = 0;

    /// <summary>
    /// Stones spent during the current hold and sent on release: rightSendTotalUsingCount for the
    /// right rune, tempTotalUsingCount for the left.
    /// </summary>
    int rightSendTotalUsingCount = 0;
    int leftServrTotalUsingCount = 0;
    int rightServerTotalUsingCount = 0;
    int tempTotalUsingCount = 0;

    /// <summary>
    /// progressValue is gainLv divided by Upgrade_Point, written by SetProgress; once it reaches 1,
    /// a hold stops spending. plusTime is the hold timer: it starts at 1 and grows by the frame
    /// time, and its whole part is the number of stones spent per frame.
    /// </summary>
    float progressValue = 0f;
    float plusTime = 1f;
    /// <summary>
    /// Set by UpdateInfo and cleared by the first hold that finds stones in stock while the gauge
    /// is full.
    /// </summary>
    bool isFirstClear = false;
    #endregion 버튼 확인

    /// <summary>
    /// Degrees per second the spinner turns: 360 gives one full turn each second.
    /// </summary>
    float durationTime = 360f;

    #region 유니티 콜백
    void Awake()
    {
        // Awake runs before the first OnEnable, so the widgets and tutorial button states are in
        // place before any caller uses the panel.
        Init();

    }

    void Start()
    {

    }

    void EffectUpdate()
    {
        if (null == LoopSpriteObject)
            return;
        // Scaled by the frame time, so the turning speed does not depend on the frame rate.
        LoopSpriteObject.transform.Rotate(0, 0, -durationTime * Time.deltaTime);
    }
    void OnEnable()
    {
        // Each reopening starts with no button held and nothing pending. Stocks and gauge are
        // zeroed here but not redrawn; only SetInfo or UpdateInfo refills them.
        ResetAllPressValue();
    }

    void ResetAllPressValue()
    {
        isUpgradeLeftRune = false;
        isUpgradeRightRune = false;
        leftUsingItemGain = 0;
        RightUsingItemGain = 0;
        gainLv = 0;
        leftServrTotalUsingCount = 0;
        rightServerTotalUsingCount = 0;
        tempTotalUsingCount = 0;
        rightSendTotalUsingCount = 0;
        progressValue = 0f;
        plusTime = 1f;
    }

    /// <summary>
    /// Runs the spend step for whichever rune button is held. The spinner turns only while the
    /// gauge has room and that rune still has stones.
    /// </summary>
    void Update()
    {
        if (isUpgradeLeftRune)
        {
            RuneAddLeft();
            
            if (progressValue < 1 && leftUsingItemGain > 0)
            {
                EffectUpdate();
            }
        }
        else if (isUpgradeRightRune)
        {
            RuneAddRight();
            
            if (progressValue < 1 && RightUsingItemGain > 0)
            {
                EffectUpdate();
            }
        }

    }

    /// <summary>
    /// One frame of a left-button hold. With the gauge below full and stones in stock, it spends
    /// floor(plusTime) stones, capped by the stock and by the room left up to Upgrade_Point. It
    /// adds them to gainLv and to the pending count, then redraws the gauge and the stock label.
    /// Because plusTime grows by the frame time, the first second spends one stone per frame, the
    /// next second two per frame, and so on.
    /// </summary>
    void RuneAddLeft()
    {
        if (m_ClientCharData.CharacterData.Level == 31 && !isFirstClear && progressValue >= 1)
            return;

        if (progressValue < 1)
        {
            if (leftUsingItemGain > 0)
            {
                plusTime += Time.deltaTime;
                int plusTimeInt = (int)plusTime;
                // The stock cannot cover the whole step, so what is left is spent, up to
                // Upgrade_Point. With 3 stones left, a step of 5 and room for at least 3 more on
                // the bar, gainLv rises by 3 and the stock drops to 0.
                if (leftUsingItemGain - plusTimeInt < 0)
                {
                    int spendCount = Mathf.Min(leftUsingItemGain, m_ClientCharData.CharacterData.Upgrade_Point - gainLv);
                    gainLv += spendCount;
                    tempTotalUsingCount += spendCount;
                    leftUsingItemGain -= spendCount;
                }
                else if (m_ClientCharData.CharacterData.Upgrade_Point > (gainLv + plusTimeInt))
                {
                    gainLv += plusTimeInt;
                    tempTotalUsingCount += plusTimeInt;
                    leftUsingItemGain -= plusTimeInt;
                }
                else
                {
                    // The step would reach or pass the top, so only the room left is spent. With
                    // Upgrade_Point 100, gainLv 98, a step of 3 and 10 stones, gainLv becomes 100
                    // and the stock 8. SetProgress then sets progressValue to 1, which ends the
                    // spending.
                    plusTimeInt = m_ClientCharData.CharacterData.Upgrade_Point - gainLv;
                    gainLv += plusTimeInt;
                    tempTotalUsingCount += plusTimeInt;
                    leftUsingItemGain -= plusTimeInt;
                }

                // Writes progressValue, which the next frame's check uses to stop.
                SetProgress(gainLv, m_ClientCharData.CharacterData.Upgrade_Point);

                // Shows the local stock, not the server's, until UpdateInfo reloads it.
                Global.SetLabelText(_labelLeftCurrentRuneLv, string.Format(Global.GetUIText(Type_UIText.UI_TEXT_31), leftUsingItemGain));
            }
        }
        else
        {
            // Gauge full: on a panel opened full, the first frame with stones in stock sets the
            // pending count to exactly one, so the release sends one stone even though the gauge
            // cannot rise. The flag is then cleared so later frames add nothing.
            if (isFirstClear)
            {
                if (leftUsingItemGain > 0)
                {
                    tempTotalUsingCount = 1;
                    isFirstClear = false;
                }
            }
            
        }
    }

    /// <summary>
    /// Same spending as RuneAddLeft for the second rune, counted into rightSendTotalUsingCount; its
    /// early return checks level 30 where the left one checks 31.
    /// </summary>
    void RuneAddRight()
    {
        if (m_ClientCharData.CharacterData.Level == 30 && !isFirstClear && progressValue >= 1)
            return;
        if (progressValue < 1)
        {
            if(RightUsingItemGain > 0)
            {
                
                plusTime += Time.deltaTime;
                int plusTimeInt = (int)plusTime;

                if(RightUsingItemGain - plusTimeInt < 0)
                {
                    int spendCount = Mathf.Min(RightUsingItemGain, m_ClientCharData.CharacterData.Upgrade_Point - gainLv);
                    gainLv += spendCount;
                    rightSendTotalUsingCount += spendCount;
                    RightUsingItemGain -= spendCount;
                }
                else if(m_ClientCharData.CharacterData.Upgrade_Point > gainLv + plusTimeInt)
                {
                    gainLv += plusTimeInt;
                    rightSendTotalUsingCount += plusTimeInt;
                    RightUsingItemGain -= plusTimeInt;
                }
                else
                {
                    plusTimeInt = m_ClientCharData.CharacterData.Upgrade_Point - gainLv;
                    gainLv += plusTimeInt;
                    rightSendTotalUsingCount += plusTimeInt;
                    RightUsingItemGain -= plusTimeInt;
                }
                SetProgress(gainLv, m_ClientCharData.CharacterData.Upgrade_Point);

                Global.SetLabelText(_labelRightCurrentRuneLv, string.Format(Global.GetUIText(Type_UIText.UI_TEXT_31), RightUsingItemGain));
            }
        }
        else
        {
            if (isFirstClear)
            {
                if (RightUsingItemGain > 0)
                {
                    rightSendTotalUsingCount = 1;
                    isFirstClear = false;
                }
            }
        }
        
    }

    
    #endregion 유니티 콜백

    #region 버튼 콜백
    /// <summary>
    /// Deactivating stops Update; OnEnable clears the hold state when the panel opens again.
    /// </summary>
    public void OnClose()
    {
        NGUITools.SetActive(gameObject, false);
    }
    #endregion 버튼 콜백

    #region 외부 함수
    /// <summary>
    /// A null argument leaves the panel as it was. Otherwise every hold flag and counter is cleared
    /// before UpdateInfo, so nothing pending for a previous character is sent for this one.
    /// </summary>
    public void SetInfo(ClientCharacterData data)
    {
        if (data == null)
            return;

        isUpgradeLeftRune = false;
        isUpgradeRightRune = false;
        isFirstClear = false;
        leftUsingItemGain = 0;
        RightUsingItemGain = 0;

        rightSendTotalUsingCount = 0;
        leftServrTotalUsingCount = 0;
        rightServerTotalUsingCount = 0;
        tempTotalUsingCount = 0;

        gainLv = 0;

        progressValue = 0f;
        plusTime = 1f;

        m_ClientCharData = data;
        UpdateInfo();
    }

    /// <summary>
    /// Shows the character's level next to the following one (the row of the same Class one level up),
    /// the gauge from the points already gathered and the stones held for both runes. An owned character
    /// gets the upgrade panel, one not owned the buy option; at the last level both stay hidden.
    /// </summary>
    public void UpdateInfo()
    {
        if (null == m_ClientCharData || null == m_ClientCharData.CharacterData)
            return;

        // Each reply rebuilds the account's character slots (SetCharInfo): show this class's slot as it is now.
        m_ClientCharData = Global.CurrentPlayerInfo.clientCharactorList.Find(d => d.CharacterData.Class == m_ClientCharData.CharacterData.Class);
        DBC_Attribute_Char current = m_ClientCharData.CharacterData;
        int nextLevel = current.Level + 1;
        // next is null when the table has no row for this class one level up, which is how the top
        // level is detected below.
        DBC_Attribute_Char next = DBC_Attribute_Char.First(d => d.Level == nextLevel && d.Class == current.Class);
        // A character is treated as owned when PacketCharacterData is set.
        bool owned = null != m_ClientCharData.PacketCharacterData;

        NGUITools.SetActive(Upgrade, owned && null != next);
        NGUITools.SetActive(BuyOption01, !owned);
        NGUITools.SetActive(BuyOption02, false);
        NGUITools.SetActive(NextSprite, null != next);
        NGUITools.SetActive(ClearSpriteObject, null == next);

        Global.SetSpriteName(_spriteCharShot, current.Icon);
        Global.SetLabelText(_labelCurrentRuneLv, string.Format(Global.GetUIText(Type_UIText.CHAR_INTENSIFY_TEXT_02), current.Name_Eng, current.Level));
        Global.SetLabelText(_labelBasicAttack, string.Format(Global.GetUIText(Type_UIText.UI_TEXT_03), current.Damage));
        Global.SetLabelText(_labelSpecialAttack, current.Skill_Damage.ToString());
        Global.SetLabelText(_labelCurrentHP, current.MaxHP.ToString());

        if (null != next)
        {
            Global.SetLabelText(_labelNextRuneLv, string.Format(Global.GetUIText(Type_UIText.CHAR_INTENSIFY_TEXT_02), next.Name_Eng, next.Level));
            Global.SetLabelText(_labelNextHP, next.MaxHP.ToString());
            Global.SetLabelText(_labelLastUpgrade, string.Empty);
        }
        else
        {
            // Overwrites the level text written above.
            Global.SetLabelText(_labelCurrentRuneLv, "MAX");
            Global.SetLabelText(_labelNextRuneLv, string.Empty);
            Global.SetLabelText(_labelNextHP, string.Empty);
            Global.SetLabelText(_labelLastUpgrade, Global.GetUIText(Type_UIText.UI_TEXT_12));
        }

        // A character not owned is bought at its level 1 row, as the buy dialog does.
        if (!owned)
        {
            DBC_Attribute_Char buyRow = DBC_Attribute_Char.First(d => d.Level == 1 && d.Class == current.Class);
            // If the level 1 row or its price item is missing, the price label and icon keep what
            // they showed before.
            DBC_Item priceItem = null != buyRow ? DBC_Item.GetById(buyRow.PriceType) : null;
            if (null != priceItem)
            {
                Global.SetLabelText(_labelPrice, buyRow.Price.ToString());
                Global.SetSpriteName(_spritePriceItem, priceItem.Icon);
            }
            Global.SetLabelText(_labelBuyDesc01, current.Acq_Condition_Eng);
            Global.SetLabelText(_labelBuyDesc02, current.Buy_Benefit_Eng);
        }

        // The gauge starts from the points the server holds; opened already full, the first hold sends one stone.
        gainLv = owned ? m_ClientCharData.PacketCharacterData.RunePoint : 0;
        isFirstClear = owned && gainLv >= current.Upgrade_Point;
        // An unowned character gets an empty gauge, shown as 0 of Upgrade_Point.
        SetProgress(gainLv, current.Upgrade_Point);

        // A missing item row for a rune gives a stock of 0 and an empty icon, so holding that
        // button spends nothing.
        DBC_Item rune01 = DBC_Item.GetById(current.Upgrade_Rune01);
        leftUsingItemGain = null != rune01 ? Global.CurrentPlayerInfo.GetRedStone(rune01) : 0;
        Global.SetSpriteName(_spriteLeftCurrentRune, null != rune01 ? rune01.Icon : string.Empty);
        Global.SetLabelText(_labelLeftCurrentRuneLv, string.Format(Global.GetUIText(Type_UIText.UI_TEXT_31), leftUsingItemGain));

        DBC_Item rune02 = DBC_Item.GetById(current.Upgrade_Rune02);
        RightUsingItemGain = null != rune02 ? Global.CurrentPlayerInfo.GetRedStone(rune02) : 0;
        Global.SetSpriteName(_spriteRightCurrentRune, null != rune02 ? rune02.Icon : string.Empty);
        Global.SetLabelText(_labelRightCurrentRuneLv, string.Format(Global.GetUIText(Type_UIText.UI_TEXT_31), RightUsingItemGain));
    }

    /// <summary>
    /// Draws the gauge and sets progressValue. Zero or less shows 0 of max at 0 percent. Otherwise
    /// the ratio is shown as a whole percent: 45 of 100 gives 0.45, shown as 45/100 with 45
    /// percent. Above 1, the bar and percent are clamped to full, but progressValue keeps the
    /// unclamped ratio, which still stops further spending.
    /// </summary>
    void SetProgress(float runePoint, float maxPoint)
    {
        if (runePoint <= 0 )
        {
            progressValue = 0;
            Global.SetLabelText(_labelProgress, string.Format("{0}/{1} ({2:P0})", runePoint, maxPoint, 0));
            Global.SetSliderProgress(_sliderEnhanceSlideBar, 0);
        }
        else if (m_ClientCharData.CharacterData.Level == 30 && maxPoint <= runePoint)
        {
            // At level 30 with a full gauge, the label reads max; progressValue is not written in
            // this branch and keeps its previous value.
            Global.SetLabelText(_labelProgress, "max");
            Global.SetSliderProgress(_sliderEnhanceSlideBar, 1);
        }
        else
        {
            // Float division, so 1 of 3 gives about 0.33 rather than 0.
            progressValue = runePoint / maxPoint;
            if (progressValue > 1)
            {
                Global.SetLabelText(_labelProgress, string.Format("{0}/{1} ({2:P0})", runePoint, maxPoint, 1f));
                Global.SetSliderProgress(_sliderEnhanceSlideBar, 1);
            }
            else
            {
                Global.SetLabelText(_labelProgress, string.Format("{0}/{1} ({2:P0})", runePoint, maxPoint, progressValue));
                Global.SetSliderProgress(_sliderEnhanceSlideBar, progressValue);
            }
        }
    }

    /// <summary>
    /// Starts a left hold unless the right one is already held. A disabled button, as during the
    /// tutorial, ignores the press.
    /// </summary>
    public void OnUpgradeLeftButtonPress()
    {
        if (!_btnLeftUseRuneBetBT.enabled)
            return;
        
        if (!isUpgradeRightRune)
        {
            isUpgradeLeftRune = true;
            isUpgradeRightRune = false;
        }
    }

    public void OnUpgradeRightButtonPress()
    {
        if (!_btnRightUseRuneBuLTN.enabled)
            return;
        
        if (!isUpgradeLeftRune)
        {
            isUpgradeLeftRune = false;
            isUpgradeRightRune = true;
        }
    }

    /// <summary>
    /// Ends a left hold. plusTime goes back to 1 so the next hold starts at one stone per frame,
    /// and the stones spent go out in one request with the character ID and the left rune's item
    /// ID. The counter is zeroed after sending, so a second release sends nothing.
    /// </summary>
    public void OnUpgradeLeftButtonRelease()
    {
        if (!_btnLeftUseRuneBetBT.enabled)
            return;
        if (isUpgradeLeftRune && !isUpgradeRightRune)
        {
            isUpgradeLeftRune = false;
            plusTime = 1f;

            if (tempTotalUsingCount > 0)
            {
                selCharID = m_ClientCharData.CharacterData.ID;
                selRuneType = m_ClientCharData.CharacterData.Upgrade_Rune01;
                GameNetSendWrapperManager.Instance.SendUpgradeCharacter(selCharID, selRuneType, tempTotalUsingCount);// 아이템 올려주기
                tempTotalUsingCount = 0;
            }
        }
    }

    /// <summary>
    /// Mirror of the left release for the second rune, using Upgrade_Rune02 and
    /// rightSendTotalUsingCount.
    /// </summary>
    public void OnUpgradeRightButtonRelease()
    {
        if (!_btnRightUseRuneBuLTN.enabled)
            return;

        if (!isUpgradeLeftRune && isUpgradeRightRune)
        {
            isUpgradeRightRune = false;
            plusTime = 1f;

            if (rightSendTotalUsingCount > 0)
            {
                selCharID = m_ClientCharData.CharacterData.ID;
                selRuneType = m_ClientCharData.CharacterData.Upgrade_Rune02;
                GameNetSendWrapperManager.Instance.SendUpgradeCharacter(selCharID, selRuneType, rightSendTotalUsingCount);// 아이템 올려주기
                rightSendTotalUsingCount = 0;
            }
        }
    }

    #endregion 외부 함수

    #region 내부 함수

    /// <summary>
    /// Finds child widgets by name, inactive ones included. Fixed labels get their localized text
    /// at once; the rest are kept for later redraws. Names not listed are ignored, and if two
    /// children share a name, the later one in the search order is kept.
    /// </summary>
    void Init()
    {
        UILabel[] labels = GetComponentsInChildren<UILabel>(true);
        for (int i = 0; i < labels.Length; i++)
        {
            string strName = labels[i].name;
            switch (strName)
            {
                case "CharacterSelectDescLabel"://"캐릭터 강화"
                    labels[i].text = Global.GetUIText(Type_UIText.CHAR_INTENSIFY_TEXT_01);
                    break;
                case "BuyButtonLabel"://"구매하기"
                    labels[i].text = Global.GetUIText(Type_UIText.UI_TEXT_13);
                    break;
                case "ItemDescLabel"://"캐릭터 현재 상태"
                    labels[i].text = Global.GetUIText(Type_UIText.UI_TEXT_14);
                    break;
                case "CharacterUpgradeDlgLabel":
                    labels[i].text = Global.GetUIText(Type_UIText.UI_TEXT_288);
                    break;
                case "Tutorial_Left_Label":
                    labels[i].text = Global.GetUIText(Type_UIText.UI_TEXT_304);
                    break;
                case "EnhanceProgressLabel":
                    _labelProgress = labels[i];
                    break;
                case "NextLevelLabel":
                    _labelNextRuneLv = labels[i];
                    break;
                case "CurrentLevelLabel":
                    _labelCurrentRuneLv = labels[i];
                    break;
                case "LeftCurrentRuneLabel":
                    _labelLeftCurrentRuneLv = labels[i];
                    break;
                case "RightCurrentRuneLabel":
                    _labelRightCurrentRuneLv = labels[i];
                    break;
                case "BasicAttackLabel":
                    _labelBasicAttack = labels[i];
                    break;
                case "SpecialAttackLabel":
                    _labelSpecialAttack = labels[i];
                    break;
                case "PriceLabel":
                    _labelPrice = labels[i];
                    break;
                case "BuyDescLabel01":
                    _labelBuyDesc01 = labels[i];
                    break;
                case "BuyDescLabel02":
                    _labelBuyDesc02 = labels[i];
                    break;
                case "CurrentOptionLabel01":
                    _labelCurOption01 = labels[i];
                    break;
                case "CurrentOptionLabel02":
                    _labelCurOption02 = labels[i];
                    break;
                case "CurrentOptionLabel03":
                    _labelCurOption03 = labels[i];
                    break;
                case "CurrentHPLabel":
                    _labelCurrentHP = labels[i];
                    break;
                case "NextOptionLabel01":
                    _labelNextOption01 = labels[i];
                    break;
                case "NextOptionLabel02":
                    _labelNextOption02 = labels[i];
                    break;
                case "NextOptionLabel03":
                    _labelNextOption03 = labels[i];
                    break;
                case "NextHPLabel":
                    _labelNextHP = labels[i];
                    break;
                case "ItemNameLabel":
                    _labelItemName = labels[i];
                    break;
                case "LastUpgradeLabel":
                    _labelLastUpgrade = labels[i];
                    break;
            }

        }

        UISlider[] sliders = GetComponentsInChildren<UISlider>(true);
        for (int i = 0; i < sliders.Length; i++)
        {
            string strName = sliders[i].name;
            switch (strName)
            {
                case "EnhanceProgressBar":
                    _sliderEnhanceSlideBar = sliders[i];
                    break;
            }

        }

        UISprite[] sprites = GetComponentsInChildren<UISprite>(true);
        for (int i = 0; i < sprites.Length; i++)
        {
            string strName = sprites[i].name;
            switch (strName)
            {
                case "CharSprite":
                    _spriteCharShot = sprites[i];
                    break;
                case "LeftRuneSprite":
                    _spriteLeftCurrentRune = sprites[i];
                    break;
                case "RightRuneSprite":
                    _spriteRightCurrentRune = sprites[i];
                    break;
                case "PriceItemSprite":
                    _spritePriceItem = sprites[i];
                    break;
                case "CurrentBaseItemSprite":
                    _spriteCurrentBaseItem = sprites[i];
                    break;
                case "RuneSprite":
                    _spriteRuneImg = sprites[i];
                    break;
                case "NextBaseItemSprite":
                    _spriteNextBaseItem = sprites[i];
                    break;
                case "ItemBGSprite":
                    _spriteItemBG = sprites[i];
                    break;
                case "ItemSprite":
                    _spriteItemImg = sprites[i];
                    break;
            }

        }

        UIButton[] buttons = GetComponentsInChildren<UIButton>(true);
        for (int i = 0; i < buttons.Length; i++)
        {
            string strName = buttons[i].name;
            switch (strName)
            {
                case "BuyButton":
                    _btnBuyButton = buttons[i];
                    break;
                case "CloseButton":
                    _btnMiddleClose = buttons[i];
                    break;
                case "LeftRuneUseUpgradeBTN":
                    _btnLeftUseRuneBetBT = buttons[i];
                    break;
                case "RightRuneUseUpgradeBTN":
                    _btnRightUseRuneBuLTN = buttons[i];
                    break;
            }

        }

        // Must run after the button search above, since it enables or disables the buttons found
        // there.
        SetTutorialButtonCheck();
    }
    #endregion 내부 함수

    #region 튜토리얼 업그레이드
    /// <summary>
    /// Sets which buttons respond for the current character tutorial step. In CHAR_UPGRADE only the
    /// left rune button responds, and in CLOSE_WND only the close button, each with its pointer
    /// shown. Any other step enables all four buttons and hides both pointers. The press and
    /// release handlers check enabled themselves, so a disabled rune button also ignores holds.
    /// </summary>
    public void SetTutorialButtonCheck()
    {
        if (GameCharacterTutorial.Instance.eCharTutorial == eCharTutorialState.CHAR_UPGRADE)
        {
            if (_btnBuyButton != null)
                _btnBuyButton.enabled = false;

            if (_btnMiddleClose != null)
                _btnMiddleClose.enabled = false;

            if (_btnLeftUseRuneBetBT != null)
                _btnLeftUseRuneBetBT.enabled = true;

            if (_btnRightUseRuneBuLTN != null)
                _btnRightUseRuneBuLTN.enabled = false;

            NGUITools.SetActive(Tutorial_LeftRune, true);
        }
        else if (GameCharacterTutorial.Instance.eCharTutorial == eCharTutorialState.CLOSE_WND)
        {
            if (_btnBuyButton != null)
                _btnBuyButton.enabled = false;

            if (_btnMiddleClose != null)
                _btnMiddleClose.enabled = true;

            if (_btnLeftUseRuneBetBT != null)
                _btnLeftUseRuneBetBT.enabled = false;

            if (_btnRightUseRuneBuLTN != null)
                _btnRightUseRuneBuLTN.enabled = false;

            NGUITools.SetActive(Tutorial_Close, true);
        }
        else
        {
            if (_btnBuyButton != null) _btnBuyButton.enabled = true;
            if (_btnMiddleClose != null) _btnMiddleClose.enabled = true;
            if (_btnLeftUseRuneBetBT != null) _btnLeftUseRuneBetBT.enabled = true;
            if (_btnRightUseRuneBuLTN != null) _btnRightUseRuneBuLTN.enabled = true;
            NGUITools.SetActive(Tutorial_LeftRune, false);
            NGUITools.SetActive(Tutorial_Close, false);
        }

        
    }

#endregion 튜토리얼 업그레이드
    #region 구매
    /// <summary>
    /// Hands the shown character to the lobby's buy dialog; nothing happens when no lobby scene is
    /// found or it is not a SceneLobby.
    /// </summary>
    public void OnBuyButton()
    {
        SceneLobby sceneLobby = Global.FindLobbyScene() as SceneLobby;
        if (sceneLobby != null)
            sceneLobby.OnCharBuyDlgOpen(m_ClientCharData);
    }
    #endregion
}
