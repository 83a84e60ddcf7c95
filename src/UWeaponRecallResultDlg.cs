// Lobby dialog showing a weapon summon: a wait message first, then the weapon that came out.
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// UWeaponRecallTypeSelect.OnOK opens the dialog and calls InitResult, which shows the wait object;
/// the server reply then reaches ResultRecall or ResultNewRecall. Both pass the first weapon ID to
/// ShowResult, which stores it in tempWeaponID and schedules ResultDelay at 2 s and CloseDelay at 4
/// s. ResultDelay fills the icon, background, name and description that Awake's Init found by child
/// name, from the weapon's table row.
/// </summary>
public class UWeaponRecallResultDlg : MonoBehaviour
{
	public GameObject ResultDelayObject;
	public GameObject ResultSuccesObject;

	UISprite icon;
	UISprite iconBG;

	UILabel ItemName;
	UILabel itemDesc;

	/// <summary>
	/// Zero after each close; an empty reply list also leaves it 0.
	/// </summary>
	int tempWeaponID = 0;

	void Awake()
	{
		Init();
	}

	void OnEnable()
	{
		// Every opening starts with both parts hidden, so the last result does not show before
		// InitResult.
		NGUITools.SetActive(ResultDelayObject, false);
		NGUITools.SetActive(ResultSuccesObject, false);
	}

	// Children are found by name, as in USymbolRecallResultDlg.
	void Init()
	{
		UILabel[] labels = this.GetComponentsInChildren<UILabel>(true);
		for (int i = 0; i < labels.Length; ++i)
		{
			switch (labels[i].name)
			{
				case "ItemNameLabel":
					ItemName = labels[i];
					break;
				case "ItemDescLabel":
					itemDesc = labels[i];
					break;
			}
		}

		UISprite[] sprites = this.GetComponentsInChildren<UISprite>(true);
		for (int i = 0; i < sprites.Length; ++i)
		{
			switch (sprites[i].name)
			{
				case "ResultItemSprite":
					icon = sprites[i];
					break;
				case "ItemBGSprite":
					iconBG = sprites[i];
					break;
			}
		}
	}

	public void InitResult(eWeaponRecallType type)
	{
		NGUITools.SetActive(ResultDelayObject, true);
		NGUITools.SetActive(ResultSuccesObject, false);
	}

	public void ResultRecall(List<int> weaponID)
	{
		ShowResult(weaponID.Count > 0 ? weaponID[0] : 0);
	}

	public void ResultNewRecall(List<Protocol.WeaponDetail> newWeaponID)
	{
		ShowResult(newWeaponID.Count > 0 ? newWeaponID[0].ID : 0);
	}

	// The wait message shows for 2 s, the weapon for the next 2 s, then the dialog closes.
	void ShowResult(int weaponID)
	{
		tempWeaponID = weaponID;
		Invoke("ResultDelay", 2f);
		Invoke("CloseDelay", 4f);
	}

	void ResultDelay()
	{
		DBC_Attribute_Weapon weapon = DBC_Attribute_Weapon.GetById(tempWeaponID);
		// Without a row the wait message stays up until CloseDelay closes the dialog at 4 s.
		if (null != weapon)
		{
			NGUITools.SetActive(ResultSuccesObject, true);
			NGUITools.SetActive(ResultDelayObject, false);

			Global.SetSpriteName(icon, weapon.Icon_Name);
			Global.SetSpriteName(iconBG, weapon.IconBG_Name);
			Global.SetLabelText(ItemName, string.Format("'{0}'", weapon.NameENG));
			Global.SetLabelText(itemDesc, weapon.Specialty_Script_Eng);
		}
	}

	void CloseDelay()
	{
		tempWeaponID = 0;
		NGUITools.SetActive(this.gameObject, false);
	}
}
