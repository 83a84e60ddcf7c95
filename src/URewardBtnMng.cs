/*
 * Switches a reward window between a two-button layout with confirm and equip, and a layout with
 * the confirm button alone and centered.
 */
using UnityEngine;

public class URewardBtnMng : MonoBehaviour {
	public GameObject Confirm_Btn;
	public GameObject Equip_Btn;

	Vector3 TwoBTnPos;

	void Awake()
	{
		// Stores the two-button layout position before any centering, so SetWeaponEquipButtonEnable can
		// restore it.
		TwoBTnPos = Confirm_Btn.transform.localPosition;

		UILabel lb = Confirm_Btn.GetComponentInChildren<UILabel >();
		if( null != lb )
		{
			lb.text = Global.GetUIText(Type_UIText.INGAME_BUTTON_01);
		}

		lb = Equip_Btn.GetComponentInChildren<UILabel >();
		if (null != lb)
		{
			lb.text = Global.GetUIText(Type_UIText.UI_TEXT_300);
		}
	}

	public void SetWeaponEquipButtonDisable()
	{
		NGUITools.SetActive( Confirm_Btn , true );

		// Only x is zeroed, so the stored height and depth stay: a stored (-120, -200, 0) becomes
		// (0, -200, 0).
		Vector3 pos = TwoBTnPos;
		pos.x = 0;
		Confirm_Btn.transform.localPosition = pos;
		NGUITools.SetActive( Equip_Btn , false );
	}

	public void SetWeaponEquipButtonEnable()
	{
		NGUITools.SetActive(Confirm_Btn, true);
		// Restores the position captured in Awake, undoing the centering.
		Confirm_Btn.transform.localPosition = TwoBTnPos;
		NGUITools.SetActive(Equip_Btn, true);
	}

}
