/*
 * Runs the weapon enchant dialog, where the player picks one target weapon and up to six material
 * weapons, previews the grade the materials would reach and pays to send the enchant request. Init
 * caches child widgets by name once, and Setinfo then repaints everything from the two selection
 * fields whenever the dialog is enabled or a selection changes. Weapons arrive from outside
 * through SetEnchantWeapon and SetStuffWeapon. A slot button records which slot SetStuffWeapon
 * will fill and opens the lobby's selection list. OnEnchantButton confirms and hands off to
 * OnEnchantWeapion, which checks currency, sends the request, restores the lobby cameras and
 * clears the selections. GameWeaponTutorial state decides which buttons are enabled, whether
 * confirmation is skipped and which hint object is shown.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UWeaponEnchantDlg : MonoBehaviour
{

    /// <summary>
    /// Hint object shown only while the tutorial is in its enchant-select state, whereas
    /// SlotTutorial is shown only in its stuff-slot-select state. SetTutorialButtonCheck is the
    /// only code here that turns either one on or off.
    /// </summary>
    public GameObject Tutorial;
    public GameObject SlotTutorial;

    /// <summary>
    /// Target weapon that receives the enchant, or null when none is chosen. With no target,
    /// SelectedSlot will not open the material list, and Setinfo skips the grade preview entirely.
    /// </summary>
    ClientWeaponData selectEnchantedWeapon = null;
    /// <summary>
    /// Material weapons indexed by slot number minus one, so slot 01 is index 0. A null entry is an
    /// empty slot, and filled and empty slots may be mixed in any order. Every loop over this array
    /// hard-codes the length 6.
    /// </summary>
    ClientWeaponData[] selectManterialWeapons = new ClientWeaponData[6];


    //slot widget
    UISprite _EnchantWeaponIcon;
    UISprite _EnchantWeaponIconBG;
    UISprite _StuffWeaponIcon_01;
    UISprite _StuffWeaponIconBG_01;
    UISprite _StuffWeaponIcon_02;
    UISprite _StuffWeaponIconBG_02;
    UISprite _StuffWeaponIcon_03;
    UISprite _StuffWeaponIconBG_03;
    UISprite _StuffWeaponIcon_04;
    UISprite _StuffWeaponIconBG_04;
    UISprite _StuffWeaponIcon_05;
    UISprite _StuffWeaponIconBG_05;
    UISprite _StuffWeaponIcon_06;
    UISprite _StuffWeaponIconBG_06;
    UILabel _EnchantWeaponGradeNameLabel_01;
    UILabel _EnchantWeaponWeaponNameLabel_01;
    UILabel _EnchantWeaponGradeNameLabel_02;
    UILabel _EnchantWeaponWeaponNameLabel_02;
    UILabel _EnchantWeaponGradeNameLabel_03;
    UILabel _EnchantWeaponWeaponNameLabel_03;
    UILabel _EnchantWeaponGradeNameLabel_04;
    UILabel _EnchantWeaponWeaponNameLabel_04;
    UILabel _EnchantWeaponGradeNameLabel_05;
    UILabel _EnchantWeaponWeaponNameLabel_05;
    UILabel _EnchantWeaponGradeNameLabel_06;
    UILabel _EnchantWeaponWeaponNameLabel_06;

    UILabel _WeaponName;
    UILabel _ProgressLabel;
    UILabel _GradeDescLabel;
    UILabel _PriceLabel;
    UISlider _GradeProgressBar;

    UIButton _CloseButton;
    UIButton _EnchantButton;
    UIButton _StuffSymbol_01;
    UIButton _StuffSymbol_02;
    UIButton _StuffSymbol_03;
    UIButton _StuffSymbol_04;
    UIButton _StuffSymbol_05;
    UIButton _StuffSymbol_06;

    /// <summary>
    /// Slot chosen by the last slot button press. Reset does not clear it, so a later
    /// SetStuffWeapon call still writes into that same slot.
    /// </summary>
    eWeaponEnchantSlot selectStuffSlot;

    private void Awake()
    {
        // Widgets must be cached before any repaint, because every Setinfo call writes into these
        // fields.
        this.Init();
    }

    /// <summary>
    /// Repaints from the current selections every time the dialog is shown. On first activation
    /// Unity runs Awake before OnEnable, so Setinfo runs twice: once from Init and once here.
    /// </summary>
    private void OnEnable()
    {
        this.Setinfo();
    }

    /// <summary>
    /// Goes ahead only if at least one of the six material slots is filled. It does not check
    /// whether a target weapon is set; OnEnchantWeapion guards against that before sending.
    /// </summary>
    public void OnEnchantButton()
    {
        bool selectStuffed = false;
        for (int i = 0; i < 6; i++)
        {
            if (selectManterialWeapons[i] != null)
            {
                selectStuffed = true;
                break;
            }
        }
        if (selectStuffed)
        {
            // During the tutorial's enchant step the confirmation box is skipped and the enchant
            // goes ahead at once.
            if(GameWeaponTutorial.Instance.IsWeaponEnchantStep())
            {
                this.OnEnchantWeapion();
            }
            else
            {
                // The request is sent only if the player confirms, through the
                // OnResultNormalEnchant callback.
                UCommonMessageBoxTypeA.Instance.SendMsg(Global.GetUIText(Type_UIText.WEAPONMESSAGE_TEXT_14), UCommonMessageBoxTypeA.eMessageType.Message_OK_NO, this.OnResultNormalEnchant);
            }
        }
        else
        {
            // With no material selected, only an OK message is shown and no callback runs, so
            // nothing else happens.
            UCommonMessageBoxTypeA.Instance.SendMsg(Global.GetUIText(Type_UIText.UI_TEXT_292), UCommonMessageBoxTypeA.eMessageType.Message_OK, null);
        }
    }

    /// <summary>
    /// Message box callback. A false result (the player declined) leaves the dialog and its
    /// selections unchanged.
    /// </summary>
    void OnResultNormalEnchant(bool result)
    {
        if (result)
        {
            this.OnEnchantWeapion();
        }
    }

    /// <summary>
    /// Adds up the price of the usable materials, checks the player can pay it, sends the enchant
    /// request, then restores the lobby cameras and closes the dialog. If the currency item lookup
    /// fails, the method does nothing at all.
    /// </summary>
    void OnEnchantWeapion()
    {
        int needGold = 0;
        List<ulong> stuffWeaponUids = new List<ulong>();
        for (int i = 0; i < 6; i++)
        {
            // Materials without ServerSideData are left out of both the price total and the UID
            // list, since a request needs each material's server UID.
            if (this.selectManterialWeapons[i] != null && this.selectManterialWeapons[i].ServerSideData != null)
            {
                needGold += this.selectManterialWeapons[i].ClientSideData.Powerup_PriceType01_Price;
                stuffWeaponUids.Add(this.selectManterialWeapons[i].ServerSideData.UID);
            }
        }

        // Looks up the currency item by the id 3001 and keeps it in gold. A null result skips
        // every step below, so no message is shown and the dialog stays open.
        DBC_Item gold = DBC_Item.GetById(3001);
        if (gold != null)
        {
            if (Global.HasEnoughCurrency(gold, needGold))
            {
                // Sends only when there is at least one material UID and the target has server
                // data. If this check fails, the camera restore, reset and close below still run,
                // so the dialog closes without sending anything.
                if (stuffWeaponUids.Count > 0 && this.selectEnchantedWeapon != null && this.selectEnchantedWeapon.ServerSideData != null)
                {
                    GameNetSendWrapperManager.Instance.SendNewWeaponEnchant(this.selectEnchantedWeapon.ServerSideData.UID, stuffWeaponUids, 0);
                }

                // Turns the world UI camera back on and rewinds the 3D camera animation and its
                // two optional children. Every level of that chain is null-checked because any of
                // them may be absent.
                SceneLobby lobby = Global.FindLobbyScene();
                if (lobby != null)
                {
                    NGUITools.SetActive(lobby._WorldUICamera, true);
                    if (lobby._Ui3DCameraRoot != null && lobby._Ui3DCameraRoot._Ui3DCameraAni != null)
                    {
                        lobby._Ui3DCameraRoot._Ui3DCameraAni.Reset();
                        if (lobby._Ui3DCameraRoot._Ui3DCameraAni._CameraAni01 != null)
                        {
                            lobby._Ui3DCameraRoot._Ui3DCameraAni._CameraAni01.Reset();
                        }
                        if (lobby._Ui3DCameraRoot._Ui3DCameraAni._CameraTween01 != null)
                        {
                            lobby._Ui3DCameraRoot._Ui3DCameraAni._CameraTween01.Reset();
                        }
                    }
                }
                // Selections are cleared before the dialog is hidden, so the Setinfo call from the
                // next OnEnable paints empty slots.
                this.Reset();
                NGUITools.SetActive(this.gameObject, false);
            }
            else
            {
                // When currency is short, the dialog stays open and the selections are kept, so
                // the player can change the materials and try again.
                Global.ShowNotEnoughCurrencyMessage(gold);
            }
        }
    }

    /// <summary>
    /// Only slot 01 reports a touch to the tutorial. This matches SetTutorialButtonCheck, which
    /// leaves only slot 01 enabled during the stuff-slot-select step.
    /// </summary>
    public void OnStuffSlot_01()
    {
        this.selectStuffSlot = eWeaponEnchantSlot.WEAPONENCHANTSLOT_01;
        this.SelectedSlot();
        GameWeaponTutorial.Instance.OnTouch();
    }

    public void OnStuffSlot_02()
    {
        this.selectStuffSlot = eWeaponEnchantSlot.WEAPONENCHANTSLOT_02;
        this.SelectedSlot();
    }
    public void OnStuffSlot_03()
    {
        this.selectStuffSlot = eWeaponEnchantSlot.WEAPONENCHANTSLOT_03;
        this.SelectedSlot();
    }
    public void OnStuffSlot_04()
    {
        this.selectStuffSlot = eWeaponEnchantSlot.WEAPONENCHANTSLOT_04;
        this.SelectedSlot();
    }
    public void OnStuffSlot_05()
    {
        this.selectStuffSlot = eWeaponEnchantSlot.WEAPONENCHANTSLOT_05;
        this.SelectedSlot();
    }
    public void OnStuffSlot_06()
    {
        this.selectStuffSlot = eWeaponEnchantSlot.WEAPONENCHANTSLOT_06;
        this.SelectedSlot();
    }

    /// <summary>
    /// Opens the lobby's material selection list for the slot just recorded in selectStuffSlot. If
    /// there is no lobby, no list, or no target weapon, it silently does nothing.
    /// </summary>
    void SelectedSlot()
    {
        SceneLobby lobby = Global.FindLobbyScene();
        if (lobby != null && lobby.UIWeaponEnchantSelectList != null && this.selectEnchantedWeapon != null)
        {
            NGUITools.SetActive(lobby.ObjUIWeaponEnchantSelectList, true);
            // Passes the live materials array rather than a copy, together with the target weapon.
            lobby.UIWeaponEnchantSelectList.SelectSlot(this.selectEnchantedWeapon, this.selectManterialWeapons);

        }
    }
    /// <summary>
    /// Finds child widgets by exact object name and either fills in their localized text or keeps a
    /// reference for later repaints. When two children share a name, the last one found wins for
    /// the cached fields.
    /// </summary>
    void Init()
    {
        // Passing true also returns inactive children, so widgets that start hidden are still
        // found.
        UILabel[] labels = this.GetComponentsInChildren<UILabel>(true);
        for (int i = 0; i < labels.Length; i++)
        {
            string name = labels[i].name;
            if (name != null && name == "EnchantButtonLabel")
            {
                // The first four names only receive fixed localized text once and are not cached.
                // The remaining names are kept so that Setinfo can update them.
                labels[i].text = Global.GetUIText(Type_UIText.WEAPONMESSAGE_TEXT_30);
            }
            else if (name != null && name == "WeaponEnchantDescLabel")
            {
                labels[i].text = Global.GetUIText(Type_UIText.UI_TEXT_290);
            }
            else if (name != null && name == "WarningDescLabel")
            {
                labels[i].text = Global.GetUIText(Type_UIText.UI_TEXT_86);
            }
            else if (name != null && name == "StuffWeaponDescLabel")
            {
                labels[i].text = Global.GetUIText(Type_UIText.WEAPONMESSAGE_TEXT_35);
            }
            else if (name != null && name == "OopsScoreProgressBarDescLabel")
            {
                _ProgressLabel = labels[i];
            }
            else if (name != null && name == "WeaponEnchantWeaponTitleLabel")
            {
                _WeaponName = labels[i];
            }
            else if (name != null && name == "GradeLabel_01")
            {
                _EnchantWeaponGradeNameLabel_01 = labels[i];
            }
            else if (name != null && name == "WeaponNameLabel_01")
            {
                _EnchantWeaponWeaponNameLabel_01 = labels[i];
            }
            else if (name != null && name == "GradeLabel_02")
            {
                _EnchantWeaponGradeNameLabel_02 = labels[i];
            }
            else if (name != null && name == "WeaponNameLabel_02")
            {
                _EnchantWeaponWeaponNameLabel_02 = labels[i];
            }
            else if (name != null && name == "GradeLabel_03")
            {
                _EnchantWeaponGradeNameLabel_03 = labels[i];
            }
            else if (name != null && name == "WeaponNameLabel_03")
            {
                _EnchantWeaponWeaponNameLabel_03 = labels[i];
            }
            else if (name != null && name == "GradeLabel_04")
            {
                _EnchantWeaponGradeNameLabel_04 = labels[i];
            }
            else if (name != null && name == "WeaponNameLabel_04")
            {
                _EnchantWeaponWeaponNameLabel_04 = labels[i];
            }
            else if (name != null && name == "GradeLabel_05")
            {
                _EnchantWeaponGradeNameLabel_05 = labels[i];
            }
            else if (name != null && name == "WeaponNameLabel_05")
            {
                _EnchantWeaponWeaponNameLabel_05 = labels[i];
            }
            else if (name != null && name == "GradeLabel_06")
            {
                _EnchantWeaponGradeNameLabel_06 = labels[i];
            }
            else if (name != null && name == "WeaponNameLabel_06")
            {
                _EnchantWeaponWeaponNameLabel_06 = labels[i];
            }
            else if (name != null && name == "GradeDescLabel")
            {
                _GradeDescLabel = labels[i];
            }
            else if (name != null && name == "PriceLabel")
            {
                _PriceLabel = labels[i];
            }
        }

        // Sprites are matched the same way: one target icon with its background, and an icon plus
        // background for each of the six material slots.
        UISprite[] sprites = this.GetComponentsInChildren<UISprite>(true);
        for (int i = 0; i < sprites.Length; i++)
        {
            string name = sprites[i].name;
            if (name != null && name == "EnchantWeaponItemSprite")
            {
                _EnchantWeaponIcon = sprites[i];
            }
            else if (name != null && name == "StandardBGSprite")
            {
                _EnchantWeaponIconBG = sprites[i];
            }
            else if (name != null && name == "StuffItemSprite_01")
            {
                _StuffWeaponIcon_01 = sprites[i];
            }
            else if (name != null && name == "StuffItemBGSprite_01")
            {
                _StuffWeaponIconBG_01 = sprites[i];
            }
            else if (name != null && name == "StuffItemSprite_02")
            {
                _StuffWeaponIcon_02 = sprites[i];
            }
            else if (name != null && name == "StuffItemBGSprite_02")
            {
                _StuffWeaponIconBG_02 = sprites[i];
            }
            else if (name != null && name == "StuffItemSprite_03")
            {
                _StuffWeaponIcon_03 = sprites[i];
            }
            else if (name != null && name == "StuffItemBGSprite_03")
            {
                _StuffWeaponIconBG_03 = sprites[i];
            }
            else if (name != null && name == "StuffItemSprite_04")
            {
                _StuffWeaponIcon_04 = sprites[i];
            }
            else if (name != null && name == "StuffItemBGSprite_04")
            {
                _StuffWeaponIconBG_04 = sprites[i];
            }
            else if (name != null && name == "StuffItemSprite_05")
            {
                _StuffWeaponIcon_05 = sprites[i];
            }
            else if (name != null && name == "StuffItemBGSprite_05")
            {
                _StuffWeaponIconBG_05 = sprites[i];
            }
            else if (name != null && name == "StuffItemSprite_06")
            {
                _StuffWeaponIcon_06 = sprites[i];
            }
            else if (name != null && name == "StuffItemBGSprite_06")
            {
                _StuffWeaponIconBG_06 = sprites[i];
            }
        }

        // The grade progress bar is the only slider this dialog uses.
        UISlider[] sliders = this.GetComponentsInChildren<UISlider>(true);
        for (int i = 0; i < sliders.Length; i++)
        {
            string name = sliders[i].name;
            if (name != null && name == "GradeProgressBar")
            {
                _GradeProgressBar = sliders[i];
            }
        }

        // Buttons are cached so that SetTutorialButtonCheck can enable or disable them. Their
        // click handlers are the public On methods of this class.
        UIButton[] buttons = this.GetComponentsInChildren<UIButton>(true);
        for (int i = 0; i < buttons.Length; i++)
        {
            string name = buttons[i].name;
            if (name != null && name == "CloseButton")
            {
                _CloseButton = buttons[i];
            }
            else if (name != null && name == "EnchantButton")
            {
                _EnchantButton = buttons[i];
            }
            else if (name != null && name == "StuffSymbol_01")
            {
                _StuffSymbol_01 = buttons[i];
            }
            else if (name != null && name == "StuffSymbol_02")
            {
                _StuffSymbol_02 = buttons[i];
            }
            else if (name != null && name == "StuffSymbol_03")
            {
                _StuffSymbol_03 = buttons[i];
            }
            else if (name != null && name == "StuffSymbol_04")
            {
                _StuffSymbol_04 = buttons[i];
            }
            else if (name != null && name == "StuffSymbol_05")
            {
                _StuffSymbol_05 = buttons[i];
            }
            else if (name != null && name == "StuffSymbol_06")
            {
                _StuffSymbol_06 = buttons[i];
            }
        }
        // Within this class the tutorial button check runs only here, once per Awake. A tutorial
        // state change after that needs an external call to the public SetTutorialButtonCheck.
        this.Setinfo();
        this.SetTutorialButtonCheck();
    }
    /// <summary>
    /// Repaints the target and the six material slots, then simulates the enchant. Target points
    /// plus every material's EnchantPoint are carried up through the grade table to show the
    /// resulting grade, the leftover points and the total price.
    /// </summary>
    void Setinfo()
    {
        int nonGradedPoint = 0;
        int needGold = 0;
        DBC_Attribute_Weapon graded = null;
        // With no target, only the two target icons are cleared. The weapon name, grade text,
        // progress and price labels keep whatever they last showed, because the preview block
        // further down is skipped.
        if (this.selectEnchantedWeapon != null)
        {
            Global.SetSpriteName(_EnchantWeaponIcon, this.selectEnchantedWeapon.ClientSideData.Icon_Name);
            Global.SetSpriteName(_EnchantWeaponIconBG, this.selectEnchantedWeapon.ClientSideData.IconBG_Name);
            Global.SetLabelText(_WeaponName, this.selectEnchantedWeapon.ClientSideData.NameENG);
            graded = this.selectEnchantedWeapon.ClientSideData;
            // The target's own stored points are the starting balance. Material points are added
            // to this balance in the slot blocks below.
            nonGradedPoint += this.selectEnchantedWeapon.ServerSideData.Point;
        }
        else
        {
            Global.SetSpriteName(_EnchantWeaponIcon, string.Empty);
            Global.SetSpriteName(_EnchantWeaponIconBG, string.Empty);
        }


        // Each of the six slot blocks repeats the same pattern: fill the icons, look up the grade
        // and weapon-type names (or blank them if the table lookup fails), and add the slot's
        // points and price. An empty slot blanks all four of its widgets.
        if (this.selectManterialWeapons[0] != null)
        {
            Global.SetSpriteName(_StuffWeaponIcon_01, this.selectManterialWeapons[0].ClientSideData.Icon_Name);
            Global.SetSpriteName(_StuffWeaponIconBG_01, this.selectManterialWeapons[0].ClientSideData.IconBG_Name);

            DBC_Type_WeaponGrade type_weaponGrade = DBC_Type_WeaponGrade.GetById(this.selectManterialWeapons[0].ClientSideData.Grade);
            if (type_weaponGrade != null)
            {
                Global.SetLabelText(_EnchantWeaponGradeNameLabel_01, type_weaponGrade.Name_Eng);
            }
            else
            {
                Global.SetLabelText(_EnchantWeaponGradeNameLabel_01, string.Empty);
            }

            DBC_Type_Weapon type_weapon = DBC_Type_Weapon.GetById(this.selectManterialWeapons[0].ClientSideData.WeaponSort);
            if (type_weapon != null)
            {
                Global.SetLabelText(_EnchantWeaponWeaponNameLabel_01, type_weapon.NameENG);
            }
            else
            {
                Global.SetLabelText(_EnchantWeaponWeaponNameLabel_01, string.Empty);
            }
            // Points and price are added even if the grade or type name lookups failed; only a
            // null slot contributes nothing.
            nonGradedPoint += this.selectManterialWeapons[0].ClientSideData.EnchantPoint;
            needGold += this.selectManterialWeapons[0].ClientSideData.Powerup_PriceType01_Price;
        }
        else
        {
            Global.SetSpriteName(_StuffWeaponIcon_01, string.Empty);
            Global.SetSpriteName(_StuffWeaponIconBG_01, string.Empty);
            Global.SetLabelText(_EnchantWeaponGradeNameLabel_01, string.Empty);
            Global.SetLabelText(_EnchantWeaponWeaponNameLabel_01, string.Empty);
        }

        if (this.selectManterialWeapons[1] != null)
        {
            Global.SetSpriteName(_StuffWeaponIcon_02, this.selectManterialWeapons[1].ClientSideData.Icon_Name);
            Global.SetSpriteName(_StuffWeaponIconBG_02, this.selectManterialWeapons[1].ClientSideData.IconBG_Name);

            DBC_Type_WeaponGrade type_weaponGrade = DBC_Type_WeaponGrade.GetById(this.selectManterialWeapons[1].ClientSideData.Grade);
            if (type_weaponGrade != null)
            {
                Global.SetLabelText(_EnchantWeaponGradeNameLabel_02, type_weaponGrade.Name_Eng);
            }
            else
            {
                Global.SetLabelText(_EnchantWeaponGradeNameLabel_02, string.Empty);
            }

            DBC_Type_Weapon type_weapon = DBC_Type_Weapon.GetById(this.selectManterialWeapons[1].ClientSideData.WeaponSort);
            if (type_weapon != null)
            {
                Global.SetLabelText(_EnchantWeaponWeaponNameLabel_02, type_weapon.NameENG);
            }
            else
            {
                Global.SetLabelText(_EnchantWeaponWeaponNameLabel_02, string.Empty);
            }
            nonGradedPoint += this.selectManterialWeapons[1].ClientSideData.EnchantPoint;
            needGold += this.selectManterialWeapons[1].ClientSideData.Powerup_PriceType01_Price;
        }
        else
        {
            Global.SetSpriteName(_StuffWeaponIcon_02, string.Empty);
            Global.SetSpriteName(_StuffWeaponIconBG_02, string.Empty);
            Global.SetLabelText(_EnchantWeaponGradeNameLabel_02, string.Empty);
            Global.SetLabelText(_EnchantWeaponWeaponNameLabel_02, string.Empty);
        }

        if (this.selectManterialWeapons[2] != null)
        {
            Global.SetSpriteName(_StuffWeaponIcon_03, this.selectManterialWeapons[2].ClientSideData.Icon_Name);
            Global.SetSpriteName(_StuffWeaponIconBG_03, this.selectManterialWeapons[2].ClientSideData.IconBG_Name);

            DBC_Type_WeaponGrade type_weaponGrade = DBC_Type_WeaponGrade.GetById(this.selectManterialWeapons[2].ClientSideData.Grade);
            if (type_weaponGrade != null)
            {
                Global.SetLabelText(_EnchantWeaponGradeNameLabel_03, type_weaponGrade.Name_Eng);
            }
            else
            {
                Global.SetLabelText(_EnchantWeaponGradeNameLabel_03, string.Empty);
            }

            DBC_Type_Weapon type_weapon = DBC_Type_Weapon.GetById(this.selectManterialWeapons[2].ClientSideData.WeaponSort);
            if (type_weapon != null)
            {
                Global.SetLabelText(_EnchantWeaponWeaponNameLabel_03, type_weapon.NameENG);
            }
            else
            {
                Global.SetLabelText(_EnchantWeaponWeaponNameLabel_03, string.Empty);
            }
            nonGradedPoint += this.selectManterialWeapons[2].ClientSideData.EnchantPoint;
            needGold += this.selectManterialWeapons[2].ClientSideData.Powerup_PriceType01_Price;
        }
        else
        {
            Global.SetSpriteName(_StuffWeaponIcon_03, string.Empty);
            Global.SetSpriteName(_StuffWeaponIconBG_03, string.Empty);
            Global.SetLabelText(_EnchantWeaponGradeNameLabel_03, string.Empty);
            Global.SetLabelText(_EnchantWeaponWeaponNameLabel_03, string.Empty);
        }
        if (this.selectManterialWeapons[3] != null)
        {
            Global.SetSpriteName(_StuffWeaponIcon_04, this.selectManterialWeapons[3].ClientSideData.Icon_Name);
            Global.SetSpriteName(_StuffWeaponIconBG_04, this.selectManterialWeapons[3].ClientSideData.IconBG_Name);

            DBC_Type_WeaponGrade type_weaponGrade = DBC_Type_WeaponGrade.GetById(this.selectManterialWeapons[3].ClientSideData.Grade);
            if (type_weaponGrade != null)
            {
                Global.SetLabelText(_EnchantWeaponGradeNameLabel_04, type_weaponGrade.Name_Eng);
            }
            else
            {
                Global.SetLabelText(_EnchantWeaponGradeNameLabel_04, string.Empty);
            }

            DBC_Type_Weapon type_weapon = DBC_Type_Weapon.GetById(this.selectManterialWeapons[3].ClientSideData.WeaponSort);
            if (type_weapon != null)
            {
                Global.SetLabelText(_EnchantWeaponWeaponNameLabel_04, type_weapon.NameENG);
            }
            else
            {
                Global.SetLabelText(_EnchantWeaponWeaponNameLabel_04, string.Empty);
            }
            nonGradedPoint += this.selectManterialWeapons[3].ClientSideData.EnchantPoint;
            needGold += this.selectManterialWeapons[3].ClientSideData.Powerup_PriceType01_Price;
        }
        else
        {
            Global.SetSpriteName(_StuffWeaponIcon_04, string.Empty);
            Global.SetSpriteName(_StuffWeaponIconBG_04, string.Empty);
            Global.SetLabelText(_EnchantWeaponGradeNameLabel_04, string.Empty);
            Global.SetLabelText(_EnchantWeaponWeaponNameLabel_04, string.Empty);
        }
        if (this.selectManterialWeapons[4] != null)
        {
            Global.SetSpriteName(_StuffWeaponIcon_05, this.selectManterialWeapons[4].ClientSideData.Icon_Name);
            Global.SetSpriteName(_StuffWeaponIconBG_05, this.selectManterialWeapons[4].ClientSideData.IconBG_Name);

            DBC_Type_WeaponGrade type_weaponGrade = DBC_Type_WeaponGrade.GetById(this.selectManterialWeapons[4].ClientSideData.Grade);
            if (type_weaponGrade != null)
            {
                Global.SetLabelText(_EnchantWeaponGradeNameLabel_05, type_weaponGrade.Name_Eng);
            }
            else
            {
                Global.SetLabelText(_EnchantWeaponGradeNameLabel_05, string.Empty);
            }

            DBC_Type_Weapon type_weapon = DBC_Type_Weapon.GetById(this.selectManterialWeapons[4].ClientSideData.WeaponSort);
            if (type_weapon != null)
            {
                Global.SetLabelText(_EnchantWeaponWeaponNameLabel_05, type_weapon.NameENG);
            }
            else
            {
                Global.SetLabelText(_EnchantWeaponWeaponNameLabel_05, string.Empty);
            }
            nonGradedPoint += this.selectManterialWeapons[4].ClientSideData.EnchantPoint;
            needGold += this.selectManterialWeapons[4].ClientSideData.Powerup_PriceType01_Price;
        }
        else
        {
            Global.SetSpriteName(_StuffWeaponIcon_05, string.Empty);
            Global.SetSpriteName(_StuffWeaponIconBG_05, string.Empty);
            Global.SetLabelText(_EnchantWeaponGradeNameLabel_05, string.Empty);
            Global.SetLabelText(_EnchantWeaponWeaponNameLabel_05, string.Empty);
        }
        if (this.selectManterialWeapons[5] != null)
        {
            Global.SetSpriteName(_StuffWeaponIcon_06, this.selectManterialWeapons[5].ClientSideData.Icon_Name);
            Global.SetSpriteName(_StuffWeaponIconBG_06, this.selectManterialWeapons[5].ClientSideData.IconBG_Name);

            DBC_Type_WeaponGrade type_weaponGrade = DBC_Type_WeaponGrade.GetById(this.selectManterialWeapons[5].ClientSideData.Grade);
            if (type_weaponGrade != null)
            {
                Global.SetLabelText(_EnchantWeaponGradeNameLabel_06, type_weaponGrade.Name_Eng);
            }
            else
            {
                Global.SetLabelText(_EnchantWeaponGradeNameLabel_06, string.Empty);
            }


            DBC_Type_Weapon type_weapon = DBC_Type_Weapon.GetById(this.selectManterialWeapons[5].ClientSideData.WeaponSort);
            if (type_weapon != null)
            {
                Global.SetLabelText(_EnchantWeaponWeaponNameLabel_06, type_weapon.NameENG);
            }
            else
            {
                Global.SetLabelText(_EnchantWeaponWeaponNameLabel_06, string.Empty);
            }
            nonGradedPoint += this.selectManterialWeapons[5].ClientSideData.EnchantPoint;
            needGold += this.selectManterialWeapons[5].ClientSideData.Powerup_PriceType01_Price;
        }
        else
        {
            Global.SetSpriteName(_StuffWeaponIcon_06, string.Empty);
            Global.SetSpriteName(_StuffWeaponIconBG_06, string.Empty);
            Global.SetLabelText(_EnchantWeaponGradeNameLabel_06, string.Empty);
            Global.SetLabelText(_EnchantWeaponWeaponNameLabel_06, string.Empty);
        }
        // The grade preview runs only when a target exists, starting from the target's own table
        // row.
        if (graded != null)
        {
            int nextGrade = graded.Grade;
            // Each pass spends one grade's EnchantSuccessPoint and moves to the next grade's row
            // for the same WeaponSort. Example: 30 target points plus materials worth 50 and 40
            // give 120; against a threshold of 100 the grade rises by one with 20 left. The
            // comparison is strictly greater, so exactly 100 would stay at the current grade at
            // 100%. The loop stops once the row's grade reaches 10.
            while (nonGradedPoint > graded.EnchantSuccessPoint && (int)graded.Grade < 10)
            {
                nextGrade = nextGrade + 1;
                nonGradedPoint -= graded.EnchantSuccessPoint;
                // The lambda reads graded while First is still running, before the assignment
                // replaces it, so it matches the WeaponSort of the row being left.
                graded = DBC_Attribute_Weapon.First(d => d.Grade == nextGrade && d.WeaponSort == graded.WeaponSort);
            }
            DBC_Type_WeaponGrade currentTypeWeaponGrade = DBC_Type_WeaponGrade.GetById(graded.Grade);
            if (currentTypeWeaponGrade != null)
            {
                // Fraction of the next threshold already covered. Continuing the example with a
                // threshold of 150 at the new grade, 20/150 gives about 0.133, which the label
                // shows as 13 after truncation to int.
                float rate = ((float)nonGradedPoint / (float)graded.EnchantSuccessPoint);
                string gradeStringMax = string.Empty;
                // The percentage is formatted before clamping, so at grade 10 with 300 leftover
                // points against 200 the label reads 150 while the bar below stops at full.
                gradeStringMax = string.Format(Global.GetUIText(Type_UIText.UI_TEXT_291), currentTypeWeaponGrade.Name_Eng, (int)(rate * 100));
                Global.SetLabelText(_GradeDescLabel, gradeStringMax);
                // Only the slider value is capped at 1.0; the text and the point counter keep the
                // raw values.
                if (rate > 1.0f)
                {
                    rate = 1.0f;
                }
                Global.SetSliderProgress(_GradeProgressBar, rate, 0);
            }
            else
            {
                // If the grade name lookup fails, the description is blanked and the bar is
                // emptied, but the point counter and price below are still written.
                Global.SetLabelText(_GradeDescLabel, string.Empty);
                Global.SetSliderProgress(_GradeProgressBar, 0.0f, 0);
            }

            // Shows the leftover points against the threshold of the resulting grade, for example
            // 20/150.
            string progressString = string.Format("{0}/{1}", nonGradedPoint, graded.EnchantSuccessPoint);
            Global.SetLabelText(_ProgressLabel, progressString);
            // This price counts every filled slot, whereas OnEnchantWeapion charges only materials
            // that have ServerSideData.
            Global.SetLabelText(_PriceLabel, needGold.ToString());
        }
    }

    /// <summary>
    /// Hides the dialog, rewinds the lobby's 3D camera animations, clears the selections and
    /// advances the tutorial when it is on its enchant step. Unlike OnEnchantWeapion, it does not
    /// reactivate the world UI camera.
    /// </summary>
    public void OnClose()
    {
        NGUITools.SetActive(this.gameObject, false);

        SceneLobby lobby = Global.FindLobbyScene();
        if (lobby != null && lobby._Ui3DCameraRoot != null && lobby._Ui3DCameraRoot._Ui3DCameraAni != null)
        {
            lobby._Ui3DCameraRoot._Ui3DCameraAni.Reset();
            if (lobby._Ui3DCameraRoot._Ui3DCameraAni._CameraAni01 != null)
            {
                lobby._Ui3DCameraRoot._Ui3DCameraAni._CameraAni01.Reset();
            }
            if (lobby._Ui3DCameraRoot._Ui3DCameraAni._CameraTween01 != null)
            {
                lobby._Ui3DCameraRoot._Ui3DCameraAni._CameraTween01.Reset();
            }
        }

        // Clearing here means the next time the dialog is shown it starts with no target and no
        // materials.
        this.Reset();
        if(GameWeaponTutorial.Instance.IsWeaponEnchantStep())
        {
            GameWeaponTutorial.Instance.OnTouch();
        }
    }

    /// <summary>
    /// Clears the target and all six materials but leaves selectStuffSlot and the widgets
    /// untouched; the widgets are repainted by the next Setinfo. Unity also calls a method named
    /// Reset in the editor when the component is added or reset from the inspector.
    /// </summary>
    public void Reset()
    {
        this.selectEnchantedWeapon = null;
        for (int i = 0; i < 6; i++)
            this.selectManterialWeapons[i] = null;
    }

    /// <summary>
    /// Replacing the target keeps any materials already chosen, and the preview is recalculated at
    /// once.
    /// </summary>
    public void SetEnchantWeapon(ClientWeaponData weapon)
    {
        this.selectEnchantedWeapon = weapon;
        this.Setinfo();
    }

    /// <summary>
    /// Writes the weapon into the slot last chosen by a slot button and repaints. Passing null
    /// empties that slot.
    /// </summary>
    public void SetStuffWeapon(ClientWeaponData weapon)
    {
        // With no slot chosen, the weapon is dropped but the dialog still repaints. Any other slot
        // value must cast to 1 through 6, or the array index falls out of range.
        if (this.selectStuffSlot != eWeaponEnchantSlot.WEAPONENCHANTSLOT_NONE)
            this.selectManterialWeapons[(int)this.selectStuffSlot - 1] = weapon;
        this.Setinfo();
    }

    /// <summary>
    /// Sets each cached button's enabled flag and the two hint objects from the tutorial state.
    /// Outside the tutorial, and in any tutorial state other than the two handled ones, everything
    /// is enabled and both hints are hidden.
    /// </summary>
    public void SetTutorialButtonCheck()
    {
        // Missing buttons are skipped one by one, so a widget missing from the hierarchy does not
        // stop the rest from being set.
        if(!GameWeaponTutorial.Instance.IsWeaponEnchantStep())
        {
            if(this._EnchantButton != null)
            {
                this._EnchantButton.enabled = true;
            }
            if(this._CloseButton != null)
            {
                this._CloseButton.enabled = true;
            }
            if(this._StuffSymbol_01 != null)
            {
                this._StuffSymbol_01.enabled = true;
            }
            if(this._StuffSymbol_02 != null)
            {
                this._StuffSymbol_02.enabled = true;
            }
            if(this._StuffSymbol_03 != null)
            {
                this._StuffSymbol_03.enabled = true;
            }
            if(this._StuffSymbol_04 != null)
            {
                this._StuffSymbol_04.enabled = true;
            }
            if(this._StuffSymbol_05 != null)
            {
                this._StuffSymbol_05.enabled = true;
            }
            if(this._StuffSymbol_06 != null)
            {
                this._StuffSymbol_06.enabled = true;
            }
            NGUITools.SetActive(this.Tutorial, false);
            NGUITools.SetActive(this.SlotTutorial, false);
        }
        else
        {
            // In the enchant-select state only the enchant button stays enabled. Close and all six
            // slot buttons are disabled, and the main hint is shown.
            if(GameWeaponTutorial.Instance.CurrentState == eWeaponTutorialState.WEAPON_ENCHANT_SELECT)
            {
                if(this._EnchantButton != null)
                {
                    this._EnchantButton.enabled = true;
                }
                if(this._CloseButton != null)
                {
                    this._CloseButton.enabled = false;
                }
                if(this._StuffSymbol_01 != null)
                {
                    this._StuffSymbol_01.enabled = false;
                }
                if(this._StuffSymbol_02 != null)
                {
                    this._StuffSymbol_02.enabled = false;
                }
                if(this._StuffSymbol_03 != null)
                {
                    this._StuffSymbol_03.enabled = false;
                }
                if(this._StuffSymbol_04 != null)
                {
                    this._StuffSymbol_04.enabled = false;
                }
                if(this._StuffSymbol_05 != null)
                {
                    this._StuffSymbol_05.enabled = false;
                }
                if(this._StuffSymbol_06 != null)
                {
                    this._StuffSymbol_06.enabled = false;
                }
                NGUITools.SetActive(this.Tutorial, true);
                NGUITools.SetActive(this.SlotTutorial, false);
            }
            else if(GameWeaponTutorial.Instance.CurrentState == eWeaponTutorialState.WEAPON_STUFF_SLOT_SELECT)
            {
                // In the stuff-slot-select state only slot 01 is enabled; enchant, close and the
                // other five slots are disabled, and the slot hint is shown. OnStuffSlot_01 then
                // reports the touch to the tutorial.
                if(this._EnchantButton != null)
                {
                    this._EnchantButton.enabled = false;
                }
                if(this._CloseButton != null)
                {
                    this._CloseButton.enabled = false;
                }
                if(this._StuffSymbol_01 != null)
                {
                    this._StuffSymbol_01.enabled = true;
                }
                if(this._StuffSymbol_02 != null)
                {
                    this._StuffSymbol_02.enabled = false;
                }
                if(this._StuffSymbol_03 != null)
                {
                    this._StuffSymbol_03.enabled = false;
                }
                if(this._StuffSymbol_04 != null)
                {
                    this._StuffSymbol_04.enabled = false;
                }
                if(this._StuffSymbol_05 != null)
                {
                    this._StuffSymbol_05.enabled = false;
                }
                if(this._StuffSymbol_06 != null)
                {
                    this._StuffSymbol_06.enabled = false;
                }
                NGUITools.SetActive(this.Tutorial, false);
                NGUITools.SetActive(this.SlotTutorial, true);
            }
            else
            {
                // Any other state inside the tutorial's enchant step enables every button and
                // hides both hints, the same as outside the tutorial.
                if(this._EnchantButton != null)
                {
                    this._EnchantButton.enabled = true;
                }
                if(this._CloseButton != null)
                {
                    this._CloseButton.enabled = true;
                }
                if(this._StuffSymbol_01 != null)
                {
                    this._StuffSymbol_01.enabled = true;
                }
                if(this._StuffSymbol_02 != null)
                {
                    this._StuffSymbol_02.enabled = true;
                }
                if(this._StuffSymbol_03 != null)
                {
                    this._StuffSymbol_03.enabled = true;
                }
                if(this._StuffSymbol_04 != null)
                {
                    this._StuffSymbol_04.enabled = true;
                }
                if(this._StuffSymbol_05 != null)
                {
                    this._StuffSymbol_05.enabled = true;
                }
                if(this._StuffSymbol_06 != null)
                {
                    this._StuffSymbol_06.enabled = true;
                }
                NGUITools.SetActive(this.Tutorial, false);
                NGUITools.SetActive(this.SlotTutorial, false);
            }
        }
    }
}
