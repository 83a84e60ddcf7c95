/*
 * Fills a reward popup from a Protocol.RewardData. show_result looks up the item row, activates
 * the popup, sets the title and confirm texts, then configures the child Msg object. Item types 1
 * and 2 hide the icon sprites and spawn a dancing player or pet model at a marker under
 * RewardChracterCamera. Every other type shows an icon with a grade background. A final pass over
 * Msg's labels writes kind, name, weapon detail and event title text by item type. OnClickConfirm
 * and OnClose deactivate the popup and notify PopupManager.
 */
using UnityEngine;
public class UDailyReward : MonoBehaviour
{
    /// <summary>
    /// Returns false without touching the UI when reward.ItemID has no DBC_Item row. Otherwise it
    /// returns true, even when named children are missing, because each lookup by name is skipped
    /// on null.
    /// </summary>
    public bool show_result(Protocol.RewardData reward)
    {
        DBC_Item pkIntemTable = 
            DBC_Item.GetById(reward.ItemID);
        if (pkIntemTable == null)
        {
            return false;
        }
        // The popup is activated before any child is filled, so it appears even when Msg or the
        // other children are absent.
        if (gameObject.activeSelf == false)
        {
            Global.SetActiveState(gameObject,true);
        }
        // The title and confirm texts are fixed UI strings, rewritten on every call so a reused
        // popup always reads the same.
        GameObject title = Global.GetChildObject(gameObject, "Title");
        if (null != title)
        {
            UILabel mlabel = title.GetComponentInChildren<UILabel>();
            if (null != mlabel)
            {
                mlabel.text = Global.GetUIText(Type_UIText.UI_TEXT_278);
            }
        }
        GameObject confirmLabel = Global.GetChildObject(gameObject,"ConfirmLabel");
        if (null != confirmLabel)
        {
            UILabel pkUilable = confirmLabel.GetComponent<UILabel>();
            if (null != pkUilable)
            {
                pkUilable.text = Global.GetUIText(Type_UIText.INGAME_BUTTON_01);
            }
        }
        GameObject Msg = Global.GetChildObject(gameObject, "Msg");
        if (null != Msg)
        {
            // All four attribute tables are queried with the same RefID. Item_Type decides which
            // one is used below, and a table with no matching row yields null, which later
            // branches test for.
            DBC_Attribute_Pet pkAttributePet =
                DBC_Attribute_Pet.GetById(pkIntemTable.RefID);
            DBC_Attribute_Char pkAttributeChar =
                DBC_Attribute_Char.GetById(pkIntemTable.RefID);
            DBC_Attribute_Artifact pkAttributeArifac =
                 DBC_Attribute_Artifact.GetById(pkIntemTable.RefID);
            DBC_Attribute_Weapon pkAttributeWeapon =
                DBC_Attribute_Weapon.GetById(pkIntemTable.RefID);
            // Sprites are matched by GameObject name, so the loops below act only on children
            // named Item_Sprite, Item_Grade or Msg. Any other sprite is left as it was.
            UISprite[] First = Msg.GetComponentsInChildren<UISprite>();
            // Types 1 and 2 show a 3D model instead of an icon. Both icon sprites are hidden and
            // the Character_Texture child is activated.
            if (pkIntemTable.Item_Type == 2 || pkIntemTable.Item_Type == 1)
            {
                foreach (UISprite pkSprite in First)
                {
                    if (pkSprite.name.Equals("Item_Sprite"))
                    {
                        pkSprite.enabled = false;
                    }
                    else if (pkSprite.name.Equals("Item_Grade"))
                    {
                        pkSprite.enabled = false;
                    }
                }
                GameObject pkCharacterTextureObb
                     = Global.GetChildObject(Msg, "Character_Texture");
                if (null != pkCharacterTextureObb)
                {
                    pkCharacterTextureObb.SetActive(true);
                }

                // The model is placed at the Pos child of the scene object named
                // RewardChracterCamera. If either object is missing, no model is spawned, but the
                // icons stay hidden.
                GameObject pkUserCharacterCameraObj = GameObject.Find("RewardChracterCamera");
                if (null != pkUserCharacterCameraObj)
                {
                    GameObject UserCharacterTargetPosObj = 
                        Global.GetChildObject(pkUserCharacterCameraObj, "Pos");
                    if (null != UserCharacterTargetPosObj)
                    {
                        GameObject pkSpActor = null;
                        string ActorModelName = string.Empty;
                        // Type 2 builds a path under Prefabs/Pet/ and type 1 under
                        // Prefabs/Player/; for example, a Prefab_Name of X gives Prefabs/Pet/X. If
                        // the attribute row is missing, ActorModelName stays empty.
                        if (pkIntemTable.Item_Type == 2)
                        {

                            if (null != pkAttributePet)
                            {
                                ActorModelName = "Prefabs/Pet/" + pkAttributePet.Prefab_Name;
                            }
                        }
                        else
                        {
                            if (null != pkAttributeChar)
                            {
                                ActorModelName = "Prefabs/Player/" + pkAttributeChar.Prefab_Name;
                            }
                        }
                        pkSpActor = Global.InstantiatePrefab(ActorModelName);
                        if (null != pkSpActor)
                        {
                            // Position and rotation are both copied from the Pos marker, so the
                            // spawned model takes the marker's full pose.
                            pkSpActor.transform.position = UserCharacterTargetPosObj.transform.position;
                            pkSpActor.transform.rotation = UserCharacterTargetPosObj.transform.rotation;

                            // Both components are checked because the prefab may be a player or a
                            // pet. Whichever component is present is set to its DANCE state.
                            PlayerActor pcPlayerActor = pkSpActor.GetComponent<PlayerActor>();
                            if (null != pcPlayerActor)
                            {
                                pcPlayerActor.SetAni(PlayerActor.State.DANCE);
                            }
                            PetActor pcPetActor = pkSpActor.GetComponent<PetActor>();
                            if (null != pcPetActor)
                            {
                                pcPetActor.SetAnimationIndex(PetActor.Pet_State.DANCE);
                            }
                        }
                    }
                }
            }
            else
            {
                // Every other item type uses a 2D icon, so the model texture is switched off to
                // avoid showing a model left from an earlier reward.
                GameObject pkCharacterTextureObb
                     = Global.GetChildObject(Msg, "Character_Texture");
                if (null != pkCharacterTextureObb)
                {
                    pkCharacterTextureObb.SetActive(false);
                }
                foreach (UISprite pkSprite in First)
                {
                    if (pkSprite.name.Equals("Item_Sprite"))
                    {
                        pkSprite.enabled = true;
                        // Icon2 takes priority over Icon when it is set. A null or empty Icon2
                        // falls back to Icon.
                        if (!string.IsNullOrEmpty(pkIntemTable.Icon2))
                        {
                            pkSprite.spriteName = pkIntemTable.Icon2;
                        }
                        else
                        {
                            pkSprite.spriteName = pkIntemTable.Icon;
                        }

                        // The give-item sound plays only when the icon has a TweenRotation. The
                        // tween is reset and toggled so its animation starts together with the
                        // sound.
                        TweenRotation tweenRO = pkSprite.GetComponent<TweenRotation>();
                        if (null != tweenRO)
                        {
                            GameSoundManager.Instance.PlaySFX("UI_GiveItem");
                            tweenRO.ResetToBeginning();
                            tweenRO.Toggle();
                        }
                    }
                    else if (pkSprite.name.Equals("Item_Grade"))
                    {
                        // The grade background is chosen in priority order: a weapon row gives
                        // IconBG_Name, otherwise an artifact row gives Icon_Base, otherwise the
                        // fixed Gamble_Open sprite. The sprite therefore ends up enabled in every
                        // case.
                        pkSprite.enabled = false;
                        if (pkAttributeWeapon != null)
                        {
                            pkSprite.enabled = true;
                            pkSprite.spriteName = pkAttributeWeapon.IconBG_Name;
                        }
                        else if (pkAttributeArifac != null)
                        {

                            pkSprite.enabled = true;
                            pkSprite.spriteName = pkAttributeArifac.Icon_Base;

                        }
                        else
                        {
                            pkSprite.enabled = true;
                            pkSprite.spriteName = "Gamble_Open";
                        }
                    }
                    else if (pkSprite.name.Equals("Msg"))
                    {
                        // A sprite named Msg is only switched on here; its sprite name is not
                        // changed.
                        pkSprite.enabled = true;
                    }
                }
                
            }
            // Labels are matched by name in a second pass. This pass runs for every item type,
            // after the sprites and model have been set.
            UILabel[] Second = Msg.GetComponentsInChildren<UILabel>();
            for (int i = 0; i < Second.Length; ++i )
            {
                switch(Second[i].name)
                {
                    case "Kind_Label":
                        // Types 1 and 2 share the same kind text.
                        if (pkIntemTable.Item_Type == 1)
                        {
                            Second[i].text = Global.GetUIText(Type_UIText.InGAME_TEXT_13);
                        }
                        else if (pkIntemTable.Item_Type == 2)
                        {
                            Second[i].text = Global.GetUIText(Type_UIText.InGAME_TEXT_13);
                        }
                        else if (pkIntemTable.Item_Type == 26)
                        {
                            // Type 26 finds the player's character whose class matches the
                            // weapon's UsageClass. BM is the reward's Basic_Damage minus that
                            // character's equipped weapon damage, or the raw Basic_Damage when no
                            // equipped weapon data is found.
                            ClientCharacterData pkClass =
                                Global.CurrentPlayerInfo.clientCharactorList.Find(
                                    d => d.CharacterData.Class==pkAttributeWeapon.UsageClass);
                            ClientWeaponData mWeaponInfo = null;
                            if (null != pkClass && null != pkClass.PacketCharacterData)
                            {
                                mWeaponInfo =
                                    Global.CurrentPlayerInfo.GetClientWeaponData(
                                    pkClass.PacketCharacterData.EquipWeaponDetail);
                            }
                            int BM = pkAttributeWeapon.Basic_Damage;
                            if (null != mWeaponInfo)
                            {
                                BM = pkAttributeWeapon.Basic_Damage - mWeaponInfo.ClientSideData.Basic_Damage;
                            }
                            // With no matching character, only the damage is shown. Otherwise the
                            // difference follows in parentheses: reward 120 against an equipped
                            // 100 gives "120(+20)", and against 150 gives "120(-30)", since a
                            // negative BM supplies its own sign. With a character but no weapon
                            // data, BM equals the damage, giving "120(+120)".
                            if (pkClass == null)
                            {
                                Second[i].text = string.Format("{0} {1}",
                                    Global.GetUIText(Type_UIText.UI_TEXT_107),
                                    pkAttributeWeapon.Basic_Damage);
                            }
                            else if(BM >= 0)
                            {
                                Second[i].text = string.Format("{0} {1}(+{2})",
                                    Global.GetUIText(Type_UIText.UI_TEXT_107),
                                    pkAttributeWeapon.Basic_Damage,
                                    BM );
                            }
                            else
                            {
                                Second[i].text = string.Format("{0} {1}({2})",
                                    Global.GetUIText(Type_UIText.UI_TEXT_107),
                                    pkAttributeWeapon.Basic_Damage,
                                    BM);
                            }
                        }
                        //!< 아티팩트 슬롯
                        else if(pkIntemTable.Item_Type == 3)
                        {
                           // The artifact text is built in order: a "[class name]" line when
                           // ApplyChar is non-zero, then one entry for each non-zero skill factor
                           // slot. The second entry is appended directly after the first.
                           string art_str = string.Empty;

                            if(pkAttributeArifac.ApplyChar != 0)
                            {
                                DBC_Type_Class cpType = DBC_Type_Class.GetById(pkAttributeArifac.ApplyChar);
                                if(cpType!=null)
                                    art_str += "[" + cpType.Name_Eng + "]\n";
                            }
                            
                            if (pkAttributeArifac.Artifact_SkillFactor01 != 0)
                            {
                                DBC_Type_Artifact_SkillFactor pSkillFactor = DBC_Type_Artifact_SkillFactor.GetById(pkAttributeArifac.Artifact_SkillFactor01);
                                
                                if (pSkillFactor != null)
                                {
                                    // Oper01 picks the sign and unit: 4 gives +value%, 1 gives
                                    // +value, 5 gives -value%, and 2 gives -value. Any other value
                                    // adds nothing; for example, Oper01 4 with Skill_Value01 10
                                    // appends "Name +10%".
                                    if (pkAttributeArifac.Oper01 == 4)
                                        art_str += string.Format("{0} +{1}%", pSkillFactor.Name, pkAttributeArifac.Skill_Value01);
                                    else if (pkAttributeArifac.Oper01 == 1)
                                        art_str += string.Format("{0} +{1}", pSkillFactor.Name, pkAttributeArifac.Skill_Value01);
                                    else if (pkAttributeArifac.Oper01 == 5)
                                        art_str += string.Format("{0} -{1}%", pSkillFactor.Name, pkAttributeArifac.Skill_Value01);
                                    else if (pkAttributeArifac.Oper01 == 2)
                                        art_str += string.Format("{0} -{1}", pSkillFactor.Name, pkAttributeArifac.Skill_Value01);
                                }
                            }

                            if (pkAttributeArifac.Artifact_SkillFactor02 != 0)
                            {
                                DBC_Type_Artifact_SkillFactor pSkillFactor = DBC_Type_Artifact_SkillFactor.GetById(pkAttributeArifac.Artifact_SkillFactor02);

                                if (pSkillFactor != null)
                                {
                                    if (pkAttributeArifac.Oper01 == 4)
                                        art_str += string.Format("{0} +{1}%", pSkillFactor.Name, pkAttributeArifac.Skill_Value02);
                                    else if (pkAttributeArifac.Oper01 == 1)
                                        art_str += string.Format("{0} +{1}", pSkillFactor.Name, pkAttributeArifac.Skill_Value02);
                                    else if (pkAttributeArifac.Oper01 == 5)
                                        art_str += string.Format("{0} -{1}%", pSkillFactor.Name, pkAttributeArifac.Skill_Value02);
                                    else if (pkAttributeArifac.Oper01 == 2)
                                        art_str += string.Format("{0} -{1}", pSkillFactor.Name, pkAttributeArifac.Skill_Value02);
                                }

                            }
                            Second[i].text = art_str;
                        }
                        else
                        {
                            // Any other item type leaves the kind label blank.
                            Second[i].text = string.Empty;
                        }
                        break;
                    case "Name_Label":
                        Second[i].text = pkIntemTable.Item_Name_Eng;
                        // The count is appended only for types other than 1, 2, 3 and 26. For
                        // example, a name N with ItemCount 500 shows "N 500".
                        if (
                            pkIntemTable.Item_Type != 1 &&
                            pkIntemTable.Item_Type != 2 &&
                            pkIntemTable.Item_Type != 3 &&
                            pkIntemTable.Item_Type != 26
                            )
                        {
                            Second[i].text += " "+reward.ItemCount.ToString();
                        }
                        break;
                    case "Weapon_Detail_Label":
                        // The specialty text appears only for type 26 items that have a weapon
                        // row. Every other case clears the label, so text from an earlier reward
                        // is not left behind.
                        if (pkIntemTable.Item_Type == 26 && pkAttributeWeapon != null)
                        {
                            Second[i].text = pkAttributeWeapon.Specialty_Script_Eng;
                        }
                        else
                        {
                            Second[i].text = string.Empty;
                        }
                        break;
                    case "TitleLabel":
                        //!< 출석이벤트 보상
                        int iDailyEvent = (int)reward.DailyEvent;
                        DBC_Message_Event pkEventTable =
                            DBC_Message_Event.First(d => d.EventType == iDailyEvent);
                        if (null != pkEventTable)
                        {
                            Second[i].text = pkEventTable.RewardPopupScript_Eng;
                        }
                        else
                        {
                            Second[i].text = string.Empty;
                        }
                        break;
                }
            }
        }
        return true;
    }
    public void OnClickConfirm()
    {
        OnClose();
    }
    public void OnClose()
    {
        // The popup deactivates itself first, and only then is PopupManager told it has closed.
        Global.SetActiveState(gameObject, false);
        PopupManager.Instance.OnClose();
    }
}
