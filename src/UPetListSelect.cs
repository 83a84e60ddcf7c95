/*
 * Pet selection list that binds its labels and hands a per-item update callback to a list box. On
 * Start it positions the list at index 0 with the player's pet count. The total star count is
 * re-read every time the object is enabled, and the list box is ticked from Update.
 */
using UnityEngine;

public class UPetListSelect : MonoBehaviour {
	public UPetListSelectListBox PetListSelectListBoxInfo = null;

	private UILabel m_petStarCountLabel;

	private void Awake()
	{
		Init();

		// The callback is registered in Awake, so it is in place before Start positions the list.
		PetListSelectListBoxInfo.Init(_UpdateItem);
	}

	private void Start()
	{
		PetListSelectListBoxInfo.ChangeItemPosition(0, Global.CurrentPlayerInfo.GetClientPetCount());
	}

	private void OnEnable()
	{
		// OnEnable runs after Awake, so m_petStarCountLabel is already bound when the count is
		// written.
		UpdateStarCountTotalCount();
	}

	void UpdateStarCountTotalCount()
	{
		int totalStarCount = Global.CurrentPlayerInfo.GetMagicFortressClearStarCount();
		Global.SetLabelText(m_petStarCountLabel, totalStarCount.ToString());
	}

	/// <summary>
	/// Returns false for an index with no pet data or for an item lacking UPetListSelectItem.
	/// Otherwise it refreshes the item, passing forceUpdate through unchanged.
	/// </summary>
	private bool _UpdateItem(int index, GameObject itemObject, bool forceUpdate)
	{
		ClientPetData petData = Global.CurrentPlayerInfo.GetClientPetDataIndex(index);
		if (null == petData)
			return false;

		UPetListSelectItem listItem = itemObject.GetComponent<UPetListSelectItem>();
		if (listItem == null)
		{
			return false;
		}

		listItem.ChangeInfo(petData, forceUpdate);

		return true;
	}

	private void Update()
	{
		PetListSelectListBoxInfo.Update();

	}

	void Init()
	{
		UILabel[] uiLabels = GetComponentsInChildren<UILabel>(true);
		foreach (UILabel label in uiLabels)
		{
			switch (label.name)
			{
				case "CharDescLabel":
					label.text = Global.GetUIText(Type_UIText.PET_TEXT_02);
					break;
				case "PetStarCountLabel":
					m_petStarCountLabel = label;
					break;
			}
		}
	}
}
