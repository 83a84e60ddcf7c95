/*
 * Fills one shared reward popup with the details of a single reward and, for weapon rewards, lets
 * the player ask the server to equip the new weapon. ShowRewardInfoUI tests the fields of a
 * RewardItem in a fixed order and passes the first non-empty one to a Show method. Each Show
 * method activates the popup, switches its sprites on or off by object name, writes its labels by
 * object name and sets the equip button state through URewardBtnMng. ShowWeaponUI stores the
 * matching character and the new weapon's UID in fields, and OnEquipClick later reads them to
 * build the equip request.
 */
using System;
using Protocol;
using UnityEngine;
using System.Linq;
using System.Linq.Expressions;

/// <summary>
/// Holds the popup root and the weapon-equip context between a Show call and a button click. The
/// popup is not reset before drawing, so each Show method writes every label and sprite it handles
/// on each call. A label that a method's switch does not name keeps the text the previous reward
/// left in it.
/// </summary>
public class RewardInfo
{
    /// <summary>
    /// Set only by ShowWeaponUI, to the first character in the player's list whose class equals the
    /// weapon's usage class, or null when none matches. The other Show methods and the item method
    /// leave it as it is, so it keeps referring to the last weapon shown through ShowWeaponUI.
    /// </summary>
    private ClientCharacterData mEquipInfo           = null;
    /// <summary>
    /// UID of the weapon most recently passed to ShowWeaponUI. It is sent as the weapon to equip,
    /// and it is compared with the matched character's EquipWeaponDetail so that no request is sent
    /// for a weapon that character already wears.
    /// </summary>
    private ulong               mWeaponUID           = 0;
    /// <summary>
    /// Popup root that every Show method draws into. ShowRewardInfoUI fills it from the lobby scene
    /// on first use, but ShowItemRewardInfoUI reads it directly, so a caller going straight to that
    /// method has to assign UI first or the GetComponent call on it hits a null reference.
    /// </summary>
    private GameObject          mUI                  = null;


    public GameObject UI
    {
        set { this.mUI = value; }
        get { return this.mUI; }
    }

    /// <summary>
    /// Sends an equip request for the weapon last shown by ShowWeaponUI, for the character that
    /// ShowWeaponUI matched by class. Nothing is sent when no character matched, or when that
    /// character's equipped weapon UID already equals mWeaponUID.
    /// </summary>
    public void OnEquipClick()
    {
        // Null when no weapon has been shown yet, or when the last weapon's usage class matched
        // none of the player's characters.
        if (null ==  this.mEquipInfo)
            return;

        if (this.mEquipInfo.PacketCharacterData.EquipWeaponDetail == this.mWeaponUID)
            return;

        // Only the request is sent here. The equipped state in mEquipInfo.PacketCharacterData.EquipWeaponDetail is not changed
        // locally, so the duplicate check above depends on the game data being updated from the
        // reply.
        GameNetSendWrapperManager.Instance.SendNewWeaponEquip(this.mEquipInfo.CharacterData.ID, this.mWeaponUID);
        return;
    }

    /// <summary>
    /// Picks what to show for one reward by testing its fields in this order: crystal, character,
    /// weapon, artifact, item, gold, then artifact slot. Only the first match is shown, so a reward
    /// with RewardCrystal 50 and RewardGold 1000 displays the crystal and ignores the gold. The
    /// result is true when a branch was taken and false when none applies. It does not report
    /// whether the chosen Show method found its table record, because those methods return early
    /// without activating the popup.
    /// </summary>
    public bool ShowRewardInfoUI(RewardItem item)
    {
        // The popup root is bound once, on the first call, to the lobby scene's lConfirmEquip. A
        // value assigned earlier through UI is kept.
        if (null == this.UI)
            this.UI = Global.FindLobbyScene().lConfirmEquip;

        // The title is written before any reward field is tested, so it changes even when the
        // method ends up returning false.
        GameObject Title = Global.FindChild(this.UI, "Title");
        if (null != Title)
        {
            // Only the first UILabel under Title is used. Nothing happens when the Title child or
            // its label is missing.
            UILabel titleLabel = Title.GetComponentInChildren<UILabel>();
            if (null != titleLabel)
                titleLabel.text = Global.GetUIText(Type_UIText.UI_TEXT_278);
        }

        if (0 != item.RewardCrystal)
        {
            ShowCrystalUI(item.RewardCrystal, item.RewardType);
            return true;
        }

        // A character reward needs both a nonzero id and its character data, although only the id
        // is passed on and used for the table lookup.
        if (0 != item.RewardCharacterId && null != item.RewardCharacterData)
        {
            ShowRewardCharacterUI(item.RewardCharacterId, item.RewardType);
            return true;
        }

        if (null != item.RewardWeaponDetail)
        {
            ShowWeaponUI(item.RewardWeaponDetail, item.RewardType);
            return true;
        }

        if (null != item.RewardArtifactData)
        {
            ShowArtifactUI(item.RewardArtifactData.ID, item.RewardType);
            return true;
        }

        // Both the id and the count must be nonzero. A reward with an item id and a count of 0
        // falls through to the gold check.
        if (0 != item.RewardItemId && 0 != item.RewardItemCount)
        {
            ShowItemRewardInfoUI(item.RewardItemId, item.RewardItemCount, item.RewardType);
            return true;
        }

        if (0 != item.RewardGold)
        {
            ShowGoldUI(item.RewardGold, item.RewardType);
            return true;
        }

        // Artifact slot rewards open a message box instead of the popup. Only the second and third
        // slot reward types are handled. A slot reward of any other type falls through, and the
        // method returns false.
        if (null != item.ArtifactSlotData && item.ArtifactSlotData.Count > 0)
        {
            if (item.RewardType == ItemRewardType.SecondArtifactSlot)
            {
                // Pressing OK in the message box closes the popup through OnMsgBtn.
                UCommonMessageBoxTypeA.Instance.SendMsg(Global.GetUIText(Type_UIText.UI_TEXT232), UCommonMessageBoxTypeA.eMessageType.Message_OK, OnMsgBtn);
                return true;
            }

            if (item.RewardType == ItemRewardType.ThirdArtifactSlot)
            {
                UCommonMessageBoxTypeA.Instance.SendMsg(Global.GetUIText(Type_UIText.UI_TEXT233), UCommonMessageBoxTypeA.eMessageType.Message_OK, OnMsgBtn);
                return true;
            }
        }

        return false;
    }

    #region [ <Main Menu> RewardUI, Main Menu - GAMBLE GACHA REWARD]

    /// <summary>
    /// Callback for the slot message boxes. The button result is ignored, and the current popup is
    /// closed through PopupManager in every case.
    /// </summary>
    void OnMsgBtn(bool result)
    {
        PopupManager.Instance.OnClose();
    }

    /// <summary>
    /// Shows a weapon reward and prepares OnEquipClick. The weapon record is looked up by
    /// weaponDetail.ID, and when it is missing the method returns before the popup is activated and
    /// before the fields are touched. All drawing and both field updates sit inside the check for
    /// the Msg child. Without that child, the popup is activated but left unfilled, and mEquipInfo
    /// and mWeaponUID keep their previous values.
    /// </summary>
    void ShowWeaponUI(WeaponDetail weaponDetail, ItemRewardType rewardtype)
    {
		DBC_Attribute_Weapon weaponAttribute = DBC_Attribute_Weapon.GetById(weaponDetail.ID);
		if (null == weaponAttribute)
			return;

		NGUITools.SetActive(this.UI, true);

		GameObject Msg = Global.FindChild(this.UI, "Msg");
		if (null != Msg) {
			// The character preview object is hidden because this reward is drawn as an icon.
			// ShowRewardCharacterUI and the item method switch the same object back on for model
			// rewards.
			GameObject obj = Global.FindChild (Msg, "Character_Texture");
			if (null != obj) obj.SetActive (false);

			// GetComponentsInChildren also returns a component on Msg itself, and it still finds
			// sprites whose enabled flag was cleared by an earlier reward. For this reason, each
			// branch sets enabled explicitly instead of relying on the state the last reward left.
			UISprite[] sprits = Msg.GetComponentsInChildren<UISprite> ();
			foreach (UISprite sp in sprits) {
				if (sp.name.Equals ("Item_Sprite")) {
					sp.enabled = true;
					sp.spriteName = weaponAttribute.Icon_Name;

					// The sound plays only when the icon sprite carries a TweenRotation. Resetting
					// the tween before Toggle makes every reward start the spin from its beginning
					// state.
					TweenRotation tween = sp.GetComponent<TweenRotation> ();
					if (null != tween) {
						GameSoundManager.Instance.PlaySFX ("UI_GiveItem", false);

						tween.ResetToBeginning ();
						tween.Toggle ();
					}
				} else if (sp.name.Equals ("Item_Grade")) {
					sp.enabled = true;
				} else if (sp.name.Equals ("Msg")) {
					sp.enabled = true;
				}
			}




            // 아이템을 착용 중인가?
            mEquipInfo = null;
            // Find returns the first character whose class equals the weapon's usage class, or
            // null. When several characters share that class, the first one in list order is the
            // one whose weapon is compared here and replaced by OnEquipClick.
            if ( null != PlayerInfo.Instance.clientCharactorList.Find(d => d.CharacterData.Class == weaponAttribute.UsageClass) )
                mEquipInfo = PlayerInfo.Instance.clientCharactorList.Find(d => d.CharacterData.Class == weaponAttribute.UsageClass);

            // Stays null when no character matched, when the matched character has no packet data,
            // or when GetClientWeaponData yields null for the equipped UID. In each of these cases
            // the current weapon drops out of the damage comparison below.
            ClientWeaponData curWeaponInfo = null;
            if( null != mEquipInfo && null != mEquipInfo.PacketCharacterData )
                curWeaponInfo = PlayerInfo.Instance.GetClientWeaponData(mEquipInfo.PacketCharacterData.EquipWeaponDetail);
            
            // Stored even when mEquipInfo is null, but OnEquipClick only uses it after a character
            // has matched.
            mWeaponUID = weaponDetail.UID;

			// Labels are found only under active objects and matched by their object name.
			// Renaming one in the prefab stops it from being updated, and names not listed in the
			// switch are left untouched.
			UILabel[] label = Msg.GetComponentsInChildren<UILabel>();
			for (int i = 0; i < label.Length; i++) {
                switch (label[i].name)
                {
                    case "Name_Label":
                        // The name label shows the name of the weapon type, looked up in
                        // DBC_Type_Weapon by WeaponSort, not a name taken from the weapon record
                        // itself. A missing type clears the label.
                        DBC_Type_Weapon weapon_type = DBC_Type_Weapon.GetById(weaponAttribute.WeaponSort);
                        if (null != weapon_type) {
                            label[i].text = weapon_type.NameENG;
                        }
                        else {                            
						    label[i].text = string.Empty;
                        }
                        break;
                    case "Kind_Label":
                        // The difference starts as the full base damage and is replaced by new
                        // minus current only when the current weapon's data was found. New 120
                        // against current 100 gives "120(+20)". New 80 against current 100 gives
                        // "80(-20)", with the minus coming from the number in the third format. A
                        // matched character whose current weapon was not found gives "120(+120)".
                        int basic_Damage_Diff = weaponAttribute.Basic_Damage;
                        if (null != curWeaponInfo)
                        {
                            basic_Damage_Diff = weaponAttribute.Basic_Damage - curWeaponInfo.ClientSideData.Basic_Damage;
                        }

                        // With no character of the weapon's class there is nothing to compare
                        // against, so only the base damage follows the label text.
                        if (null == mEquipInfo)
                        {
                            label[i].text = string.Format("{0} {1}", Global.GetUIText (Type_UIText.UI_TEXT_107), weaponAttribute.Basic_Damage);
                        }
                        else if (basic_Damage_Diff >= 0)
                        {
                            label[i].text = string.Format("{0} {1}(+{2})", Global.GetUIText (Type_UIText.UI_TEXT_107), weaponAttribute.Basic_Damage, basic_Damage_Diff);
                        }
                        else
                        {
                            label[i].text = string.Format("{0} {1}({2})", Global.GetUIText (Type_UIText.UI_TEXT_107), weaponAttribute.Basic_Damage, basic_Damage_Diff);
                        }
                        break;
                    case "Weapon_Detail_Label":
                        label[i].text = weaponAttribute.Specialty_Script_Eng;
                        break;
                    // Stage rewards format UI_TEXT_81 with a text naming the reward kind. Each
                    // named reward type below formats UI_TEXT_80 with its own text. Every other
                    // reward type leaves stringName empty, which clears the title.
                    case "TitleLabel":
                        string stringName = string.Empty;
                        if (rewardtype == ItemRewardType.Stage)                        
                            stringName = string.Format (Global.GetUIText (Type_UIText.UI_TEXT_81), Global.GetUIText (Type_UIText.LOBBY_05));                        
                        else
                        {
                            switch (rewardtype)
                            {
                                case ItemRewardType.Eri:                                
                                    stringName = string.Format (Global.GetUIText (Type_UIText.UI_TEXT_80), Global.GetUIText (Type_UIText.UI_TEXT_209));
                                    break;

                                case ItemRewardType.Kael:                                
                                    stringName = string.Format (Global.GetUIText (Type_UIText.UI_TEXT_80), Global.GetUIText (Type_UIText.UI_TEXT_210));
                                    break;
                                                            
                                case ItemRewardType.Victoria:
                                    stringName = string.Format (Global.GetUIText (Type_UIText.UI_TEXT_80), Global.GetUIText (Type_UIText.UI_TEXT_211));      
                                    break;
                                                            
                                case ItemRewardType.Zaha:    
                                    stringName = string.Format (Global.GetUIText (Type_UIText.UI_TEXT_80), Global.GetUIText (Type_UIText.UI_TEXT_212));
                                    break;
                                    
                                case ItemRewardType.Zyden:
                                    stringName = string.Format (Global.GetUIText (Type_UIText.UI_TEXT_80), Global.GetUIText (Type_UIText.UI_TEXT_213));
                                    break;
                                    
                                case ItemRewardType.MaxLevel:                                
                                    stringName = string.Format(Global.GetUIText(Type_UIText.UI_TEXT_80), Global.GetUIText(Type_UIText.UI_TEXT_214));
                                    break;
                                    
                                default:
                                    break;
                            }
                        }   
                        label[i].text = stringName;
                        break;
                }
			}

			// The grade background is set after the sprite loop, which only enabled the Item_Grade
			// sprite. Its sprite name comes from the weapon's IconBG_Name.
			GameObject Item_Grade = Global.FindChild (Msg, "Item_Grade");
			if (null != Item_Grade) {
				UISprite gradeSprite = Item_Grade.GetComponent<UISprite> ();
				if (null != gradeSprite) {
					gradeSprite.spriteName = weaponAttribute.IconBG_Name;
				}
			}


            // This is the only Show method that can enable the equip button. The button is enabled
            // when HasSameWeapon reports the weapon id and disabled otherwise.
            URewardBtnMng script = this.UI.GetComponent<URewardBtnMng>();
            if (null != weaponAttribute)
            {
                if (PlayerInfo.Instance.HasSameWeapon(weaponAttribute.ID))
                {
                    script.SetWeaponEquipButtonEnable();
                }
                else
                {
                    script.SetWeaponEquipButtonDisable();
                }
            }
		}
        }

    /// <summary>
    /// Shows an artifact reward looked up by id. A missing record returns before the popup is
    /// activated. The equip button is disabled right away, before the Msg child is checked, so it
    /// is off even when the popup cannot be filled.
    /// </summary>
    void ShowArtifactUI(int id, ItemRewardType rewardtype)
		{
        DBC_Attribute_Artifact data = DBC_Attribute_Artifact.GetById(id);
        if (null == data)
            return;

        NGUITools.SetActive(this.UI, true);

        URewardBtnMng script = this.UI.GetComponent<URewardBtnMng>();
        if (null != script)
        {
            script.SetWeaponEquipButtonDisable();
        }

        GameObject Msg = Global.FindChild(this.UI, "Msg");
        if (null != Msg)
        {
            GameObject obj = Global.FindChild(Msg, "Character_Texture");
            if (null != obj) obj.SetActive (false);

            UISprite[] sprits = Msg.GetComponentsInChildren<UISprite>();
            foreach (UISprite sp in sprits)
            {
                if (sp.name.Equals("Item_Sprite"))
                {
                    // The icon comes from the artifact's Icon, and the grade background below
                    // comes from its Icon_Base.
                    sp.spriteName = data.Icon;
                    sp.enabled = true;

                    TweenRotation tween = sp.GetComponent<TweenRotation>();
                    if (null != tween)
                    {
                        tween.ResetToBeginning();
                        tween.Toggle();
                        GameSoundManager.Instance.PlaySFX ("UI_GiveItem", false);
                    }
                }
                else if (sp.name.Equals("Item_Grade"))
                {
                    sp.enabled = true;
                }
                else if (sp.name.Equals("Msg"))
                {
                    sp.enabled = true;
                }
            }

            GameObject Item_Grade = Global.FindChild(Msg, "Item_Grade");
            if (null != Item_Grade)
            {
                UISprite gradeSprite = Item_Grade.GetComponent<UISprite>();
                if (null != gradeSprite)
                {
                    gradeSprite.spriteName = data.Icon_Base;
                }
            }

            UILabel[] label = Msg.GetComponentsInChildren<UILabel>();
            for (int i = 0; i < label.Length; i++)
            {
                switch (label[i].name)
                {                    
                    // Cleared because it may still hold the description of an earlier weapon
                    // reward.
                    case "Weapon_Detail_Label":
                        label[i].text = string.Empty;
                        break;

                    case "Kind_Label":
                        // Builds the effect text as an optional class line followed by up to two
                        // skill-factor entries. Oper sets each entry's form: 4 gives "+N%", 1
                        // gives "+N", 5 gives "-N%" and 2 gives "-N"; any other value adds
                        // nothing. The two entries are joined with no separator, so factors F and
                        // G with Oper01 4, Skill_Value01 10, Oper02 2 and Skill_Value02 5 give "F
                        // +10%G -5".
                        string labelString = string.Empty;
                        if(0 != data.ApplyChar)
                        {
                            // The class line is added only when ApplyChar is nonzero and the class
                            // table has that id. It ends with a newline, so the factor entries
                            // start on the next line.
                            DBC_Type_Class class_data = DBC_Type_Class.GetById(data.ApplyChar);                        
                            if(null != class_data)
                            {
                                labelString += "[" + class_data.Name_Eng + "]" + "\n";
                            }
                        }

                        if(0 != data.Artifact_SkillFactor01)
                        {
                            // An entry is written only when its factor id is nonzero and found in
                            // DBC_Type_Artifact_SkillFactor. The entry shows that row's Name_Eng
                            // and the matching Skill_Value.
                            DBC_Type_Artifact_SkillFactor factor_data = DBC_Type_Artifact_SkillFactor.GetById(data.Artifact_SkillFactor01);
                            if(null != factor_data)
                            {
                                if(4 == data.Oper01)
                                {
                                    labelString += string.Format("{0} +{1}%", factor_data.Name_Eng, data.Skill_Value01);
                                }
                                else if(1 == data.Oper01)
                                {
                                    labelString += string.Format("{0} +{1}", factor_data.Name_Eng, data.Skill_Value01);
                                }
                                else if(5 == data.Oper01)
                                {
                                    labelString += string.Format("{0} -{1}%", factor_data.Name_Eng, data.Skill_Value01);
                                }
                                else if(2 == data.Oper01)
                                {
                                    labelString += string.Format("{0} -{1}", factor_data.Name_Eng, data.Skill_Value01);
                                }
                            }
                        }

                        // Same rules as the first factor, applied to the second factor's id,
                        // Oper02 and Skill_Value02.
                        if(0 != data.Artifact_SkillFactor02)
                        {
                            DBC_Type_Artifact_SkillFactor factor_data = DBC_Type_Artifact_SkillFactor.GetById(data.Artifact_SkillFactor02);
                            if(null != factor_data)
                            {
                                if(4 == data.Oper02)
                                {
                                    labelString += string.Format("{0} +{1}%", factor_data.Name_Eng, data.Skill_Value02);
                                }
                                else if(1 == data.Oper02)
                                {
                                    labelString += string.Format("{0} +{1}", factor_data.Name_Eng, data.Skill_Value02);
                                }
                                else if(5 == data.Oper02)
                                {
                                    labelString += string.Format("{0} -{1}%", factor_data.Name_Eng, data.Skill_Value02);
                                }
                                else if(2 == data.Oper02)
                                {
                                    labelString += string.Format("{0} -{1}", factor_data.Name_Eng, data.Skill_Value02);
                                }
                            }
                        }

                        label[i].text = labelString;
                        break;

                    case "Name_Label":
                        label[i].text = data.Name_Eng;
                        break;

                    case "TitleLabel":
                        string stringName = string.Empty;
                        // Same title rules as ShowWeaponUI, except that Stage rewards use LOBBY_07
                        // as the kind text.
                        if (rewardtype == ItemRewardType.Stage)                        
                            stringName = string.Format (Global.GetUIText (Type_UIText.UI_TEXT_81), Global.GetUIText (Type_UIText.LOBBY_07));                        
                        else
                        {
                            switch (rewardtype)
                            {
                                case ItemRewardType.Eri:                                
                                    stringName = string.Format (Global.GetUIText (Type_UIText.UI_TEXT_80), Global.GetUIText (Type_UIText.UI_TEXT_209));
                                    break;

                                case ItemRewardType.Kael:                                
                                    stringName = string.Format (Global.GetUIText (Type_UIText.UI_TEXT_80), Global.GetUIText (Type_UIText.UI_TEXT_210));
                                    break;
                                                            
                                case ItemRewardType.Victoria:
                                    stringName = string.Format (Global.GetUIText (Type_UIText.UI_TEXT_80), Global.GetUIText (Type_UIText.UI_TEXT_211));      
                                    break;
                                                            
                                case ItemRewardType.Zaha:    
                                    stringName = string.Format (Global.GetUIText (Type_UIText.UI_TEXT_80), Global.GetUIText (Type_UIText.UI_TEXT_212));
                                    break;
                                    
                                case ItemRewardType.Zyden:
                                    stringName = string.Format (Global.GetUIText (Type_UIText.UI_TEXT_80), Global.GetUIText (Type_UIText.UI_TEXT_213));
                                    break;
                                    
                                case ItemRewardType.MaxLevel:                                
                                    stringName = string.Format(Global.GetUIText(Type_UIText.UI_TEXT_80), Global.GetUIText(Type_UIText.UI_TEXT_214));
                                    break;
                                    
                                default:
                                    break;
                            }
                        }   
                        label[i].text = stringName;
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Shows a character reward as a 3D model instead of an icon. The character record is looked up
    /// by id, and a missing record returns before the popup is activated. The model is instantiated
    /// from "Prefabs/Player/" plus the record's Prefab_Name at the Pos child of the
    /// RewardChracterCamera object. Each call creates a new instance, and this class does not
    /// destroy earlier ones.
    /// </summary>
    void ShowRewardCharacterUI(int id, ItemRewardType rewardtype)
    {
        DBC_Attribute_Char data = DBC_Attribute_Char.GetById(id);
        if (null == data)
            return;

        NGUITools.SetActive(this.UI, true);

        URewardBtnMng script = this.UI.GetComponent<URewardBtnMng>();
        if (null != script)
        {
            script.SetWeaponEquipButtonDisable();
        }

        GameObject Msg = Global.FindChild(this.UI, "Msg");
        if (null != Msg)
        {
            GameObject obj = Global.FindChild(Msg, "Character_Texture");
            // Turns on the preview object that the icon-based methods switch off.
            if (null != obj) obj.SetActive (true);

            // GameObject.Find only finds active objects. If the camera object is inactive or
            // missing, no model is created, and the icon sprites are not hidden either, because
            // the sprite loop sits inside this check.
            GameObject cameraObj = GameObject.Find ("RewardChracterCamera");
            if (null != cameraObj) {
                GameObject posObj = Global.FindChild (cameraObj, "Pos");

                if( null != posObj ) {
                    string resPath = "Prefabs/Player/" + data.Prefab_Name;
				    GameObject obj3d = Global.InstantiatePrefab (resPath);
				    if (null != obj3d) {

                        // Copying the position and rotation of Pos places the model where the
                        // reward camera is set up to view it.
                        obj3d.transform.position = posObj.transform.position;
                        obj3d.transform.rotation = posObj.transform.rotation;


					    PlayerActor pcActor = obj3d.GetComponent<PlayerActor>();
                        if( null != pcActor ) {
							// The dance animation is set only when the prefab carries a
							// PlayerActor.
							pcActor.SetAni( PlayerActor.State.DANCE );
					    }
				    }
				    
                }
			    
                UISprite[] sprits = Msg.GetComponentsInChildren<UISprite>();


                // Only the icon and grade sprites are switched off. The Msg sprite keeps whatever
                // enabled state the previous reward left.
                foreach (UISprite sp in sprits)
			    {
				    if (sp.name.Equals("Item_Sprite"))
				    {
                        sp.enabled = false;
				    }
				     else if (sp.name.Equals("Item_Grade"))
				    {
                        sp.enabled = false;
				    }


			    }
            }


            UILabel[] label = Msg.GetComponentsInChildren<UILabel>();
            for (int i = 0; i < label.Length; i++)
            {
                switch(label[i].name)
                {
                    // Only this method in the class writes Grade_Label. After a character reward,
                    // the label stays empty for the rewards that follow.
                    case "Grade_Label":
                        label[i].text = string.Empty;
                        break;
                    case "Weapon_Detail_Label":
                        label[i].text = string.Empty;
                        break;
                    case "Kind_Label":
                        // Uses the same kind text that the item method shows for Item_Type 1 and
                        // 2.
                        label[i].text = Global.GetUIText(Type_UIText.InGAME_TEXT_13);
                        break;
                    case "Name_Label":
                        label[i].text = data.Name_Eng;
                        break;
                    case "TitleLabel":
                        string stringName = string.Empty;
                        // Same title rules as ShowWeaponUI, except that Stage rewards use
                        // UI_TEXT_215 as the kind text.
                        if (rewardtype == ItemRewardType.Stage)                        
                            stringName = string.Format (Global.GetUIText (Type_UIText.UI_TEXT_81), Global.GetUIText (Type_UIText.UI_TEXT_215));                        
                        else
                        {
                            switch (rewardtype)
                            {
                                case ItemRewardType.Eri:                                
                                    stringName = string.Format (Global.GetUIText (Type_UIText.UI_TEXT_80), Global.GetUIText (Type_UIText.UI_TEXT_209));
                                    break;

                                case ItemRewardType.Kael:                                
                                    stringName = string.Format (Global.GetUIText (Type_UIText.UI_TEXT_80), Global.GetUIText (Type_UIText.UI_TEXT_210));
                                    break;
                                                            
                                case ItemRewardType.Victoria:
                                    stringName = string.Format (Global.GetUIText (Type_UIText.UI_TEXT_80), Global.GetUIText (Type_UIText.UI_TEXT_211));      
                                    break;
                                                            
                                case ItemRewardType.Zaha:    
                                    stringName = string.Format (Global.GetUIText (Type_UIText.UI_TEXT_80), Global.GetUIText (Type_UIText.UI_TEXT_212));
                                    break;
                                    
                                case ItemRewardType.Zyden:
                                    stringName = string.Format (Global.GetUIText (Type_UIText.UI_TEXT_80), Global.GetUIText (Type_UIText.UI_TEXT_213));
                                    break;
                                    
                                case ItemRewardType.MaxLevel:                                
                                    stringName = string.Format(Global.GetUIText(Type_UIText.UI_TEXT_80), Global.GetUIText(Type_UIText.UI_TEXT_214));
                                    break;
                                    
                                default:
                                    break;
                            }
                        }   
                        label[i].text = stringName;
                        break;                        
                }
            }
        }
    }

    /// <summary>
    /// Shows a crystal amount. There is no table lookup, so the popup is always activated. The
    /// equip button is disabled, and fixed sprite names are used for the icon and its background.
    /// </summary>
    void ShowCrystalUI(int count, ItemRewardType rewardtype)
    {
        NGUITools.SetActive(this.UI, true);

        URewardBtnMng script = this.UI.GetComponent<URewardBtnMng>();
        if (null != script)
        {
            script.SetWeaponEquipButtonDisable();
        }

        GameObject Msg = Global.FindChild(this.UI, "Msg");
        if (null != Msg)
        {
            // Switches the preview object off again after a model reward has turned it on.
            GameObject obj = Global.FindChild(Msg, "Character_Texture");
            if (null != obj) obj.SetActive (false);

            UISprite[] sprits = Msg.GetComponentsInChildren<UISprite>();
            foreach (UISprite sp in sprits)
            {
                if (sp.name.Equals("Item_Sprite"))
                {
                    sp.spriteName = "Icon_sendbox_crystal2";
                    sp.enabled = true;

                    TweenRotation tween = sp.GetComponent<TweenRotation>();
                    if (null != tween)
                    {
                        tween.ResetToBeginning();
                        tween.Toggle();
                        GameSoundManager.Instance.PlaySFX ("UI_GiveItem", false);
                    }
                }
                else if (sp.name.Equals("Item_Grade"))
                {
                    // ShowGoldUI and the fallback branch of the item method use the same
                    // background sprite name.
                    sp.spriteName = "Gamble_Open";
                    sp.enabled = true;
                }
                else if (sp.name.Equals("Msg"))
                {
                    sp.enabled = true;
                }
            }

            UILabel[] label = Msg.GetComponentsInChildren<UILabel>();
            for (int i = 0; i < label.Length; i++)
            {
                switch (label[i].name)
                {
                    case "Weapon_Detail_Label":
                        label[i].text = string.Empty;
                        break;
                    case "Kind_Label":
                        label[i].text = string.Empty;
                        break;
                    case "Name_Label":
                        // UI_TEXT_110 is used as a format string, with the crystal amount as its
                        // only argument.
                        label[i].text = string.Format (Global.GetUIText (Type_UIText.UI_TEXT_110), count);
                        break;
                    case "TitleLabel":
                        string stringName = string.Empty;
                        // Same title rules as ShowWeaponUI, except that Stage rewards use
                        // CRYSTAL_TITLE_01 as the kind text.
                        if (rewardtype == ItemRewardType.Stage)                        
                            stringName = string.Format (Global.GetUIText (Type_UIText.UI_TEXT_81), Global.GetUIText (Type_UIText.CRYSTAL_TITLE_01));                        
                        else
                        {
                            switch (rewardtype)
                            {
                                case ItemRewardType.Eri:                                
                                    stringName = string.Format (Global.GetUIText (Type_UIText.UI_TEXT_80), Global.GetUIText (Type_UIText.UI_TEXT_209));
                                    break;

                                case ItemRewardType.Kael:                                
                                    stringName = string.Format (Global.GetUIText (Type_UIText.UI_TEXT_80), Global.GetUIText (Type_UIText.UI_TEXT_210));
                                    break;
                                                            
                                case ItemRewardType.Victoria:
                                    stringName = string.Format (Global.GetUIText (Type_UIText.UI_TEXT_80), Global.GetUIText (Type_UIText.UI_TEXT_211));      
                                    break;
                                                            
                                case ItemRewardType.Zaha:    
                                    stringName = string.Format (Global.GetUIText (Type_UIText.UI_TEXT_80), Global.GetUIText (Type_UIText.UI_TEXT_212));
                                    break;
                                    
                                case ItemRewardType.Zyden:
                                    stringName = string.Format (Global.GetUIText (Type_UIText.UI_TEXT_80), Global.GetUIText (Type_UIText.UI_TEXT_213));
                                    break;
                                    
                                case ItemRewardType.MaxLevel:                                
                                    stringName = string.Format(Global.GetUIText(Type_UIText.UI_TEXT_80), Global.GetUIText(Type_UIText.UI_TEXT_214));
                                    break;
                                    
                                default:
                                    break;
                            }
                        }   
                        label[i].text = stringName;
                        break;
                }
            }
        }
    }        

    /// <summary>
    /// Shows a gold reward. The amount text comes from Global.FormatWithComma, followed by the gold
    /// title string.
    /// </summary>
    void ShowGoldUI(int count, ItemRewardType rewardtype)
    {
        // Like ShowCrystalUI, there is no lookup and the popup is always shown. Only the icon, the
        // amount text and the Stage title text differ.
        NGUITools.SetActive(this.UI, true);

        URewardBtnMng script = this.UI.GetComponent<URewardBtnMng>();
        if (null != script)
        {
            script.SetWeaponEquipButtonDisable();
        }

        GameObject Msg = Global.FindChild(this.UI, "Msg");
        if (null != Msg)
        {

            GameObject obj = Global.FindChild(Msg, "Character_Texture");
            if (null != obj) obj.SetActive (false);

            UISprite[] sprits = Msg.GetComponentsInChildren<UISprite>();
            foreach (UISprite sp in sprits)
            {
                if (sp.name.Equals("Item_Sprite"))
                {
                    sp.spriteName = "Icon_sendbox_coin2";
                    sp.enabled = true;

                    TweenRotation tween = sp.GetComponent<TweenRotation>();
                    if (null != tween)
                    {
                        tween.ResetToBeginning();
                        tween.Toggle();
                        GameSoundManager.Instance.PlaySFX ("UI_GiveItem", false);
                    }
                }
                else if (sp.name.Equals("Item_Grade"))
                {
                    sp.spriteName = "Gamble_Open";
                    sp.enabled = true;
                }
                else if (sp.name.Equals("Msg"))
                {
                    sp.enabled = true;
                }
            }

            UILabel[] label = Msg.GetComponentsInChildren<UILabel>();
            for (int i = 0; i < label.Length; i++)
            {
                switch (label[i].name)
                {
                    case "Weapon_Detail_Label":
                        label[i].text = string.Empty;
                        break;
                    case "Kind_Label":
                        label[i].text = string.Empty;
                        break;
                    case "Name_Label":
                        // The formatted amount and the gold title text are joined by a single
                        // space.
                        label[i].text = Global.FormatWithComma(count) + " " + Global.GetUIText (Type_UIText.GOLD_TITLE_01);
                        break;
                    case "TitleLabel":
                        string stringName = string.Empty;
                        // Stage rewards use GOLD_TITLE_01, the same text that follows the amount
                        // in the name label.
                        if (rewardtype == ItemRewardType.Stage)                        
                            stringName = string.Format (Global.GetUIText (Type_UIText.UI_TEXT_81), Global.GetUIText (Type_UIText.GOLD_TITLE_01));                        
                        else
                        {
                            switch (rewardtype)
                            {
                                case ItemRewardType.Eri:                                
                                    stringName = string.Format (Global.GetUIText (Type_UIText.UI_TEXT_80), Global.GetUIText (Type_UIText.UI_TEXT_209));
                                    break;

                                case ItemRewardType.Kael:                                
                                    stringName = string.Format (Global.GetUIText (Type_UIText.UI_TEXT_80), Global.GetUIText (Type_UIText.UI_TEXT_210));
                                    break;
                                                            
                                case ItemRewardType.Victoria:
                                    stringName = string.Format (Global.GetUIText (Type_UIText.UI_TEXT_80), Global.GetUIText (Type_UIText.UI_TEXT_211));      
                                    break;
                                                            
                                case ItemRewardType.Zaha:    
                                    stringName = string.Format (Global.GetUIText (Type_UIText.UI_TEXT_80), Global.GetUIText (Type_UIText.UI_TEXT_212));
                                    break;
                                    
                                case ItemRewardType.Zyden:
                                    stringName = string.Format (Global.GetUIText (Type_UIText.UI_TEXT_80), Global.GetUIText (Type_UIText.UI_TEXT_213));
                                    break;
                                    
                                case ItemRewardType.MaxLevel:                                
                                    stringName = string.Format(Global.GetUIText(Type_UIText.UI_TEXT_80), Global.GetUIText(Type_UIText.UI_TEXT_214));
                                    break;
                                    
                                default:
                                    break;
                            }
                        }   
                        label[i].text = stringName;
                        break;
                }
            }
        }
    }

    #endregion

    #region [ <Game Result Scene> RewardUI, InGame - LUCKYBOX REWARD]

    /// <summary>
    /// Shows a reward given as an item id and count, as a model for some item types and as an icon
    /// otherwise. It returns false only when the item record is missing, before the popup is
    /// touched. Once the record is found it returns true, even when the Msg child is absent and
    /// nothing is filled. It never sets mEquipInfo or mWeaponUID and always disables the equip
    /// button.
    /// </summary>
    public bool ShowItemRewardInfoUI(int item_id, int item_count, ItemRewardType rewardtype)
    {
        DBC_Item item_info = DBC_Item.GetById(item_id);
        if (null == item_info)
            return false;

		NGUITools.SetActive(this.UI, true);

        URewardBtnMng script = this.UI.GetComponent<URewardBtnMng>();
        if (null != script)
        {
            script.SetWeaponEquipButtonDisable();
        }

        GameObject Msg = Global.FindChild(this.UI, "Msg");
        if (null == Msg)
            return true;

		// The item's RefID is looked up in four tables at once. Item_Type decides which result is
		// used, and any of them may be null when the RefID belongs to another table.
		DBC_Attribute_Pet pet = DBC_Attribute_Pet.GetById(item_info.RefID);
		DBC_Attribute_Char ch = DBC_Attribute_Char.GetById(item_info.RefID);
		DBC_Attribute_Artifact artifactAttribute = DBC_Attribute_Artifact.GetById(item_info.RefID);
		DBC_Attribute_Weapon weaponAttribute = DBC_Attribute_Weapon.GetById(item_info.RefID);
		UISprite[] sprits = Msg.GetComponentsInChildren<UISprite> ();
        // Item_Type 1 and 2 are shown as models, the way ShowRewardCharacterUI shows characters.
        // Every other type is shown as an icon sprite.
        if (item_info.Item_Type == 2 || item_info.Item_Type == 1) {
            foreach (UISprite sp in sprits) {
				if (sp.name.Equals ("Item_Sprite")) 
                    sp.enabled = false;
				else if (sp.name.Equals ("Item_Grade")) 
                    sp.enabled = false;
			}

			GameObject obj = Global.FindChild (Msg, "Character_Texture");
			if (null != obj) obj.SetActive (true);

            GameObject cameraObj = GameObject.Find ("RewardChracterCamera");
            if (null != cameraObj) {
                GameObject posObj = Global.FindChild (cameraObj, "Pos");

                if( null != posObj ) {
					GameObject itemObj = null;
					string resPath = string.Empty;

					// For Item_Type 2 the path is built from the pet record under "Prefabs/Pet/".
					// For Item_Type 1 it is built from the character record under
					// "Prefabs/Player/".
					if (item_info.Item_Type == 2) {
						if (null != pet) 
							resPath = "Prefabs/Pet/" + pet.Prefab_Name;
					} else {
						if (null != ch) 
							resPath = "Prefabs/Player/" + ch.Prefab_Name;
					}
					itemObj = Global.InstantiatePrefab (resPath);

				    if (null != itemObj) {
					    itemObj.transform.position = posObj.transform.position;
						itemObj.transform.rotation = posObj.transform.rotation;

						// Both actor components are checked because the prefab can come from
						// either folder. The dance state is set on whichever component is present.
						PlayerActor pcActor = itemObj.GetComponent<PlayerActor>();
						if( null != pcActor ) {
							pcActor.SetAni( PlayerActor.State.DANCE );
						}

						PetActor petActor = itemObj.GetComponent<PetActor>();
						if (null != petActor) 
							petActor.SetAnimationIndex (PetActor.Pet_State.DANCE);
					}
				}
			}
        } else {
			GameObject obj = Global.FindChild (Msg, "Character_Texture");
			if (null != obj) obj.SetActive (false);


            foreach ( UISprite sp in sprits )
		    {
			    if( sp.name.Equals("Item_Sprite") )
			    {
                    sp.enabled = true;

                    // Icon2 is used when it is set. Icon is used only when Icon2 is null or empty.
                    if (false == string.IsNullOrEmpty(item_info.Icon2))
                    {
                        sp.spriteName = item_info.Icon2;
                    }
                    else
                    {
                        sp.spriteName = item_info.Icon;
                    }

                    TweenRotation tween = sp.GetComponent<TweenRotation>();
                    if ( null != tween )
                    {
                        GameSoundManager.Instance.PlaySFX ("UI_GiveItem", false);

                        tween.ResetToBeginning();
                        tween.Toggle();
                    }
			    }
			    else if (sp.name.Equals("Item_Grade"))
			    {			
                    // The grade sprite is first switched off, and then every branch switches it
                    // back on. The background comes from the weapon record if RefID found one,
                    // else from the artifact record, else from the fixed sprite. Both lookups use
                    // the same RefID, so a weapon match wins over an artifact match whatever the
                    // Item_Type.
                    sp.enabled = false;

			
				    if (null != weaponAttribute)
				    {
					    sp.enabled = true;
					    sp.spriteName = weaponAttribute.IconBG_Name;
				    }
				    else if (null != artifactAttribute)
				    {
					    sp.enabled = true;
					    sp.spriteName = artifactAttribute.Icon_Base;
				    }
				    else
				    {
					    sp.enabled = true;
                        sp.spriteName = "Gamble_Open";
				    }

			    }
			    else if (sp.name.Equals("Msg"))
			    {
                    sp.enabled = true;
			    }		
            }
        }


		// This label loop runs for both model rewards and icon rewards.
		UILabel[] label = Msg.GetComponentsInChildren<UILabel>();
		for (int i = 0; i < label.Length; i++) 
		{
			switch (label [i].name) 
			{
				case "Kind_Label":
                    // Item_Type 1 and 2 share one kind text. Type 26 shows weapon damage, type 3
                    // shows artifact effects, and any other type clears the label.
                    if (item_info.Item_Type == 1)
                    {
						label [i].text = Global.GetUIText (Type_UIText.InGAME_TEXT_13);
                    }
                    else if (item_info.Item_Type == 2)
                    {
						label[i].text = Global.GetUIText (Type_UIText.InGAME_TEXT_13);
                    }
                    else if (item_info.Item_Type == 26)
                    {
                        // Same damage comparison as ShowWeaponUI, but the matched character is
                        // kept in a local variable, not in mEquipInfo, so an item reward does not
                        // prepare OnEquipClick. As there, new 120 against current 100 gives
                        // "120(+20)", and no matching character gives the base damage alone.
                        ClientCharacterData equippedData = null;


                        if (null != PlayerInfo.Instance.clientCharactorList.Find(d => d.CharacterData.Class == weaponAttribute.UsageClass))
                            equippedData = PlayerInfo.Instance.clientCharactorList.Find(d => d.CharacterData.Class == weaponAttribute.UsageClass);

                        ClientWeaponData curWeaponInfo = null;
                        if (null != equippedData && null != equippedData.PacketCharacterData)
                        {
                            curWeaponInfo = PlayerInfo.Instance.GetClientWeaponData(equippedData.PacketCharacterData.EquipWeaponDetail);
                        }

                        int basic_Damage_Diff = weaponAttribute.Basic_Damage;
                        if (null != curWeaponInfo)
                        {
                            basic_Damage_Diff = weaponAttribute.Basic_Damage - curWeaponInfo.ClientSideData.Basic_Damage;
                        }

                        if (null == equippedData)
                        {
                            label[i].text = string.Format("{0} {1}", Global.GetUIText (Type_UIText.UI_TEXT_107), weaponAttribute.Basic_Damage);
                        }
                        else if (basic_Damage_Diff >= 0)
                        {
                            label[i].text = string.Format("{0} {1}(+{2})", Global.GetUIText (Type_UIText.UI_TEXT_107), weaponAttribute.Basic_Damage, basic_Damage_Diff);
                        }
                        else
                        {
                            label[i].text = string.Format("{0} {1}({2})", Global.GetUIText (Type_UIText.UI_TEXT_107), weaponAttribute.Basic_Damage, basic_Damage_Diff);
                        }
		            }
                    else if (item_info.Item_Type == 3)
                    {
				        // Builds the same effect text as ShowArtifactUI, from the artifact record
				        // found by RefID. It has an optional class line, then up to two factor
				        // entries joined with no separator. Oper 4, 1, 5 and 2 give "+N%", "+N",
				        // "-N%" and "-N".
				        string attributeText = string.Empty;

				        if (0 != artifactAttribute.ApplyChar)
				        {
					        DBC_Type_Class class_data = DBC_Type_Class.GetById(artifactAttribute.ApplyChar);
					        if (null != class_data)
					        {
						        attributeText += "[" + class_data.Name_Eng + "]" + "\n";
					        }
				        }

				        if (0 != artifactAttribute.Artifact_SkillFactor01)
				        {
					        DBC_Type_Artifact_SkillFactor enum_data = DBC_Type_Artifact_SkillFactor.GetById(artifactAttribute.Artifact_SkillFactor01);
					        if (null != enum_data)
					        {
						        if(4 == artifactAttribute.Oper01)
						        {
    						        attributeText += string.Format("{0} +{1}%", enum_data.Name_Eng, artifactAttribute.Skill_Value01);
						        }
						        else if (1 == artifactAttribute.Oper01)
						        {
							        attributeText += string.Format("{0} +{1}", enum_data.Name_Eng, artifactAttribute.Skill_Value01);
						        }
						        else if(5 == artifactAttribute.Oper01)
						        {
							        attributeText += string.Format("{0} -{1}%", enum_data.Name_Eng, artifactAttribute.Skill_Value01);
						        }
						        else if(2 == artifactAttribute.Oper01)
						        {
    						        attributeText += string.Format("{0} -{1}", enum_data.Name_Eng, artifactAttribute.Skill_Value01);
						        }
					        }
				        }

				        if (0 != artifactAttribute.Artifact_SkillFactor02)
				        {
					        DBC_Type_Artifact_SkillFactor enum_data = DBC_Type_Artifact_SkillFactor.GetById(artifactAttribute.Artifact_SkillFactor02);
					        if (null != enum_data)
					        {
						        if(4 == artifactAttribute.Oper02)
						        {
    						        attributeText += string.Format("{0} +{1}%", enum_data.Name_Eng, artifactAttribute.Skill_Value02);
						        }
						        else if (1 == artifactAttribute.Oper02)
						        {
							        attributeText += string.Format("{0} +{1}", enum_data.Name_Eng, artifactAttribute.Skill_Value02);
						        }
						        else if(5 == artifactAttribute.Oper02)
						        {
							        attributeText += string.Format("{0} -{1}%", enum_data.Name_Eng, artifactAttribute.Skill_Value02);
						        }
						        else if(2 == artifactAttribute.Oper02)
						        {
    						        attributeText += string.Format("{0} -{1}", enum_data.Name_Eng, artifactAttribute.Skill_Value02);
						        }
					        }
				        }

				        label[i].text = attributeText;
                    }
                    else
                    {
					    label[i].text = string.Empty;                        
                    }


					break;
				case "Name_Label":
					// The count is appended to the item name. For the types listed below, it is
					// formatted through UI_TEXT_145 and added with no space in between. Every
					// other type gets a space and the plain number, so name N with count 3 gives
					// "N 3".
					label [i].text = item_info.Item_Name_Eng;
                    switch ((Type_Item)item_info.Item_Type)
                    {
                        case Type_Item.IngameItem:
                        case Type_Item.StoreItem:
                        case Type_Item.Crystal:
                        case Type_Item.Heart:
                        case Type_Item.Cash:
                        case Type_Item.Rune_Lottery:
                        case Type_Item.Normal_Artifact_Summon:
                        case Type_Item.Rare_Artifact_Summon:
                        case Type_Item.Rune_Red:
                        case Type_Item.Rune_Green:
                        case Type_Item.Rune_Blue:
                        case Type_Item.Rune_Grey:
                        case Type_Item.Rune_Purple:
                        case Type_Item.Rune_Gold:
                        case Type_Item.DropBomb:
                        case Type_Item.Normal_Weapon_Summon:
                        case Type_Item.Rare_Weapon_Summon:
                            label[i].text += string.Format(Global.GetUIText(Type_UIText.UI_TEXT_145), item_count);
					        break;

                        default:
                            label[i].text += " " + item_count;
                            break;
                    }
               
					break;
				case "Weapon_Detail_Label":
                    // Only type 26 with a weapon record shows the weapon description. Every other
                    // case clears the label, so text from an earlier weapon does not remain.
                    if( item_info.Item_Type == 26 )
                    {
                        if (null != weaponAttribute)
                        {
                            label [i].text = weaponAttribute.Specialty_Script_Eng;
                        }
					    else
                        {
						    label[i].text = string.Empty;                        
                        }
                    }
                    else
                    {
						label[i].text = string.Empty;
                    }             
					break;
				case "TitleLabel":
                    string stringName = string.Empty;
                    // Stage rewards use GOLD_TITLE_01 here, the same kind text ShowGoldUI uses for
                    // Stage rewards.
                    if (rewardtype == ItemRewardType.Stage)                        
                        stringName = string.Format (Global.GetUIText (Type_UIText.UI_TEXT_81), Global.GetUIText (Type_UIText.GOLD_TITLE_01));                        
                    else
                    {
                        switch (rewardtype)
                        {
                            case ItemRewardType.Eri:                                
                                stringName = string.Format (Global.GetUIText (Type_UIText.UI_TEXT_80), Global.GetUIText (Type_UIText.UI_TEXT_209));
                                break;

                            case ItemRewardType.Kael:                                
                                stringName = string.Format (Global.GetUIText (Type_UIText.UI_TEXT_80), Global.GetUIText (Type_UIText.UI_TEXT_210));
                                break;
                                                            
                            case ItemRewardType.Victoria:
                                stringName = string.Format (Global.GetUIText (Type_UIText.UI_TEXT_80), Global.GetUIText (Type_UIText.UI_TEXT_211));      
                                break;
                                                            
                            case ItemRewardType.Zaha:    
                                stringName = string.Format (Global.GetUIText (Type_UIText.UI_TEXT_80), Global.GetUIText (Type_UIText.UI_TEXT_212));
                                break;
                                    
                            case ItemRewardType.Zyden:
                                stringName = string.Format (Global.GetUIText (Type_UIText.UI_TEXT_80), Global.GetUIText (Type_UIText.UI_TEXT_213));
                                break;

                            case ItemRewardType.ThanksGiving:
                                // Only this method handles ThanksGiving. The title comes from the
                                // first event reward row whose item and count both equal this
                                // reward's, formatted into UI_TEXT_264 with that row's
                                // EventCake_Count. When the lookup yields null, the title is
                                // cleared.
                                DBC_ThanksGiving_EventReward data = DBC_ThanksGiving_EventReward.First(d => d.Reward_Item == item_id && d.Reward_Count == item_count);
                                if( null != data ) {
                                    stringName = string.Format(Global.GetUIText(Type_UIText.UI_TEXT_264), data.EventCake_Count);
                                }
                                else {
                                    stringName = string.Empty;
                                }
                                break;

                            case ItemRewardType.MaxLevel:                                
                                stringName = string.Format(Global.GetUIText(Type_UIText.UI_TEXT_80), Global.GetUIText(Type_UIText.UI_TEXT_214));
                                break;
                                    
                            default:
                                break;
                        }
                    }   
                    // An empty stringName clears the title for reward types without a case of
                    // their own.
                    label[i].text = stringName;
					break;
            }
        }

        // Reached whenever the item record existed and the Msg child was found, whichever labels
        // were actually present.
        return true;
    }

    #endregion
}
