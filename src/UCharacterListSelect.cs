/*
 * Runs the character tab. It wires the list box to SetCharacterItemCallback, starts the list at
 * index 0 with the player's character count and shows that count each time the tab is enabled.
 */
using System;
using UnityEngine;

/// <summary>
/// 로비에서 캐릭터/펫/유물/무기 선택 탭중 캐릭터 탭. 
/// </summary>
public class UCharacterListSelect : MonoBehaviour
{
    /// <summary>
    /// Must be assigned in the inspector; Awake calls into it without a null check.
    /// </summary>
    public UCharacterListSelectListBox CharacterListSelectListBoxInfo;

    private UILabel CharStarCountLabel;

    private void Awake()
    {
        // Init runs first so CharStarCountLabel is cached before OnEnable, which Unity calls after
        // Awake.
        Init();
        CharacterListSelectListBoxInfo.Init(new UCharacterListSelectGridHelper.UpdateItemFunc(SetCharacterItemCallback));
    }

    private void Start()
    {
        // Starts at index 0, with the local character count as the item limit.
        CharacterListSelectListBoxInfo.ChangeItemPosition(0, Global.CurrentPlayerInfo.GetClientCharCount());
    }

    void OnEnable()
    {
        int characterCount = Global.CurrentPlayerInfo.GetClientCharCount();
        Global.SetLabelText(CharStarCountLabel, characterCount.ToString());
    }

    /// <summary>
    /// Returns false when the index has no character or the object lacks the item component; the
    /// grid helper then returns the object to its pool.
    /// </summary>
    bool SetCharacterItemCallback(int index, GameObject itemObject, bool forceUpdate)
    {
        ClientCharacterData itemdata = Global.CurrentPlayerInfo.GetClientCharacterDataIndex(index);

        if (null == itemdata)
        {
            return false;
        }

        UCharacterListSelectItem item = itemObject.GetComponent<UCharacterListSelectItem>();
        if (null == item)
        {
            return false;
        }

        item.ChangeInfo(itemdata, forceUpdate);
        return true;
    }

    void Update()
    {
        // Forwards Unity's frame update to the list box.
        CharacterListSelectListBoxInfo.Update();
    }

	private void Init() {
		UILabel[] labels = GetComponentsInChildren<UILabel>(true);
		for (int i = 0; i < labels.Length; i++)
		{
			switch (labels[i].name)
			{
				case "CharDescLabel":
					labels[i].text = Global.GetUIText(Type_UIText.CHAR_TEXT_02);
					break;
				case "CharStarCountLabel":
					CharStarCountLabel = labels[i];
					break;
			}
		}
	}
}
