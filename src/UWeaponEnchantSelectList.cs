/*
 * Builds the scrollable list of weapons the player can pick as enchant material. SelectSlot
 * receives the weapon being enchanted and the material slots already filled, rebuilds one item per
 * eligible weapon from the player's weapon list, and resets the scroll panel to the layout
 * captured in Init. Items call back into SelectStuffWeapon, which passes the pick on to the
 * lobby's enchant dialog.
 */
using UnityEngine;

using Protocol;
using System.Collections.Generic;
using System.Text;

public class UWeaponEnchantSelectList : MonoBehaviour
{
    public GameObject WeaponEnchantSelectListGrid = null;
    public GameObject WeaponEnchantSelectListItem = null;
    public GameObject WeaponEnchantSelectListRangePanel = null;

    private UIGrid mGrid = null;
    private UIPanel mPanel = null;
    private UILabel mTitleLable = null;

    /// <summary>
    /// Panel position, clip region and clip offset captured once in Init, so each rebuild can
    /// return the scroll view to its starting place.
    /// </summary>
    private Vector3 panelPosition;
    private Vector4 panelRegion;
    private Vector4 panelClipOffset;

    private List<UWeaponEnchantSelectListItem> mItems = new List<UWeaponEnchantSelectListItem>();

    private ClientWeaponData mEnchantWeapon;
    private ClientWeaponData[] mStuffWeapon;
    
    private UIButton mCloseButton;
    // Use this for initialization
    private void Awake()
    {
        Init();
    }

    void Start()
    {
    }

    void Update()
    {

    }    

    private void Clear()
    {
        foreach (UWeaponEnchantSelectListItem item in mItems)
        {
            // Items are destroyed as GameObjects and the list emptied so SelectSlot can refill it
            // without leftovers.
            NGUITools.Destroy(item.gameObject);
        }

        mItems.Clear();
    }

    private void Init()
    {
        UILabel[] children = base.GetComponentsInChildren<UILabel>(true);
        for (int i = 0; i < children.Length; ++i)
        {
            switch (children[i].name)
            {
                case "WeaponEnchantSelectListTitleLabel":
                    children[i].text = Global.GetUIText(Type_UIText.WEAPONMESSAGE_TEXT_34);
                    break;
                default:
                    break;
            }
        }

        UIButton[] buttons = GetComponentsInChildren<UIButton>(true);
        for (int i = 0; i < buttons.Length; i++)
        {
            switch (buttons[i].name)
            {
                case "CloseButton":
                    mCloseButton = buttons[i];
                    break;
            }
        }

        if (WeaponEnchantSelectListGrid != null)
            mGrid = WeaponEnchantSelectListGrid.GetComponent<UIGrid>();

        if (WeaponEnchantSelectListRangePanel != null)
            mPanel = WeaponEnchantSelectListRangePanel.GetComponent<UIPanel>();

        // Captured in Awake, before any scrolling, so these values describe the list's starting
        // layout.
        panelRegion = mPanel.finalClipRegion;
        panelClipOffset = mPanel.clipOffset;
        panelPosition = WeaponEnchantSelectListRangePanel.transform.localPosition;
    }

    public void SelectSlot(ClientWeaponData selectEnchantWeapon, ClientWeaponData[] stuffWeapn)
    {
        mEnchantWeapon = selectEnchantWeapon;
        mStuffWeapon = stuffWeapn;

        SelectSlot();
    }

    /// <summary>
    /// Returns false for a weapon that must not be offered: the one being enchanted, one equipped
    /// by any of the player's characters, or one already in a material slot. A non-null material
    /// array is read at indices 0 to 5, so it needs at least six entries; null entries count as
    /// empty slots.
    /// </summary>
    private bool CheckEquipItem(ulong id)
    {
        //선택된재료는 선택 리스트에서 지워준다.
        if (mEnchantWeapon != null && mEnchantWeapon.ServerSideData.UID == id)
        {
            return false;
        }

        //장착아이템은 재료아이템이 선택시에도 지우자.
        foreach (KeyValuePair<int, CharacterData> pair in Global.CurrentPlayerInfo.character.CharDataList)
        {
            if (pair.Value.EquipWeaponDetail == id)
            {
                return false;
            }                        
        }

        if (mStuffWeapon != null)
        {
            for (int i = 0; i < 6; i++)
            {
                if (mStuffWeapon[i] != null)
                {
                    if(mStuffWeapon[i].ServerSideData.UID == id)
                    {
                        return false;
                    }
                    
                }
            }
        }

        return true;
    }

    private void SelectSlot()
    {
        // Old items are removed first so each call reflects the current inventory and selections.
        Clear();

        for (int i = 0; i < Global.CurrentPlayerInfo.weapon.WeaponDetailList.Count; ++i)
        {
            ClientWeaponData DetailWeaponData = Global.CurrentPlayerInfo.GetClientWeaponData(Global.CurrentPlayerInfo.weapon.WeaponDetailList[i].UID);
            // Weapons missing client or server data are skipped, as are those CheckEquipItem
            // rejects.
            if (DetailWeaponData == null || DetailWeaponData.ServerSideData == null) continue;

            if (CheckEquipItem(DetailWeaponData.ServerSideData.UID) == false) continue;
            
            
            GameObject go = NGUITools.AddChild(WeaponEnchantSelectListGrid, WeaponEnchantSelectListItem);
            if (go != null)
            {
                // Each clone is activated explicitly so it shows even if the template object is
                // inactive.
                NGUITools.SetActive(go, true);

                UWeaponEnchantSelectListItem item = go.GetComponent<UWeaponEnchantSelectListItem>();
                if (item != null)
                {
                    mItems.Add(item);
                    item.SetInfo(DetailWeaponData, this);
                }
            }
        }
        
        // Restoring the captured offset, position and region undoes earlier scrolling; the grid is
        // then repositioned to lay out the new items.
        mPanel.clipOffset = panelClipOffset;
        WeaponEnchantSelectListRangePanel.transform.localPosition = panelPosition;
        mPanel.baseClipRegion = panelRegion;

        if (mGrid != null)
            mGrid.Reposition();
    }

    public void SelectStuffWeapon(ClientWeaponData data)
    {
        SceneLobby lobby = Global.GetLobbyScene();
        // The pick is forwarded only when the lobby scene, its enchant dialog and the data all
        // exist; otherwise it is dropped.
        if (lobby != null && lobby.UIWeaponEnchantDlg != null && data != null)
        {
            lobby.UIWeaponEnchantDlg.SetStuffWeapon(data);
        }
    }

    public void OnClose()
    {        
        NGUITools.SetActive(this.gameObject, false);
    }

    public void SetTutorialButtonCheck()
    {
        // The close button is disabled only while the tutorial runs and sits in the
        // material-selection step; only then are the current items told to refresh their markers,
        // so call this after SelectSlot has built them.
        if(!GameWeaponTutorial.Instance.IsCheckTutorialState())
        {
            if(mCloseButton != null)
            {
                mCloseButton.enabled = true;
            }
        }
        else
        {
            if(GameWeaponTutorial.Instance.mWeaponTutorialState == eWeaponTutorialState.WEAPON_STUFF_SELECT)
            {
                if(mCloseButton != null)
                {
                    mCloseButton.enabled = false;
                }

                for(int i=0; i<mItems.Count;i++)
                {
                    mItems[i].SetTutorialButtonCheck();
                }
            }
            else
            {
                if(mCloseButton != null)
                {
                    mCloseButton.enabled = true;
                }
            }
        }

        
    }
}
