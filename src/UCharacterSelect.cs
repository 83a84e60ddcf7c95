/*
 * Builds a relay character picker. SetInfo destroys any previous entries and creates one
 * UCharacterSelectItem for each character in the player's list that has client data, wiring each
 * entry to this owner. Clicking an entry calls back OnSelectCharacter, which records the choice
 * and refreshes every entry. OnClickRelay then applies the choice as the requested main character
 * and weapon, marks its class as used for the special stage, triggers the relay and closes the
 * panel.
 */
using System.Collections.Generic;
using UnityEngine;

public class UCharacterSelect : MonoBehaviour
{
    public GameObject CharacterSelectGrid = null;
    public GameObject CharacterSelectItem = null;
    public GameObject CharacterSelectRangePanel = null;

    UIGrid m_selectGrid;
    /// <summary>
    /// The character picked in this session; null until an entry is clicked, and cleared by Clear
    /// and after a relay.
    /// </summary>
    ClientCharacterData m_currentSelected = null;

    List<GameObject> m_charSelectBoxList = new List<GameObject>();

    /// <summary>
    /// Static and built on first use, so all instances share one table mapping label names to
    /// cases.
    /// </summary>
    static Dictionary<string, int> LCS_LUT = null;

    void Awake()
    {
        Init();
    }

    void Start()
    {
    }

    void Update()
    {
    }

    void Clear()
    {
        m_currentSelected = null;

        // Destroys the created entries before the list is emptied, so SetInfo rebuilds from
        // scratch.
        foreach (GameObject selectObj in m_charSelectBoxList)
        {
            NGUITools.Destroy(selectObj);
        }

        m_charSelectBoxList.Clear();
    }

    public void SetInfo()
    {
        Clear();

        foreach (KeyValuePair<int, Protocol.CharacterData> charData in Global.CurrentPlayerInfo.character.CharDataList)
        {
            // Entries without client-side data are skipped, so the picker can hold fewer items
            // than CharDataList.
            ClientCharacterData clientCharData = Global.CurrentPlayerInfo.GetClientCharacterDataID(charData.Key);
            if (null != clientCharData)
            {
                GameObject charSelItem = NGUITools.AddChild(CharacterSelectGrid, CharacterSelectItem);

                m_charSelectBoxList.Add(charSelItem);

                NGUITools.SetActive(charSelItem, true);
            
                UCharacterSelectItem charItem = charSelItem.GetComponent<UCharacterSelectItem>();

                if (null != charItem)
                {
                    // The owner is set before SetInfo so the entry can report clicks back here.
                    charItem.SetOwner = this;
                    charItem.SetInfo(clientCharData);
                }
            }
        }

        if (null != m_selectGrid)
        {
            // Lays out the grid once, after all children have been added.
            m_selectGrid.Reposition();
        }
    }

    void Init()
    {
        UILabel[] labels = GetComponentsInChildren<UILabel>(true);

        for (int i = 0; i < labels.Length ; ++i)
        {
            string itemName = labels[i].name;
            if (null == itemName)
            {
                continue;
            }

            if (null == LCS_LUT)
            {
                LCS_LUT = new Dictionary<string, int>(){
                                  {"CharacterSelectDescLabel", 0 },
                                  {"CharacterSelectTitleLabel", 1 },
                                  {"RelayBtnLabel", 2 },
                            };
            }
            int LCS_val;
            // Label names missing from the table are left untouched.
            if(LCS_LUT.TryGetValue(itemName, out LCS_val))
            {
                switch(LCS_val)
                {
                   case 0:
                        {
                            labels[i].text = Global.GetUIText(Type_UIText.CHAR_CHANGE_TEXT_01);
                        }
                        break;
                   case 1:
                        {
                            labels[i].text = Global.GetUIText(Type_UIText.CHAR_CHANGE_TEXT_02);
                        }
                        break;
                   case 2:
                        {
                            labels[i].text = Global.GetUIText(Type_UIText.UI_TEXT_306);
                        }
                        break;
                }
            }

                 
        }

        if (null != CharacterSelectGrid)
        {
            m_selectGrid = CharacterSelectGrid.GetComponent<UIGrid>();
        }
    }

    public void RefreshInfo()
    {
        foreach (GameObject selectObj in m_charSelectBoxList)
        {
            UCharacterSelectItem selectComp = selectObj.GetComponent<UCharacterSelectItem>();
            if (null != selectComp)
            {
                selectComp.RefreshInfo(m_currentSelected);
            }
        }
    }

    public void OnClose()
    {
        NGUITools.SetActive(this.gameObject, false);
    }

    public void OnSelectCharacter(UCharacterSelectItem obj)
    {
        if (null != obj)
        {
            // A null item keeps the previous selection but still refreshes every entry.
            m_currentSelected = obj.CurrentCharacterData;
        }

        RefreshInfo();
    }

    public void OnClickRelay()
    {
        if (m_currentSelected == null)
            return;

        // The weapon ID comes from the client weapon data matching the selected character's
        // equipped weapon. Both requests are written before HandleRequestChangeCharacter(true) is
        // called, and the selection is cleared before SpecialRelay, with the panel closed last.
        Global.CurrentPlayerInfo.requestMainWeaponId = Global.CurrentPlayerInfo.GetClientWeaponData(m_currentSelected.PacketCharacterData.EquipWeaponDetail).ClientSideData.ID;
        Global.CurrentPlayerInfo.requestMainCharacter = m_currentSelected.CharacterData;
        GameStageManager.Instance.GetSpecialStageManager.AddUseCharacter((Type_Class)m_currentSelected.CharacterData.Class);
        Global.CurrentPlayerInfo.HandleRequestChangeCharacter(true);
        m_currentSelected = null;
        GameClearManager.Instance.SpecialRelay();
        OnClose();
    }
}
