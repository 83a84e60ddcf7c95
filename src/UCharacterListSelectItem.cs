/*
 * Drives one entry of the lobby's character list. Awake caches the entry's child widgets by name.
 * Each ChangeInfo call then fills those widgets from a ClientCharacterData. ChangeInfo decides
 * whether the entry is the player's active character, an owned one, or one not yet owned, and
 * hands off to ChoiceCharacter, OwnedOption or NotOwnedOption. Each of these toggles the same set
 * of button and panel objects into one of three layouts. The active entry also spins
 * LoopSpriteObject every frame, and the button handlers pass the entry's data on to the lobby
 * scene, the tutorial singleton or the network sender.
 */
using System.Linq;
using UnityEngine;

public class UCharacterListSelectItem : MonoBehaviour
{
    /// <summary>
    /// Spun by Update only while this entry shows the active character; ChangeInfo shows or hides
    /// it.
    /// </summary>
    public GameObject LoopSpriteObject = null;
    /// <summary>
    /// Filled part of the reinforcement bar; hidden when the character has no rune points, so an
    /// empty bar shows no foreground.
    /// </summary>
    public GameObject ProgressForeground = null;

    /// <summary>
    /// Found by name in Init; stays null when no active object named SceneLobby exists at that
    /// moment, which OnReinforcementButton checks for.
    /// </summary>
    SceneLobby m_sceneLobby;

    UISprite m_charSprite;
    UISprite m_buyItemSprite;
    UISprite m_backGround;
    UISprite m_runeItemSprite;

    UILabel m_buyPriceLabel;
    UILabel m_unLockCharacterDescLabel;
    UILabel m_name;
    UILabel m_attack;
    UILabel m_level;
    UILabel m_hp;
    UILabel m_maxLevelDescLabel;

    UISlider m_reinforcementProgressBar;

    /// <summary>
    /// Set by ChangeInfo when this entry's character ID matches the player's current character;
    /// gates the spin in Update.
    /// </summary>
    bool m_isCurrentCharacter = false;
    /// <summary>
    /// Spin rate in degrees per second: 72 gives one full turn every 5 seconds.
    /// </summary>
    float m_loopSpeed = 72f;

    /// <summary>
    /// The six objects below are toggled as a set by the three layout methods, and each layout sets
    /// every one of them; a new layout must do the same or visibility left by an earlier call would
    /// remain.
    /// </summary>
    public GameObject ReinforcementButtonObject = null;
    public GameObject BuyButtonObject = null;
    public GameObject SelectButtonObject = null;
    public GameObject UnLockCharacterObject = null;
    public GameObject ChoiceCharacterObject = null;
    public GameObject MaxLevelCharacter = null;

    UIButton m_buyButton;
    UIButton m_reinforcementButton;
    UIButton m_selectButton;

    ClientCharacterData m_characterData;

    /// <summary>
    /// The setter only stores the value and redraws nothing; ChangeInfo is the path that both
    /// stores and displays data.
    /// </summary>
    public ClientCharacterData CurrentCharacterData
    {
        get { return m_characterData; }
        set { m_characterData = value; }
    }

    void Awake()
    {
        Init();
    }

    void Update()
    {
        if (m_isCurrentCharacter)
        {
            EffectUpdate();
        }
    }

    /// <summary>
    /// Rotates about the z axis in the negative direction, scaled by frame time so the speed is per
    /// second whatever the frame rate.
    /// </summary>
    void EffectUpdate()
    {
        if (null == LoopSpriteObject)
        {
            return;
        }
        LoopSpriteObject.transform.Rotate(0, 0, -m_loopSpeed * Time.deltaTime);
    }

    /// <summary>
    /// Uses Global.FindLobbyScene rather than the cached m_sceneLobby, and does nothing when no
    /// lobby is found.
    /// </summary>
    public void OnBuyButton()
    {
        SceneLobby obj = Global.FindLobbyScene();
        if (null != obj)
        {
            obj.OnCharBuyDlgOpen(CurrentCharacterData);
        }
    }

    /// <summary>
    /// Opens the upgrade screen for this entry first; only when the tutorial reports it is running
    /// is it then moved to its start step.
    /// </summary>
    public void OnReinforcementButton()
    {
        if(null != m_sceneLobby && null != CurrentCharacterData)
        {
            m_sceneLobby.OpenCharacterUpgrade(CurrentCharacterData);
            if (GameCharacterTutorial.Instance.IsTutorial())
            {
                GameCharacterTutorial.Instance.SetStartStep();
            }
        }
    }

    /// <summary>
    /// Sends only the ID of the character this entry shows; nothing here changes the display.
    /// </summary>
    public void OnSelectButton()
    {
        GameNetSendWrapperManager.Instance.SendSelectCharacter(CurrentCharacterData.CharacterData.ID);
    }

    /// <summary>
    /// Passes the stored data back in without forcing, so IsChangeInfo usually skips the redraw: it
    /// goes through only when the data's ChildParsed flag is true or the rune character tutorial
    /// has started.
    /// </summary>
    public void Refresh()
    {
        ChangeInfo(CurrentCharacterData, false);
    }

    /// <summary>
    /// Returns false, meaning skip, only when all four hold: not forced, rune tutorial not started,
    /// data.ChildParsed false, and the same object already shown. Example: ChangeInfo(a, false)
    /// called twice in a row redraws once, because the first call clears a.ChildParsed and stores
    /// a; if a.ChildParsed is set to true in between, the second call redraws too.
    /// </summary>
    bool IsChangeInfo(ClientCharacterData data, bool forceUpdate)
    {
        if (false == forceUpdate && false == GameCharacterTutorial.Instance.IsRuneCharTutorialStarted() && false == data.ChildParsed && CurrentCharacterData == data)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Null data is ignored. The widgets cached by Init must already exist. m_isCurrentCharacter is
    /// reset before the ID comparison so the final branch sees only this call's result.
    /// </summary>
    public void ChangeInfo(ClientCharacterData data, bool forceUpdate)
    {
        if(null == data)
        {
            return;
        }

        if(false == IsChangeInfo(data, forceUpdate))
        {
            return;
        }


        // Cleared here so the same object passed again without force is skipped by IsChangeInfo
        // until ChildParsed is set again.
        data.ChildParsed = false;
        CurrentCharacterData = data;

        m_isCurrentCharacter = false;

        Global.SetLabelText(m_name, CurrentCharacterData.CharacterData.Name_Eng);
        Global.SetSpriteName(m_charSprite, CurrentCharacterData.CharacterData.Icon_Name);

        // The weapon icon is replaced only when the item table has this ID; otherwise the previous
        // sprite stays.
        DBC_Item dbcData = DBC_Item.GetById(CurrentCharacterData.CharacterData.Client_BasicWeapon);
        if (null != dbcData)
        {
            Global.SetSpriteName(m_runeItemSprite, dbcData.Icon);
        }

        // Compared by character ID rather than by object, so a different ClientCharacterData
        // instance for the same character still counts as active.
        ClientCharacterData currentCharacterData = Global.CurrentPlayerInfo.GetCurrentCharacter();
        if(null != currentCharacterData)
        {
            if(currentCharacterData.CharacterData.ID == CurrentCharacterData.CharacterData.ID)
            {
                NGUITools.SetActive(LoopSpriteObject, true);
                m_isCurrentCharacter = true;
                // A darkened background marks the active character; every other entry gets plain
                // white.
                m_backGround.color = new Color(0.3f, 0.3f, 0.3f, 1f);
            }
            else
            {
                NGUITools.SetActive(LoopSpriteObject, false);
                m_isCurrentCharacter = false;
                m_backGround.color = new Color(1f, 1f, 1f, 1f);
            }
        }
        else
        {
            // With no current character nothing is marked active; m_isCurrentCharacter was already
            // cleared above.
            NGUITools.SetActive(LoopSpriteObject, false);
            m_backGround.color = new Color(1f, 1f, 1f, 1f);
        }


        // The active character gets the chosen layout; otherwise ownership is read from
        // GetIsComicCodexData for the character ID.
        if(m_isCurrentCharacter)
        {
            ChoiceCharacter(CurrentCharacterData);
        }
        else
        {
            if (Global.CurrentPlayerInfo.GetIsComicCodexData(CurrentCharacterData.CharacterData.ID))
            {
                OwnedOption(CurrentCharacterData);
            }
            else
            {
                NotOwnedOption(CurrentCharacterData);
            }
        }
    }

    /// <summary>
    /// Fills the unlock layout from the class's level 1 row in the attribute table, not from the
    /// character's own stats.
    /// </summary>
    void NotOwnedOption(ClientCharacterData data)
    {
        NGUITools.SetActive(ChoiceCharacterObject, false);
        NGUITools.SetActive(ReinforcementButtonObject, false);
        NGUITools.SetActive(SelectButtonObject, false);
        NGUITools.SetActive(MaxLevelCharacter, false);

        int lv = 1;
        int classNumber = data.CharacterData.Class;

        // When no row matches the level and class, both buy and unlock panels are hidden and the
        // stat labels keep their earlier text.
        DBC_Attribute_Char characterInfo = DBC_Attribute_Char.First(d => d.Level == lv && d.Class == classNumber);

        if (null != characterInfo)
        {
            NGUITools.SetActive(UnLockCharacterObject, true);

            Global.SetLabelText(m_unLockCharacterDescLabel, characterInfo.Acq_Condition_Eng);

            // PriceType is looked up as an item ID to get the price icon; with no such item the
            // price is not written and the buy button is hidden.
            DBC_Item req_Item =  DBC_Item.GetById(characterInfo.PriceType);

            if (null != req_Item)
            {
                Global.SetLabelText(m_buyPriceLabel, characterInfo.Price.ToString());
                Global.SetSpriteName(m_buyItemSprite, req_Item.Icon);
                NGUITools.SetActive(BuyButtonObject, true);
            }
            else
            {
                NGUITools.SetActive(BuyButtonObject, false);
            }

            Global.SetLabelText(m_level, string.Format("Lv:{0}", characterInfo.Level));
            Global.SetLabelText(m_attack , string.Format(Global.GetUIText(Type_UIText.UI_TEXT_04), characterInfo.Damage));
            Global.SetLabelText(m_hp, characterInfo.MaxHP.ToString());
        }
        else
        {
            NGUITools.SetActive(BuyButtonObject, false);
            NGUITools.SetActive(UnLockCharacterObject, false);
        }
    }

    /// <summary>
    /// Layout for the active character: the select button is hidden because it is already chosen,
    /// and the rest matches OwnedOption.
    /// </summary>
    void ChoiceCharacter(ClientCharacterData data)
    {
        if (null == data)
        {
            return;
        }

        NGUITools.SetActive(ChoiceCharacterObject, true);
        NGUITools.SetActive(BuyButtonObject, false);
        NGUITools.SetActive(UnLockCharacterObject, false);
        NGUITools.SetActive(SelectButtonObject, false);

        // Levels below 30 show the reinforcement button, rune progress and level label. Level 30
        // and above show MaxLevelCharacter and write the level into m_maxLevelDescLabel instead of
        // m_level.
        if (30 > data.CharacterData.Level)
        {
            NGUITools.SetActive(MaxLevelCharacter, false);
            NGUITools.SetActive(ReinforcementButtonObject, true);

            if (null != data.PacketCharacterData && data.PacketCharacterData.RunePoint > 0)
            {
                // Progress is rune points over upgrade points as a float, e.g. 15 of 60 gives
                // 0.25.
                float percent = (float)data.PacketCharacterData.RunePoint / (float)data.CharacterData.Upgrade_Point;

                Global.SetSliderProgress(m_reinforcementProgressBar, percent);
                NGUITools.SetActive(ProgressForeground, true);
            }
            else
            {
                // With no packet data or zero points, the bar is reset and its foreground hidden.
                Global.SetSliderProgress(m_reinforcementProgressBar, 0);
                NGUITools.SetActive(ProgressForeground, false);
            }

            Global.SetLabelText(m_level, string.Format("Lv:{0}", data.CharacterData.Level));
            Global.SetLabelText(m_attack, string.Format(Global.GetUIText(Type_UIText.UI_TEXT_04), data.CharacterData.Damage));
            Global.SetLabelText(m_hp, data.CharacterData.MaxHP.ToString());
        }
        else
        {
            NGUITools.SetActive(MaxLevelCharacter, true);
            NGUITools.SetActive(ReinforcementButtonObject, false);

            Global.SetLabelText(m_maxLevelDescLabel, string.Format(Global.GetUIText(Type_UIText.UI_TEXT_96), data.CharacterData.Level));
            Global.SetLabelText(m_attack, string.Format(Global.GetUIText(Type_UIText.UI_TEXT_04), data.CharacterData.Damage));
            Global.SetLabelText(m_hp, data.CharacterData.MaxHP.ToString());
        }
    }

    /// <summary>
    /// Layout for an owned but inactive character: the same as ChoiceCharacter except that the
    /// select button is shown and the chosen marker hidden.
    /// </summary>
    void OwnedOption(ClientCharacterData data)
    {
        if (null == data)
        {
            return;
        }

        NGUITools.SetActive(ChoiceCharacterObject, false);
        NGUITools.SetActive(BuyButtonObject, false);
        NGUITools.SetActive(UnLockCharacterObject, false);
        NGUITools.SetActive(SelectButtonObject, true);


        if (30 > data.CharacterData.Level)
        {
            NGUITools.SetActive(MaxLevelCharacter, false);
            NGUITools.SetActive(ReinforcementButtonObject, true);

            if (null != data.PacketCharacterData && data.PacketCharacterData.RunePoint > 0)
            {
                float percent = (float)data.PacketCharacterData.RunePoint / (float)data.CharacterData.Upgrade_Point;

                Global.SetSliderProgress(m_reinforcementProgressBar, percent);
                NGUITools.SetActive(ProgressForeground, true);
            }
            else
            {
                Global.SetSliderProgress(m_reinforcementProgressBar, 0);
                NGUITools.SetActive(ProgressForeground, false);
            }

            Global.SetLabelText(m_level, string.Format("Lv:{0}", data.CharacterData.Level));
            Global.SetLabelText(m_attack, string.Format(Global.GetUIText(Type_UIText.UI_TEXT_04), data.CharacterData.Damage));
            Global.SetLabelText(m_hp, data.CharacterData.MaxHP.ToString());
        }
        else
        {
            NGUITools.SetActive(MaxLevelCharacter, true);
            NGUITools.SetActive(ReinforcementButtonObject, false);

            Global.SetLabelText(m_maxLevelDescLabel, string.Format(Global.GetUIText(Type_UIText.UI_TEXT_96), data.CharacterData.Level));
            Global.SetLabelText(m_attack, string.Format(Global.GetUIText(Type_UIText.UI_TEXT_04), data.CharacterData.Damage));
            Global.SetLabelText(m_hp, data.CharacterData.MaxHP.ToString());
        }
    }

    /// <summary>
    /// Returns the same field as the CurrentCharacterData getter.
    /// </summary>
    public ClientCharacterData GetInfo()
    {
        return m_characterData;
    }

    /// <summary>
    /// Called from Awake. The searches include inactive children, so widgets under hidden panels
    /// are found. Matching is by exact GameObject name: unmatched names are ignored, and when two
    /// children share a name the later one in search order is kept.
    /// </summary>
    void Init()
    {
        // Some labels only get fixed localized text once here; others are stored so ChangeInfo can
        // fill them.
        UILabel[] labels = GetComponentsInChildren<UILabel>(true);

        for (int i = 0; i < labels.Length; ++i)
        {
            string itemName = labels[i].name;
            if (null == itemName)
            {
                continue;
            }

            switch (itemName)
            {
                case "BuyButtonLable":
                    {
                        labels[i].text = Global.GetUIText(Type_UIText.CHAR_BUTTON_04);
                    }
                    break;
                case "ReinforcementButtonLable":
                    {
                        labels[i].text = Global.GetUIText(Type_UIText.CHART_BUTTON_02);
                    }
                    break;
                case "UseRuneEquipLabel":
                    {
                        labels[i].text = Global.GetUIText(Type_UIText.CHAR_TEXT_03);
                    }
                    break;
                case "SelectButtonLabel":
                    {
                        labels[i].text = Global.GetUIText(Type_UIText.CHAR_BUTTON_03);
                    }
                    break;
                case "ChoiceCharacterLabel":
                    {
                        labels[i].text = Global.GetUIText(Type_UIText.UI_TEXT_283);
                    }
                    break;
                case "UnLockButtonLabel":
                    {
                        labels[i].text = Global.GetUIText(Type_UIText.UI_TEXT_284);
                    }
                    break;
                case "MaxLevelDescLabel":
                    {
                        m_maxLevelDescLabel = labels[i];
                    }
                    break;
                case "BuyPriceLabel":
                    {
                        m_buyPriceLabel = labels[i];
                    }
                    break;
                case "UnLockCharacterDescLabel":
                    {
                        m_unLockCharacterDescLabel = labels[i];
                    }
                    break;
                case "NameLabel":
                    {
                        m_name = labels[i];
                    }
                    break;
                case "AttackLabel":
                    {
                        m_attack = labels[i];
                    }
                    break;
                case "HPLabel":
                    {
                        m_hp = labels[i];
                    }
                    break;
                case "LevelLabel":
                    {
                        m_level = labels[i];
                    }
                    break;
            }
        }

        UISprite[] sprites = GetComponentsInChildren<UISprite>(true);

        for (int i = 0; i < sprites.Length; ++i)
        {
            string itemName = sprites[i].name;
            if (null == itemName)
            {
                continue;
            }

            switch (itemName)
            {
                case "CharSprite":
                    {
                        m_charSprite = sprites[i];
                    }
                    break;
                case "BuyItemSprite":
                    {
                        m_buyItemSprite = sprites[i];
                    }
                    break;
                case "BackGround":
                    {
                        m_backGround = sprites[i];
                    }
                    break;
                case "ItemSprite":
                    {
                        m_runeItemSprite = sprites[i];
                    }
                    break;
            }
        }

        UIButton[] buttons = GetComponentsInChildren<UIButton>(true);

        for (int i = 0; i < buttons.Length; ++i)
        {
            string itemName = buttons[i].name;
            if (null == itemName)
            {
                continue;
            }

            switch (itemName)
            {
                case "BuyButton":
                    {
                        m_buyButton = buttons[i];
                    }
                    break;
                case "ReinforcementButton":
                    {
                        m_reinforcementButton = buttons[i];
                    }
                    break;
                case "SelectButton":
                    {
                        m_selectButton = buttons[i];
                    }
                    break;
            }
        }


        UISlider[] slider = GetComponentsInChildren<UISlider>(true);

        for (int i = 0; i < slider.Length; ++i)
        {
            string itemName = slider[i].name;
            if (null == itemName)
            {
                continue;
            }

            switch (itemName)
            {
                case "ReinforcementProgressBar":
                    {
                        m_reinforcementProgressBar = slider[i];
                    }
                    break;
            }
        }

        // GameObject.Find returns only active objects, so the lobby must be active when this entry
        // wakes.
        GameObject sceneLobbyObject = GameObject.Find("SceneLobby");

        if(null != sceneLobbyObject)
        {
            m_sceneLobby = sceneLobbyObject.GetComponent<SceneLobby>();
        }

        // Hides the layout-specific objects until the first ChangeInfo picks a layout;
        // MaxLevelCharacter and ReinforcementButtonObject keep their scene state until then.
        NGUITools.SetActive(ChoiceCharacterObject, false);
        NGUITools.SetActive(BuyButtonObject, false);
        NGUITools.SetActive(UnLockCharacterObject, false);
        NGUITools.SetActive(SelectButtonObject, false);
    }

    public void SetTutorialButtonCheck()
    {
    }
}
