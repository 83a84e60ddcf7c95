/*
 * Shows a prompt that a character, pet or weapon can be upgraded, and on OK opens the lobby's
 * matching upgrade screen. Each SetInfo method keeps one data object and nulls the other two, so
 * OnOkButton, checking character, pet and weapon in that order, finds at most one. Passing null
 * leaves all three empty, and OK then only closes. Close also writes 0 to the per-user value
 * GameConditionUpgradeCount.
 */
using UnityEngine;




public class UConditionUpgrade : MonoBehaviour
{
    ClientCharacterData m_CharData;
    ClientPetData m_PetData;
    ClientWeaponData m_WeaponData;

    /// <summary>
    /// Found by child name in Init; the label named OKLabel carries the title.
    /// </summary>
    UILabel _LabelTitle;
    UILabel _LabelClassDesc;
    UILabel _LabelCondition;

    private void Awake()
    {
        Init();
    }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    void Init()
    {
        // 다국어처리
        UILabel[] labels = GetComponentsInChildren<UILabel>(true);
        for (int i = 0; i < labels.Length; i++)
        {
            string strName = labels[i].name;
            switch (strName)
            {
                case "CloseLabel":
                    labels[i].text = Global.GetUIText(Type_UIText.UI_TEXT_15);
                    break;
                case "OKLabel":
                    _LabelTitle = labels[i];
                    break;
                case "DescLabel":
                    _LabelClassDesc = labels[i];
                    break;
                case "RuneSummonTitleLabel":
                    _LabelCondition = labels[i];
                    break;
            }
        }
    }

    public void SetInfoChar(ClientCharacterData charData)
    {
        m_CharData = charData;
        m_PetData = null;
        m_WeaponData = null;

        if (m_CharData != null)
        {
            Global.SetLabelText(_LabelTitle, Global.GetUIText(Type_UIText.UI_TEXT_58));

            string strText = string.Empty;
            // Shows the level about to be reached: a level 4 character gives 5.
            strText = string.Format(Global.GetUIText(Type_UIText.UI_TEXT_59), charData.CharacterData.Name_Eng, (charData.CharacterData.Level + 1));
            Global.SetLabelText(_LabelClassDesc, strText);
            Global.SetLabelText(_LabelCondition, Global.GetUIText(Type_UIText.UI_TEXT_60));
        }
    }

    public void SetInfoPet(ClientPetData petData)
    {
        m_CharData = null;
        m_PetData = petData;
        m_WeaponData = null;

        if (m_PetData != null)
        {
            Global.SetLabelText(_LabelTitle, Global.GetUIText(Type_UIText.UI_TEXT_58));

            string strText = string.Empty;
            // Same layout as the character text, using the pet's name and next level.
            strText = string.Format(Global.GetUIText(Type_UIText.UI_TEXT_59), petData.Data.English_Name, (petData.Data.Level + 1));
            Global.SetLabelText(_LabelClassDesc, strText);
            Global.SetLabelText(_LabelCondition, Global.GetUIText(Type_UIText.UI_TEXT_61));
        }
    }

    public void SetInfoWeapon(ClientWeaponData weaponData)
    {
        m_CharData = null;
        m_PetData = null;
        m_WeaponData = weaponData;

        if (m_WeaponData != null)
        {
            Global.SetLabelText(_LabelTitle, Global.GetUIText(Type_UIText.UI_TEXT_62));

            DBC_Type_Weapon typeWeapon =  DBC_Type_Weapon.GetById(weaponData.ClientSideData.WeaponSort);
            // Without a weapon type row, the description keeps its previous text.
            if(typeWeapon != null)
            {
                string strText = string.Empty;
                // Grade plus one, so a grade 2 weapon shows 3.
                strText = string.Format(Global.GetUIText(Type_UIText.UI_TEXT_63), typeWeapon.NameENG, (weaponData.ClientSideData.Grade + 1));
                Global.SetLabelText(_LabelClassDesc, strText);
            }

            Global.SetLabelText(_LabelCondition, Global.GetUIText(Type_UIText.UI_TEXT_64));
        }
    }

    public void OnCloseButton()
    {
        GameDataSerializeManager.SetIntUserID("GameConditionUpgradeCount", 0);
        NGUITools.SetActive(gameObject, false);
    }

    public void OnOkButton()
    {
        // Hidden first, so the prompt closes even when no lobby scene is found.
        NGUITools.SetActive(gameObject, false);

        SceneLobby sceneLobby = Global.FindLobbyScene() as SceneLobby;
        if (sceneLobby == null)
            return;

        if (m_CharData != null)
        {
            sceneLobby.OpenCharacterUpgrade(m_CharData);
        }
        else if (m_PetData != null)
        {
            sceneLobby.OpenPetUpgrade(m_PetData);
        }
        else if (m_WeaponData != null)
        {
            NGUITools.SetActive(sceneLobby.ObjUIWeaponEnchantDlg, true);

            if (sceneLobby.UIWeaponEnchantDlg != null)
            {
                // Before the weapon is handed over, the equip selection is set to the player's
                // character of the weapon's UsageClass, when the player has one.
                ClientCharacterData charData = Global.CurrentPlayerInfo.GetCharacterClass(m_WeaponData.ClientSideData.UsageClass);
                if (charData != null)
                {
                    Global.CurrentPlayerInfo.equipCharSelectIndex = charData.CharacterData.ID;
                    Global.CurrentPlayerInfo.SetEquipSelectClass(charData.CharacterData.Class);
                }

                sceneLobby.UIWeaponEnchantDlg.SetEnchantWeapon(m_WeaponData);
            }
        }
    }
}
