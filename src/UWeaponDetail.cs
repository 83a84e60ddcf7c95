/*
 * A weapon detail popup for the lobby, built on NGUI. Awake finds the child labels, buttons and
 * slider by their GameObject names. SetInfo then fills them from a ClientWeaponData, comparing
 * each stat with the weapon the selected character has equipped. The button handlers hide the
 * popup and then send an equip request or open the lobby's weapon info or enchant dialog.
 * SetTutorialButtonCheck enables or disables the buttons to match the weapon tutorial state held
 * by GameWeaponTutorial.
 */
using UnityEngine;

public class UWeaponDetail : MonoBehaviour
{
	/// <summary>
	/// Set in the Inspector; SetTutorialButtonCheck shows it only during the enchant-button
	/// tutorial step.
	/// </summary>
	public GameObject Tutorial; 

	/// <summary>
	/// Hidden by Init; SetInfo shows it only for weapons below grade 10.
	/// </summary>
	public GameObject EnchantButtonObject;

	/// <summary>
	/// These label references are filled by Init, matched by GameObject name; a label whose name
	/// matches no case stays null.
	/// </summary>
	UILabel AddDamageValue;
	UILabel StuffValue;
	UILabel GradeLabel;
	UILabel WeaponName;
	UILabel CriticalValue;
	UILabel LoadRateValue;
	UILabel NormalAttackValue;
	UILabel SkillAttackValue;

	UILabel EnchantValue;

	UISlider EnchantGradeProgressBar;

	UIButton EnchantButton;
	UIButton Equip;
	
	/// <summary>
	/// The weapon last passed to SetInfo or the WeaponData setter; every button handler reads it.
	/// </summary>
	ClientWeaponData mWeapon;

	/// <summary>
	/// A plain accessor: setting it changes no label, so the display is refreshed only through
	/// SetInfo.
	/// </summary>
	public ClientWeaponData WeaponData
	{
		get
		{
			return mWeapon;
		}
		set
		{
			mWeapon = value;
		}
	}

	/// <summary>
	/// Init runs here so the name lookups are done before other code calls SetInfo.
	/// </summary>
	void Awake()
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
		// Passing true includes inactive children, so labels under hidden objects are found too.
		// If two children share a name, the later one in the array wins.
		UILabel[] label = GetComponentsInChildren<UILabel>(true);
		for (int i = 0; i < label.Length; i++)
		{
			switch (label[i].name)
			{
			// Fixed captions get their localized text once here; the value labels below are only
			// stored for SetInfo to fill.
			case "EnchantLabel":				label[i].text = Global.GetUIText(Type_UIText.UI_TEXT_49); break;
			case "EquipLabel":					label[i].text = Global.GetUIText(Type_UIText.UI_TEXT_50); break;
			case "CriticalDescLabel":			label[i].text = Global.GetUIText(Type_UIText.UI_TEXT_51); break;
			case "LoadRateDescLabel":			label[i].text = Global.GetUIText(Type_UIText.UI_TEXT_52); break;
			case "NormalAttackDescLabel":		label[i].text = Global.GetUIText(Type_UIText.UI_TEXT_53); break;
			case "SkillAttackDescLabel":		label[i].text = Global.GetUIText(Type_UIText.UI_TEXT_54); break;
				
			case "AddDamageLabel":						AddDamageValue = label[i];		break;
			case "StuffDescLabel":						StuffValue = label[i];			break;
			case "GradeLabel":							GradeLabel = label[i];			break;
			case "NameLabel":							WeaponName = label[i];			break;
			case "CriticalLabel":						CriticalValue = label[i];		break;
			case "LoadRateLabel":						LoadRateValue = label[i];		break;
			case "NormalAttackLabel":					NormalAttackValue = label[i];	break;
			case "SkillAttackLabel":					SkillAttackValue = label[i];	break;
				
			case "OopsScoreProgressBarDescLabel":		EnchantValue = label[i];		break;
			}
		}
		
		UIButton[] btn = GetComponentsInChildren<UIButton>(true);
		for (int i = 0; i < btn.Length; i++)
		{
			switch (btn[i].name)
			{
			case "EnchantButton":						EnchantButton = btn[i];	break;
			case "EquipButton":							Equip = btn[i];			break;
			}
		}
		
		UISlider[] slider = GetComponentsInChildren<UISlider>(true);
		for (int i = 0; i < slider.Length; i++)
		{
			switch (slider[i].name)
			{
			case "GradeProgressBar":					EnchantGradeProgressBar = slider[i]; break;
			}
		}

		// The enchant button starts hidden; it is first shown after a SetInfo call with a non-null
		// weapon.
		NGUITools.SetActive(EnchantButtonObject, false);
	}

	/// <summary>
	/// A null weapon is stored and the method returns, leaving every label as it was.
	/// </summary>
	public void SetInfo(ClientWeaponData weapon, Vector3 postion)
	{
		mWeapon = weapon;

		if (mWeapon == null)
		{
			return;
		}

		// Only the x coordinate follows the given position. For example, x = 1.5 becomes -0.2,
		// while y and z keep the panel's current values.
		if (postion.x > 1.2f)
		{
			postion.x -= 1.7f;
		}

		Vector3 tpos = new Vector3(postion.x, this.gameObject.transform.position.y, this.gameObject.transform.position.z);
		this.gameObject.transform.position = tpos;

		ClientWeaponData beforeEquippedWeapon = null;
		// Looks up the selected character's equipped weapon by its EquipWeaponDetail id, so each
		// stat can be shown as a difference from it.
		var currentCharacter = Global.CurrentPlayerInfo.GetClientCharacterDataID(Global.CurrentPlayerInfo.equipCharSelectIndex);
		if (currentCharacter != null && currentCharacter.PacketCharacterData != null)
		{
			beforeEquippedWeapon = Global.CurrentPlayerInfo.GetClientWeaponData(currentCharacter.PacketCharacterData.EquipWeaponDetail);
		}

		DBC_Type_Weapon weaponType = DBC_Type_Weapon.GetById(mWeapon.ClientSideData.WeaponSort);
		if (weaponType != null)
		{
			Global.SetLabelText(WeaponName, weaponType.NameENG);
		}
		DBC_Type_WeaponRank rank = DBC_Type_WeaponRank.GetById(mWeapon.ClientSideData.RankType);
		DBC_Type_WeaponGrade grade = DBC_Type_WeaponGrade.GetById(mWeapon.ClientSideData.Grade);
		if (rank != null && grade != null)
		{
			Global.SetLabelText(GradeLabel, string.Format(Global.GetUIText(Type_UIText.UI_TEXT_55), rank.Name, grade.Name_Eng));
		}

		// The bonus line is blank when the entity is not found or its ID is 0. Otherwise it shows
		// the entity name and BonusAttackValue.
		DBC_Type_Entity oopsScore = DBC_Type_Entity.GetById(mWeapon.ClientSideData.BonusAttackType);
		if (oopsScore != null)
		{
			if (oopsScore.ID == 0)
			{
				Global.SetLabelText(AddDamageValue, string.Empty);
			}
			else
			{
				Global.SetLabelText(AddDamageValue, string.Format(Global.GetUIText(Type_UIText.UI_TEXT_56), oopsScore.Name_Eng, mWeapon.ClientSideData.BonusAttackValue));
			}
		}
		else
		{
			Global.SetLabelText(AddDamageValue, string.Empty);
		}

		DBC_Item item = DBC_Item.GetById(mWeapon.ClientSideData.Power_Material_ID);
		if (item != null)
		{
			Global.SetLabelText(StuffValue, string.Format(Global.GetUIText(Type_UIText.UI_TEXT_57), item.Item_Name_Eng, mWeapon.ClientSideData.Powerup_Material_Count));
		}
		else
		{
			Global.SetLabelText(StuffValue, string.Empty);
		}
		
		// The [rrggbb]...[-] markup is NGUI's color tags: green marks a gain over the equipped
		// weapon and red a loss. For example, damage 120 against 100 gives "120[00ff00](+20)[-]",
		// and 80 against 100 gives "80[ff0000](-20)[-]". The minus sign comes from the number
		// itself.
		if (beforeEquippedWeapon != null)
		{
			int addDamage = mWeapon.ClientSideData.Basic_Damage - beforeEquippedWeapon.ClientSideData.Basic_Damage;
			if (addDamage > 0)
			{
				Global.SetLabelText(NormalAttackValue, string.Format("{0}[00ff00](+{1})[-]", mWeapon.ClientSideData.Basic_Damage, addDamage));
			}
			else if (addDamage == 0)
			{
				Global.SetLabelText(NormalAttackValue, string.Format("{0}", mWeapon.ClientSideData.Basic_Damage));
			}
			else
			{
				Global.SetLabelText(NormalAttackValue, string.Format("{0}[ff0000]({1})[-]", mWeapon.ClientSideData.Basic_Damage, addDamage));
			}

			// The {1:0.00} format shows the headshot difference to two decimals, such as +0.15.
			float addHeadShot = mWeapon.ClientSideData.HeadShot_Bonus - beforeEquippedWeapon.ClientSideData.HeadShot_Bonus;
			if (addHeadShot > 0)
			{
				Global.SetLabelText(CriticalValue, string.Format("{0}[00ff00](+{1:0.00})[-]", mWeapon.ClientSideData.HeadShot_Bonus, addHeadShot));
			}
			else if (addHeadShot == 0)
			{
				Global.SetLabelText(CriticalValue, string.Format("{0}", mWeapon.ClientSideData.HeadShot_Bonus));
			}
			else
			{
				Global.SetLabelText(CriticalValue, string.Format("{0}[ff0000]({1:0.00})[-]", mWeapon.ClientSideData.HeadShot_Bonus, addHeadShot));
			}

			// Reload_Time is divided by 1000 for display, so 2500 shows as 2.5. Here the colors
			// are reversed: a longer reload is red and a shorter one green.
			int reloadTime = mWeapon.ClientSideData.Reload_Time - beforeEquippedWeapon.ClientSideData.Reload_Time;
			if (reloadTime > 0)
			{
				Global.SetLabelText(LoadRateValue, string.Format("{0}[ff0000](+{1})[-]", mWeapon.ClientSideData.Reload_Time / (float)1000, reloadTime / (float)1000));
			}
			else if (reloadTime == 0)
			{
				Global.SetLabelText(LoadRateValue, string.Format("{0}", mWeapon.ClientSideData.Reload_Time / (float)1000));
			}
			else
			{
				Global.SetLabelText(LoadRateValue, string.Format("{0}[00ff00]({1})[-]", mWeapon.ClientSideData.Reload_Time / (float)1000, reloadTime / (float)1000));
			}

			int skillAttack = mWeapon.ClientSideData.Skill_Damage - beforeEquippedWeapon.ClientSideData.Skill_Damage;
			if (skillAttack > 0)
			{
				Global.SetLabelText(SkillAttackValue, string.Format("{0}[00ff00](+{1})[-]", mWeapon.ClientSideData.Skill_Damage, skillAttack));
			}
			else if (skillAttack == 0)
			{
				Global.SetLabelText(SkillAttackValue, string.Format("{0}", mWeapon.ClientSideData.Skill_Damage));
			}
			else
			{
				Global.SetLabelText(SkillAttackValue, string.Format("{0}[ff0000]({1})[-]", mWeapon.ClientSideData.Skill_Damage, skillAttack));
			}

			// The enchant label and progress bar are written only in this branch, that is, only
			// when an equipped weapon was found.
			if (mWeapon != null && mWeapon.ServerSideData != null && mWeapon.ClientSideData != null)
			{
				string enchantlabel = string.Format("{0}/{1}", mWeapon.ServerSideData.Point, mWeapon.ClientSideData.EnchantSuccessPoint);
				// At grade 10 the text reads MAX and the bar is full.
				if (mWeapon.ClientSideData.Grade == 10)
				{
					enchantlabel = "MAX";
					Global.SetSliderProgress(EnchantGradeProgressBar, 1.0f, 0);
				}
				else
				{
					// The bar shows points over the success threshold, capped at 1. For example,
					// 30/50 gives 0.6, and 60/50 gives 1.2, which is capped to 1.0.
					float Value = (float)mWeapon.ServerSideData.Point / (float)mWeapon.ClientSideData.EnchantSuccessPoint;
					if (Value > 1)
					{
						Value = 1.0f;
					}
					enchantlabel = string.Format("{0}/{1}", mWeapon.ServerSideData.Point, mWeapon.ClientSideData.EnchantSuccessPoint);
					Global.SetSliderProgress(EnchantGradeProgressBar, Value, 0);
				}
				Global.SetLabelText(EnchantValue, enchantlabel);
			}
		}
		else
		{
			// With no equipped weapon to compare against, the raw stats are shown with no color or
			// difference.
			Global.SetLabelText(NormalAttackValue, string.Format("{0}", mWeapon.ClientSideData.Basic_Damage));
			Global.SetLabelText(CriticalValue, string.Format("{0}", mWeapon.ClientSideData.HeadShot_Bonus));
			Global.SetLabelText(LoadRateValue, string.Format("{0}", mWeapon.ClientSideData.Reload_Time / (float)1000));
			Global.SetLabelText(SkillAttackValue, string.Format("{0}", mWeapon.ClientSideData.Skill_Damage));
		}

		// The enchant button is shown only below grade 10, which matches the refusal in
		// OnWeaponEnchantButton.
		if (mWeapon.ClientSideData.Grade == 10)
		{
			NGUITools.SetActive(EnchantButtonObject, false);
		}
		else
		{
			NGUITools.SetActive(EnchantButtonObject, true);
		}
	}

	/// <summary>
	/// Equipping the weapon that is already equipped only shows a message. Otherwise the request is
	/// sent only when equipCharSelectIndex is above 0, and the popup is hidden before the send.
	/// </summary>
	public void OnEquipWeaponButton()
	{
		var currentCharacter = Global.CurrentPlayerInfo.GetClientCharacterDataID(Global.CurrentPlayerInfo.equipCharSelectIndex);
		if (currentCharacter != null)
		{
			if (mWeapon != null)
			{
				if (currentCharacter.PacketCharacterData != null)
				{
					if (currentCharacter.PacketCharacterData.EquipWeaponDetail == mWeapon.ServerSideData.UID)
					{
						UCommonMessageBoxTypeA.Instance.SendMsg(Global.GetUIText(Type_UIText.WEAPONMESSAGE_TEXT_50), 
						                                        UCommonMessageBoxTypeA.eMessageType.Message_OK, null);
					}
					else
					{
						if (mWeapon != null && mWeapon.ClientSideData != null && mWeapon.ServerSideData != null)
						{
							if (Global.CurrentPlayerInfo.equipCharSelectIndex > 0)
							{
								NGUITools.SetActive(this.gameObject, false);
								GameNetSendWrapperManager.Instance.SendNewWeaponEquip(Global.CurrentPlayerInfo.equipCharSelectIndex, mWeapon.ServerSideData.UID);
							}
						}
						else
						{
							UCommonMessageBoxTypeA.Instance.SendMsg(Global.GetUIText(Type_UIText.WEAPONMESSAGE_TEXT_01), 
							                                        UCommonMessageBoxTypeA.eMessageType.Message_OK, null);
						}
					}
				}
				else
				{
					UCommonMessageBoxTypeA.Instance.SendMsg(Global.GetUIText(Type_UIText.WEAPONMESSAGE_TEXT_20), 
					                                        UCommonMessageBoxTypeA.eMessageType.Message_OK, null);
				}
			}
			else
			{
				UCommonMessageBoxTypeA.Instance.SendMsg(Global.GetUIText(Type_UIText.WEAPONMESSAGE_TEXT_01), 
				                                        UCommonMessageBoxTypeA.eMessageType.Message_OK, null);
			}
		}
	}
	
	/// <summary>
	/// The popup hides itself first, then shows the lobby's weapon info dialog and passes it this
	/// weapon. With no server data it shows a message instead and stays open.
	/// </summary>
	public void OnWeaponInfoButton()
	{
		if (mWeapon != null && mWeapon.ServerSideData != null)
		{
			NGUITools.SetActive(this.gameObject, false);
			SceneLobby currentScene = Global.FindLobbyScene();
			if (currentScene != null)
			{
				NGUITools.SetActive(currentScene.ObjUIWeaponInfoDlg, true);
				currentScene.UIWeaponInfoDlg.Setinfo(mWeapon, true);
			}
		}
		else
		{
			UCommonMessageBoxTypeA.Instance.SendMsg(Global.GetUIText(Type_UIText.WEAPONMESSAGE_TEXT_13), 
			                                        UCommonMessageBoxTypeA.eMessageType.Message_OK, null);
		}
	}
	
	public void OnWeaponEnchantButton()
	{
		// At grade 10 a message is shown and the popup stays open; otherwise the popup hides and
		// the enchant dialog receives this weapon.
		if (mWeapon != null && mWeapon.ServerSideData != null && mWeapon.ClientSideData.Grade == 10)
		{
			UCommonMessageBoxTypeA.Instance.SendMsg(Global.GetUIText(Type_UIText.UI_TEXT_167), 
			                                        UCommonMessageBoxTypeA.eMessageType.Message_OK, null);
			return;
		}

		NGUITools.SetActive(this.gameObject, false);
		SceneLobby currentScene = Global.FindLobbyScene();
		if (currentScene != null)
		{
			NGUITools.SetActive(currentScene.ObjUIWeaponEnchantDlg, true);
			if (currentScene.UIWeaponEnchantDlg != null)
			{
				currentScene.UIWeaponEnchantDlg.SetEnchantWeapon(mWeapon);
			}
		}
	}
	
	/// <summary>
	/// During the weapon tutorial closing is ignored, so the popup stays open until the tutorial
	/// ends.
	/// </summary>
	public void OnClose()
	{
		if (GameWeaponTutorial.Instance.IsTutorial() == false)
		{
			NGUITools.SetActive(this.gameObject, false);
		}
	}

	/// <summary>
	/// The enchant button is enabled in every branch. Equip is disabled, and the Tutorial object
	/// shown, only at the WEAPON_ENCHANT_BUTTON_SELECT step. In every other state both buttons are
	/// enabled and Tutorial is hidden.
	/// </summary>
	public void SetTutorialButtonCheck()
	{
		if (GameWeaponTutorial.Instance.IsTutorial() == false)
		{
			if (EnchantButton != null)
			{
				EnchantButton.enabled = true;
			}
			
			if (Equip != null)
			{
				Equip.enabled = true;
			}
			
			NGUITools.SetActive(Tutorial, false);
		}
		else
		{
			if (GameWeaponTutorial.Instance.CurrentTutorialState == eWeaponTutorialState.WEAPON_ENCHANT_BUTTON_SELECT)
			{
				if (EnchantButton != null)
				{
					EnchantButton.enabled = true;
				}
				
				if (Equip != null)
				{
					Equip.enabled = false;
				}
				
				NGUITools.SetActive(Tutorial, true);
			}
			else
			{
				if (EnchantButton != null)
				{
					EnchantButton.enabled = true;
				}
				
				if (Equip != null)
				{
					Equip.enabled = true;
				}
				
				NGUITools.SetActive(Tutorial, false);
			}
		}
	}
}
