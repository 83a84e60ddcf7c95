// One page of the weapon inventory grid: a slot per weapon of the page, showing its icon.
using UnityEngine;
using System.Collections.Generic;

public class UWeaponInvenPageItem : MonoBehaviour
{
	public List<GameObject> WeaponInvenList;

	WeaponInvenPageInfo m_PageInfo = null;
	UWeaponInven mOwner;

	public WeaponInvenPageInfo CurrentPageInfo
	{
		get { return m_PageInfo; }
	}

	public void SetInfo(UWeaponInven owner, WeaponInvenPageInfo pageInfo, bool forceUpdate)
	{
		if (pageInfo == null)
			return;

		// The selection is cleared even when the page has not changed.
		ResetSelect(null);

		if (!forceUpdate && m_PageInfo == pageInfo)
			return;

		m_PageInfo = pageInfo;
		mOwner = owner;

		for (int i = 0; i < WeaponInvenList.Count; i++)
		{
			if (i < m_PageInfo.List.Count)
			{
				NGUITools.SetActive(WeaponInvenList[i], true);

				ulong uid = m_PageInfo.List[i];
				ClientWeaponData weapon = Global.CurrentPlayerInfo.allWeaponList.Find(d => d.ServerSideData.UID == uid);
				if (weapon != null)
				{
					Global.SetSpriteName(WeaponInvenList[i].GetComponentInChildren<UISprite>(), weapon.ClientSideData.Icon_Name);
				}
			}
			else
			{
				NGUITools.SetActive(WeaponInvenList[i], false);
			}
		}
	}

	// A tapped slot (its button's On Click passes the slot): only it stays checked and the inventory shows its weapon.
	public void OnSelectInvenItem(GameObject slot)
	{
		ResetSelect(slot);
		mOwner.OnSelectWeapon(Global.CurrentPlayerInfo.GetClientWeaponData(m_PageInfo.List[WeaponInvenList.IndexOf(slot)]), slot.transform.position);
	}

	// Only selectObj stays checked; null unchecks every slot.
	public void ResetSelect(GameObject selectObj)
	{
		for (int i = 0; i < WeaponInvenList.Count; i++)
		{
			UIToggle toggle = WeaponInvenList[i].GetComponent<UIToggle>();
			if (toggle != null)
			{
				toggle.value = (selectObj != null && WeaponInvenList[i] == selectObj);
			}
		}
	}
}
