/*
 * Shows one character in the relay picker and reports clicks to its UCharacterSelect owner.
 * SetInfo stores the data and works out once whether the character's class has already been used
 * in the special stage. It then caches the widgets in Init and draws the unselected state.
 * RefreshInfo shows one of three states: locked, currently selected, or selectable. Locked entries
 * ignore clicks.
 */
using UnityEngine;
using System.Collections.Generic;

public class UCharacterSelectItem : MonoBehaviour
{
    public GameObject CurrentCharacterObject = null;
    public GameObject SelectButtonObject = null;
    /// <summary>
    /// A public field, compared by reference both in SetInfo and against the owner's selection.
    /// </summary>
    public ClientCharacterData CurrentCharacterData = null;

    UISprite m_charSprite;
    UILabel m_selectButtonLabel;

    /// <summary>
    /// True when the class is already used; computed once in SetInfo and never rechecked by
    /// RefreshInfo.
    /// </summary>
    bool m_isLockCharacter = false;

    UCharacterSelect m_charSelect = null;

    static Dictionary<string, int> LCS_LUT = null;
    static Dictionary<string, int> LCS_LUT2 = null;

    public UCharacterSelect SetOwner
    {
        get { return m_charSelect; }
        set { m_charSelect = value; }
    }

    void Awake()
    {
    }

    void Start()
    {
    }

    void Update()
    {
    }

    public void SetInfo(ClientCharacterData charData)
    {
        // Passing the same object again is ignored, so the lock flag and sprite are not
        // recomputed.
        if (null == charData || CurrentCharacterData == charData)
        {
            return;
        }

        CurrentCharacterData = charData;

        m_isLockCharacter = GameStageManager.Instance.GetSpecialStageManager.CheckUsedClass((Type_Class)CurrentCharacterData.CharacterData.Class);

        // Init runs here rather than in Awake because it needs CurrentCharacterData for the sprite
        // name.
        Init();

        // Null as the selection starts this entry unselected, since its own data is never null at
        // this point.
        RefreshInfo(null);
    }

    void Init()
    {
        UILabel[] labels = GetComponentsInChildren<UILabel>(true);

        for (int i = 0; i < labels.Length ; ++i)
        {
            string itemName = labels[i].name;
            if (null == itemName)
            {
                continue;
            }
            // Both tables are static and built on first use, so every item shares them.
            if (null == LCS_LUT)
            {
                LCS_LUT = new Dictionary<string, int>(){
                                  {"CurrentButtonLabel", 0 },
                                  {"SelectButtonLabel", 1 }
                            };
            }
            int LCS_val;
            if(LCS_LUT.TryGetValue(itemName, out LCS_val))
            {
                switch(LCS_val)
                {
                   case 0:
                        {
                            labels[i].text = Global.GetUIText(Type_UIText.CHAR_SELECT_TEXT_01);
                        }
                        break;
                   case 1:
                        {
                            m_selectButtonLabel = labels[i];
                        }
                        break;
                }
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

            if (null == LCS_LUT2)
            {
                LCS_LUT2 = new Dictionary<string, int>(){
                                  {"CharSprite", 0 }
                            };
            }
            int LCS_val;
            if(LCS_LUT2.TryGetValue(itemName, out LCS_val))
            {
                switch(LCS_val)
                {
                    case 0:
                        {
                            m_charSprite = sprites[i];
                            // The sprite name is the icon name with "1" appended; the colour below
                            // grays out locked classes.
                            m_charSprite.spriteName = CurrentCharacterData.CharacterData.Icon + "1";

                            if (m_isLockCharacter)
                            {
                                m_charSprite.color = Color.gray;
                            }
                            else
                            {
                                m_charSprite.color = Color.white;
                            }
                        }
                        break;
                }
            }
        }
    }

    /// <summary>
    /// The lock check comes first, so a locked entry never shows as current even when it equals the
    /// selection.
    /// </summary>
    public void RefreshInfo(ClientCharacterData selected)
    {
        if (m_isLockCharacter)
        {
            // Without the include-inactive flag this finds only an active button; disabling its
            // collider stops clicks, and nothing in this class turns it back on.
            UIButton btn = GetComponentInChildren<UIButton>();

            if (null != btn)
            {
                btn.collider.enabled = false;
            }

            Global.SetLabelText(m_selectButtonLabel, Global.GetUIText(Type_UIText.UI_TEXT_201));

            NGUITools.SetActive(CurrentCharacterObject, false);
            NGUITools.SetActive(SelectButtonObject, true);
        }
        else if (CurrentCharacterData == selected)
        {
            NGUITools.SetActive(CurrentCharacterObject, true);
            NGUITools.SetActive(SelectButtonObject, false);
        }
        else
        {
            // For a selectable entry, the button label is formatted with the character's English
            // name.
            Global.SetLabelText(m_selectButtonLabel, string.Format(Global.GetUIText(Type_UIText.CHAR_SELECT_TEXT_02), CurrentCharacterData.CharacterData.Name_Eng));

            NGUITools.SetActive(CurrentCharacterObject, false);
            NGUITools.SetActive(SelectButtonObject, true);
        }
    }

    public void OnSelectClick()
    {
        // A second guard besides the disabled collider, so a locked entry never reaches the owner.
        if (m_isLockCharacter)
            return;

        if (null != m_charSelect)
        {
            m_charSelect.OnSelectCharacter(this);
        }
    }
}
