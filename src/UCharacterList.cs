/*
 * Switches the lobby panel between four tabs: character, pet, symbol and weapon. Each toggle
 * handler calls OnChangeTab only for a tab that is not already selected. OnChangeTab records the
 * tab, swaps each toggle's bg and check children and activates only the matching panel. Awake
 * caches localized titles, buttons and panel components; SetTutorialButtonCheck then disables the
 * close and toggle buttons while a weapon or character tutorial runs and passes the check on to
 * the weapon panel. Start applies the stored tab, which is the enum's default value unless
 * OnChangeTab ran earlier.
 */
using UnityEngine;

/// <summary>
/// 로비에서 캐릭터/펫/유물/무기 선택 탭. 서버에 관련 된 정보 갱신은 사용하지 않음 기기 내부에들고있는 정보로 갱신.
/// </summary>
public class UCharacterList : MonoBehaviour
{
    public GameObject CharacterListSelectPanel;
    public GameObject PetListSelectPanel;
    public GameObject SymbolPanel;
    public GameObject WeaponPanel;
    public GameObject CharacterToggle;
    public GameObject PetToggle;
    public GameObject SymbolToggle;
    public GameObject WeaponToggle;

    /// <summary>
    /// Exposed so other code can reach the tab panels; each stays null if its panel object is
    /// unassigned or lacks the component.
    /// </summary>
    public UCharacterListSelect characterListSelect { get; private set; }
    public UPetListSelect petListSelect { get; private set; }
    public USymbol symbolSelect { get; private set; }
    public UWeapon weaponSelect { get; private set; }

    /// <summary>
    /// Currently selected tab; the toggle handlers compare against it to skip reselecting.
    /// </summary>
    private eCharacterListSelectTab ListSelectTab;
    private UIButton CloseButton = null;
    private UIButton CharacterToggleButton = null;
    private UIButton PetToggleButton = null;
    private UIButton SymbolToggleButton = null;
    private UIButton WeaponToggleButton = null;

    private void Awake()
    {
        Init();
    }

    private void Start()
    {
        // Start runs after Awake, so Init has cached everything before the first tab is applied.
        OnChangeTab(ListSelectTab);
    }

    private void Update()
    {
    }

    public void OnCharacterToggle()
    {
        // A click on the tab already shown does nothing, so the switch is not redone.
        if (ListSelectTab != eCharacterListSelectTab.SELECT_CHARACTER)
        {
            OnChangeTab(eCharacterListSelectTab.SELECT_CHARACTER);
        }
    }

    public void OnPetToggle()
    {
        if (ListSelectTab != eCharacterListSelectTab.SELECT_PET)
        {
            OnChangeTab(eCharacterListSelectTab.SELECT_PET);
        }
    }

    public void OnSymbolToggle()
    {
        if (ListSelectTab != eCharacterListSelectTab.SELECT_SYMBOL)
        {
            OnChangeTab(eCharacterListSelectTab.SELECT_SYMBOL);
        }
    }

    public void OnWeaponToggle()
    {
        if (ListSelectTab != eCharacterListSelectTab.SELECT_WEAPON)
        {
            OnChangeTab(eCharacterListSelectTab.SELECT_WEAPON);
        }
    }

    /// <summary>
    /// Public, so it can open a given tab from outside; it redraws every toggle, not only the old
    /// and new ones.
    /// </summary>
    public void OnChangeTab(eCharacterListSelectTab tab)
    {
        ListSelectTab = tab;

        // Walks indices 0 to 4 cast to the enum; an index with no matching case leaves both
        // objects null, and the check below skips it.
        for (int i = 0; i < 5; i++)
        {
            GameObject bgObject = null;
            GameObject checkObject = null;
            switch ((eCharacterListSelectTab)i)
            {
                case eCharacterListSelectTab.SELECT_CHARACTER:
                    bgObject = Global.FindChildObject(CharacterToggle, "bg");
                    checkObject = Global.FindChildObject(CharacterToggle, "check");
                    break;
                case eCharacterListSelectTab.SELECT_PET:
                    bgObject = Global.FindChildObject(PetToggle, "bg");
                    checkObject = Global.FindChildObject(PetToggle, "check");
                    break;
                case eCharacterListSelectTab.SELECT_SYMBOL:
                    bgObject = Global.FindChildObject(SymbolToggle, "bg");
                    checkObject = Global.FindChildObject(SymbolToggle, "check");
                    break;
                case eCharacterListSelectTab.SELECT_WEAPON:
                    bgObject = Global.FindChildObject(WeaponToggle, "bg");
                    checkObject = Global.FindChildObject(WeaponToggle, "check");
                    break;
            }

            if (bgObject != null && checkObject != null)
            {
                // The selected toggle hides bg and shows check, and all others do the opposite;
                // for example, selecting the pet tab turns pet's check on and the character,
                // symbol and weapon checks off.
                if (ListSelectTab == (eCharacterListSelectTab)i)
                {
                    NGUITools.SetActive(bgObject, false);
                    NGUITools.SetActive(checkObject, true);
                }
                else
                {
                    NGUITools.SetActive(bgObject, true);
                    NGUITools.SetActive(checkObject, false);
                }
            }
        }


        // Each handled tab leaves exactly one panel active; a value without a case leaves the
        // panels as they were.
        switch (ListSelectTab)
        {
            case eCharacterListSelectTab.SELECT_CHARACTER:
                NGUITools.SetActive(CharacterListSelectPanel, true);
                NGUITools.SetActive(PetListSelectPanel, false);
                NGUITools.SetActive(SymbolPanel, false);
                NGUITools.SetActive(WeaponPanel, false);
                break;
            case eCharacterListSelectTab.SELECT_PET:
                NGUITools.SetActive(CharacterListSelectPanel, false);
                NGUITools.SetActive(PetListSelectPanel, true);
                NGUITools.SetActive(SymbolPanel, false);
                NGUITools.SetActive(WeaponPanel, false);
                break;
            case eCharacterListSelectTab.SELECT_SYMBOL:
                NGUITools.SetActive(CharacterListSelectPanel, false);
                NGUITools.SetActive(PetListSelectPanel, false);
                NGUITools.SetActive(SymbolPanel, true);
                NGUITools.SetActive(WeaponPanel, false);
                break;
            case eCharacterListSelectTab.SELECT_WEAPON:
                NGUITools.SetActive(CharacterListSelectPanel, false);
                NGUITools.SetActive(PetListSelectPanel, false);
                NGUITools.SetActive(SymbolPanel, false);
                NGUITools.SetActive(WeaponPanel, true);
                break;
        }
    }

    private void Init()
    {
        // Checked and unchecked title labels get the same text, so a tab reads the same in both
        // states.
        UILabel[] labels = GetComponentsInChildren<UILabel>(true);
        for (int i = 0; i < labels.Length; i++)
        {
            switch (labels[i].name)
            {
                case "CharacterUncheckTitleLabel":
                    labels[i].text = Global.GetUIText(Type_UIText.CHAR_TITLE_01);
                    break;
                case "CharacterCheckTitelLabel":
                    labels[i].text = Global.GetUIText(Type_UIText.CHAR_TITLE_01);
                    break;
                case "PetUncheckTitleLabel":
                    labels[i].text = Global.GetUIText(Type_UIText.PET_TITLE_01);
                    break;
                case "PetCheckTitleLabel":
                    labels[i].text = Global.GetUIText(Type_UIText.PET_TITLE_01);
                    break;
                case "SymbolUncheckTitleLabel":
                    labels[i].text = Global.GetUIText(Type_UIText.ARTIFACT_TITLE_01);
                    break;
                case "SymbolCheckTitleLabel":
                    labels[i].text = Global.GetUIText(Type_UIText.ARTIFACT_TITLE_01);
                    break;
                case "WeaponUncheckTitleLabel":
                    labels[i].text = Global.GetUIText(Type_UIText.WEAPON_TITLE_01);
                    break;
                case "WeaponCheckTitleLabel":
                    labels[i].text = Global.GetUIText(Type_UIText.WEAPON_TITLE_01);
                    break;
                case "EquipButtonLabel":
                    labels[i].text = Global.GetUIText(Type_UIText.WEAPON_BUTTON_02);
                    break;
            }


        }

        // Buttons are matched by GameObject name, including inactive ones; a button whose name is
        // absent leaves its field null and is skipped by the tutorial check.
        UIButton[] buttons = GetComponentsInChildren<UIButton>(true);
        for (int i = 0; i < buttons.Length; i++)
        {
            switch (buttons[i].name)
            {
                case "CloseButton":
                    CloseButton = buttons[i];
                    break;
                case "CharacterToggle":
                    CharacterToggleButton = buttons[i];
                    break;
                case "PetToggle":
                    PetToggleButton = buttons[i];
                    break;
                case "SymbolToggle":
                    SymbolToggleButton = buttons[i];
                    break;
                case "WeaponToggle":
                    WeaponToggleButton = buttons[i];
                    break;

            }
        }

        // Null checks let a layout omit a panel; the matching property then stays null.
        if (CharacterListSelectPanel != null)
        {
            characterListSelect = CharacterListSelectPanel.GetComponent<UCharacterListSelect>();
        }

        if (PetListSelectPanel != null)
        {
            petListSelect = PetListSelectPanel.GetComponent<UPetListSelect>();
        }

        if (SymbolPanel != null)
        {
            symbolSelect = SymbolPanel.GetComponent<USymbol>();
        }

        if (WeaponPanel != null)
        {
            weaponSelect = WeaponPanel.GetComponent<UWeapon>();
        }

        // Called last, so weaponSelect is already cached and the tutorial check reaches the weapon
        // panel.
        SetTutorialButtonCheck();
    }


    public void OnClose()
    {
        // Only deactivates the object; the selected tab is kept, and Start does not run again on
        // the next show.
        NGUITools.SetActive(gameObject, false);
    }

    public void SetTutorialButtonCheck()
    {
        // Disabling the UIButton components stops clicks while the buttons stay visible.
        if (GameWeaponTutorial.Instance.isActivedTutorial() || GameCharacterTutorial.Instance.isActivedTutorial())
        {
            if (null != CloseButton)
                CloseButton.enabled = false;

            if (null != CharacterToggleButton)
                CharacterToggleButton.enabled = false;

            if (null != PetToggleButton)
                PetToggleButton.enabled = false;

            if (null != SymbolToggleButton)
                SymbolToggleButton.enabled = false;

            if (null != WeaponToggleButton)
                WeaponToggleButton.enabled = false;
        }
        else
        {
            // Re-enables the buttons when neither tutorial is active, so calling this again after
            // a tutorial restores input.
            if (null != CloseButton)
                CloseButton.enabled = true;

            if (null != CharacterToggleButton)
                CharacterToggleButton.enabled = true;

            if (null != PetToggleButton)
                PetToggleButton.enabled = true;

            if (null != SymbolToggleButton)
                SymbolToggleButton.enabled = true;

            if (null != WeaponToggleButton)
                WeaponToggleButton.enabled = true;
        }

        // Passes the check down to the weapon panel and to its equip and inventory parts, each
        // guarded against null.
        if (null != weaponSelect)
        {
            weaponSelect.SetTutorialButtonCheck();
        }

        if (null != weaponSelect && weaponSelect.WeaponEquip != null)
        {
            weaponSelect.WeaponEquip.UpdateTutorialButtons();
        }

        if (null != weaponSelect && weaponSelect.WeaponEquip != null)
        {
            weaponSelect.WeaponEquip.UpdateTutorialButtons();
        }

        if (null != weaponSelect && null != weaponSelect.WeaponInven)
        {
            weaponSelect.WeaponInven.SetTutorialButtonCheck();
        }
    }
}
